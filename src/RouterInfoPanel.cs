using System.Windows.Controls;

namespace App.Controls
{
    /// <summary>
    /// The chosen router's login panel and, on its Wi-Fi event, the Wi-Fi analyser.
    /// </summary>
    public class RouterInfoPanel : UserControl
    {
        public event ErrorEventHandler Click;

        public GatewayInfo RouterInfo { get; set; }
    }
}
