/*
 * Declares an empty holder class and a Wi-Fi state class. The state class keeps the current
 * connection, Wi-Fi entries keyed by string, per-channel counts and a threshold read from
 * AutomationValueLookup when an instance is made.
 */
using System.Collections.Generic;

namespace App.Controls
{
    internal class NetworkStateHolder
    {
        
    }

    /// <summary>
    /// Wifi干扰分析主类
    /// </summary>
    internal class WifiMonitorState
    {
        private BririNor.Helpers.GWifiInfo currentConnection;
        private Dictionary<string, BririNor.Helpers.GWifiInfo> wifiInfos = new Dictionary<string, BririNor.Helpers.GWifiInfo>();
        /// <summary>
        /// 频道数目
        /// </summary>
        private Dictionary<int, int> channelCounts = new Dictionary<int, int>();

        private double analysisThreshold = AutomationValueLookup.GetDouble(3664);

        public WifiMonitorState()
        {

        }

        public Dictionary<int, int> ChannelCounts
        {
            get { return channelCounts; }
            // Replaces the whole dictionary, so a reference a caller got earlier from the getter
            // no longer reflects this object's counts.
            set { channelCounts = value; }
        }
        public BririNor.Helpers.GWifiInfo CurrentConnection
        {
            get { return currentConnection; }
            set { currentConnection = value; }
        }
    }
}
