using System.Collections.Generic;
using System.Windows;
using BririNor.Helpers;

namespace App.Controls
{
    public class WifiChannelDialog : Window
    {
        public double Band { get; set; }
        public GatewayInfo RouterInfo { get; set; }
        public GWifiInfo Connection { get; set; }
        public Dictionary<int, int> ChannelCounts { get; set; }
    }
}
