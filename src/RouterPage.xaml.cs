/*
 * Switches the page between a router button and a router info panel docked at the top of
 * dockPanel. A Select from the button hides the button, builds the panel the first time, shows it
 * and hands it the selected router. A Back from the panel hides it and brings the button back.
 * Unloading removes the panel and clears the field, so the next Select builds and subscribes a
 * fresh one.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Controls;

/// <summary>
/// RouterPage.xaml 的交互逻辑
/// </summary>
public partial class RouterPage : Page
{
    /// <summary>
    /// Null whenever no panel is in dockPanel, both before the first Select and after an unload.
    /// </summary>
    private RouterInfoPanel Wifi;

    public RouterPage()
    {
        InitializeComponent();

        // 路由器设置
        routerButton.Click += Router_Click;        
    }

    /// <summary>
    /// Wifi设置
    /// </summary>
    private void Wifi_Click(object sender, TypeSelection e)
    {
        // Any other event type from the panel is ignored, so only Back returns to the button.
        if (e.Type == WifiPageEvent.Back)
        {
            Wifi.Visibility = Visibility.Hidden;
            routerButton.Visibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// 路由器设置
    /// </summary>
    private void Router_Click(object sender, ChangeEventArgs e)
    {
        if (e.Type == RouterEvent.Select)
        {
            routerButton.Visibility = Visibility.Hidden;

            // Creating the panel only once keeps a single panel and a single Click subscription in
            // dockPanel across repeated selections.
            if (Wifi == null)
            {
                Wifi = new RouterInfoPanel();
                Wifi.Click += Wifi_Click;
                DockPanel.SetDock(Wifi, Dock.Top);
                dockPanel.Children.Add(Wifi);
            }

            Wifi.Visibility = Visibility.Visible;
            // Assigned on every Select, so a reused panel always shows the most recently selected
            // router.
            Wifi.RouterInfo = e.RouterInfo;
        }
    }

    /// <summary>
    /// 页面加载
    /// </summary>
    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        routerButton.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// 页面卸载后，清空ui
    /// </summary>
    private void Page_Unloaded(object sender, RoutedEventArgs e)
    {
        if (Wifi != null)
        {
            dockPanel.Children.Remove(Wifi);
            Wifi = null;
        }
    }
}
