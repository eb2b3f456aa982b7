using System;
using System.Collections.Generic;
using BririNor.Helpers;

namespace App.Controls
{
    /// <summary>
    /// The current connections and all access points of a Wi-Fi scan.
    /// </summary>
    public class GWifiInfoList
    {
        public List<GWifiInfo> current { get; set; }

        public List<GWifiInfo> all { get; set; }
    }

    /// <summary>
    /// Reads Wi-Fi scans through the Windows WLAN API.
    /// </summary>
    public static class WifiScanner
    {
        public static void RequestScan()
        {
            throw new NotImplementedException();
        }

        public static GWifiInfoList GetWifiList()
        {
            throw new NotImplementedException();
        }
    }
}
