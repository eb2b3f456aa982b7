using System.Windows;
using System.Windows.Controls;

namespace App.Controls
{
    /// <summary>
    /// The chosen router's login panel and, on its Wi-Fi event, the Wi-Fi analyser. Back raises
    /// Click with WifiPageEvent.Back.
    /// </summary>
    public class RouterInfoPanel : UserControl
    {
        private readonly ContentControl viewHost = new ContentControl();
        private readonly Button channelButton = new Button { Content = "Channels", Visibility = Visibility.Collapsed };
        private WifiAnalyzerPage wifiPage;

        public RouterInfoPanel()
        {
            Button backButton = new Button { Content = "Back" };
            backButton.Click += (s, e) =>
            {
                // Dropping the view unloads the analyser, which stops its timer.
                Show(null);
                OnClick(new TypeSelection { Type = WifiPageEvent.Back });
            };
            channelButton.Click += (s, e) => wifiPage.ShowSettingsDialog();
            StackPanel bar = new StackPanel { Orientation = Orientation.Horizontal };
            bar.Children.Add(backButton);
            bar.Children.Add(channelButton);
            DockPanel.SetDock(bar, Dock.Top);
            DockPanel rootPanel = new DockPanel();
            rootPanel.Children.Add(bar);
            rootPanel.Children.Add(viewHost);
            this.Content = rootPanel;
        }

        public event ErrorEventHandler Click;

        /// <summary>
        /// Each router gets a fresh login panel, so its buttons are refreshed when it loads.
        /// </summary>
        public GatewayInfo RouterInfo
        {
            set
            {
                LoginPanel loginPanel = new LoginPanel { RouterInfo = value };
                loginPanel.Click += LoginPanel_Click;
                Show(loginPanel);
            }
        }

        private void LoginPanel_Click(object sender, ChangeEventArgs e)
        {
            if (e.Type == RouterEvent.Wifi)
            {
                wifiPage = new WifiAnalyzerPage { RouterInfo = e.RouterInfo, Height = 400 };
                Show(wifiPage);
            }
        }

        private void Show(UIElement view)
        {
            viewHost.Content = view;
            channelButton.Visibility = view is WifiAnalyzerPage ? Visibility.Visible : Visibility.Collapsed;
        }

        protected virtual void OnClick(TypeSelection e)
        {
            Click?.Invoke(this, e);
        }
    }
}
