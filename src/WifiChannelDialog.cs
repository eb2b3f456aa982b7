using System.Collections.Generic;
using System.Windows;
using BririNor.Helpers;

namespace App.Controls
{
    /// <summary>
    /// The selected band, the router, the current connection and the access points per channel.
    /// </summary>
    public class WifiChannelDialog : PropertyRowsWindow
    {
        public WifiChannelDialog()
        {
            // The values are set after construction, so the rows are made on Loaded.
            this.Loaded += (s, e) =>
            {
                AddRow(nameof(Band), Band);
                AddRow(nameof(RouterInfo), RouterInfo?.ip);
                AddRow(nameof(Connection.SSID), Connection?.SSID);
                AddRow(nameof(Connection.Channel), Connection?.Channel);
                AddRow(nameof(Connection.Signal), Connection?.Signal);
                foreach (KeyValuePair<int, int> count in ChannelCounts)
                    AddRow(PropertyRowFactory.Concat(nameof(Connection.Channel), " " + count.Key), count.Value);
            };
        }

        public double Band { get; set; }
        public GatewayInfo RouterInfo { get; set; }
        public GWifiInfo Connection { get; set; }
        public Dictionary<int, int> ChannelCounts { get; set; }
    }
}
