/*
 * Finds routers on a background worker once the control loads, then lists one button per router;
 * pressing a button raises Click with RouterEvent.Select and that router's GatewayInfo.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using App.Controls;

namespace BririNor.Controls.BriveriaRouterControl
{
    /// <summary>
    /// The list of routers found at this machine's gateways; choosing one raises Click with
    /// RouterEvent.Select and that router.
    /// </summary>
    public class BriveriaRouter : UserControl
    {
        private readonly StackPanel routerList = new StackPanel();

        public BriveriaRouter()
        {
            this.Content = routerList;
            this.Loaded += BriveriaRouter_Loaded;
        }

        public event ChangeEventHandler Click;

        private void BriveriaRouter_Loaded(object sender, RoutedEventArgs e)
        {
            // Discovery runs off the UI thread; RunWorkerCompleted runs on the thread that started
            // the worker, so ShowRouters can change the panel.
            BackgroundWorker finder = new BackgroundWorker();
            finder.DoWork += (workSender, args) => args.Result = GatewayInfo.FindRouters();
            finder.RunWorkerCompleted += (workSender, args) => ShowRouters((List<GatewayInfo>)args.Result);
            finder.RunWorkerAsync();
        }

        private void ShowRouters(List<GatewayInfo> routers)
        {
            // Loaded can fire again when the control re-enters the tree, so clearing first
            // replaces the list instead of duplicating it.
            routerList.Children.Clear();
            foreach (GatewayInfo router in routers)
            {
                Button button = new Button { Content = router.Name + " " + router.ip };
                button.Click += (s, e) => Click?.Invoke(this, new ChangeEventArgs { Type = RouterEvent.Select, RouterInfo = router });
                routerList.Children.Add(button);
            }
        }
    }
}
