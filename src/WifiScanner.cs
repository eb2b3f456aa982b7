/*
 * Reads Wi-Fi access points through wlanapi.dll by walking the unmanaged lists it returns at fixed
 * offsets. ForEachInterface opens a client handle, hands each interface GUID to a callback and
 * then closes the handle; RequestScan and GetWifiList both run through it. GetWifiList marks the
 * entry whose BSSID matches the interface's live connection, adds that interface's IPv4 gateway to
 * it, and returns both the connected entries and every entry seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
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
    /// Reads Wi-Fi scans through the Windows WLAN API; elsewhere there is no scan (null).
    /// </summary>
    public static class WifiScanner
    {
        /// <summary>
        /// Each WLAN call returns 0 on success, the only result the code below accepts.
        /// </summary>
        [DllImport("wlanapi.dll")]
        private static extern int WlanOpenHandle(uint clientVersion, IntPtr reserved, out uint negotiatedVersion, out IntPtr clientHandle);

        [DllImport("wlanapi.dll")]
        private static extern int WlanCloseHandle(IntPtr clientHandle, IntPtr reserved);

        [DllImport("wlanapi.dll")]
        private static extern int WlanEnumInterfaces(IntPtr clientHandle, IntPtr reserved, out IntPtr interfaceList);

        [DllImport("wlanapi.dll")]
        private static extern int WlanScan(IntPtr clientHandle, ref Guid interfaceGuid, IntPtr ssid, IntPtr ieData, IntPtr reserved);

        [DllImport("wlanapi.dll")]
        private static extern int WlanGetNetworkBssList(IntPtr clientHandle, ref Guid interfaceGuid, IntPtr ssid, int bssType, bool securityEnabled, IntPtr reserved, out IntPtr bssList);

        [DllImport("wlanapi.dll")]
        private static extern int WlanQueryInterface(IntPtr clientHandle, ref Guid interfaceGuid, int opCode, IntPtr reserved, out int dataSize, out IntPtr data, IntPtr opcodeValueType);

        [DllImport("wlanapi.dll")]
        private static extern void WlanFreeMemory(IntPtr memory);

        // Layout of the WLAN API structures (wlanapi.h): WLAN_INTERFACE_INFO is 532 bytes, its list
        // has an 8-byte header; WLAN_BSS_ENTRY is 360 bytes after an 8-byte list header.
        private const int InterfaceSize = 532, BssEntrySize = 360, ListHeader = 8;
        private const int BssTypeAny = 3, OpcodeCurrentConnection = 7;
        // Offset of the connected BSSID in WLAN_CONNECTION_ATTRIBUTES.
        private const int ConnectionBssid = 560;

        /// <summary>
        /// WlanScan only starts a scan and its result codes are ignored; fresh entries show up in a
        /// later GetWifiList.
        /// </summary>
        public static void RequestScan()
        {
            ForEachInterface((handle, guid) => WlanScan(handle, ref guid, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero));
        }

        /// <summary>
        /// Returns null exactly when ForEachInterface reports false; an interface whose BSS list
        /// fails adds nothing, and an access point heard by two interfaces appears twice.
        /// </summary>
        public static GWifiInfoList GetWifiList()
        {
            GWifiInfoList list = new GWifiInfoList { current = new List<GWifiInfo>(), all = new List<GWifiInfo>() };
            bool opened = ForEachInterface((handle, guid) =>
            {
                string connected = null;
                // When this query fails, connected stays null, so no entry on this interface is
                // marked current.
                if (WlanQueryInterface(handle, ref guid, OpcodeCurrentConnection, IntPtr.Zero, out _, out IntPtr attributes, IntPtr.Zero) == 0)
                {
                    connected = Bssid(attributes + ConnectionBssid);
                    WlanFreeMemory(attributes);
                }
                if (WlanGetNetworkBssList(handle, ref guid, IntPtr.Zero, BssTypeAny, false, IntPtr.Zero, out IntPtr bssList) != 0)
                    return;
                // The entry count is read at offset 4 of the list header; entries follow the
                // 8-byte header back to back, 360 bytes apart.
                int count = Marshal.ReadInt32(bssList, 4);
                for (int i = 0; i < count; i++)
                {
                    IntPtr entry = bssList + ListHeader + i * BssEntrySize;
                    // The value at offset 92 is divided by 1000 to give MHz. Example: 2437 gives
                    // band 2400 and channel (2437-2407)/5 = 6; 5180 gives band 5100 and channel
                    // 36; 5955 gives band 6000 and channel 1; 2484 is special-cased as channel 14.
                    int mhz = Marshal.ReadInt32(entry, 92) / 1000;
                    // Band in the values of the page's band radio Tags; Signal is the link quality (0-100).
                    GWifiInfo info = new GWifiInfo
                    {
                        SSID = Encoding.UTF8.GetString(Read(entry + 4, Marshal.ReadInt32(entry))),
                        BSSID = Bssid(entry + 40),
                        Signal = Marshal.ReadInt32(entry, 60),
                        Band = mhz < 3000 ? 2400 : mhz < 5950 ? 5100 : 6000,
                        Channel = mhz == 2484 ? 14 : mhz < 3000 ? (mhz - 2407) / 5 : mhz < 5950 ? (mhz - 5000) / 5 : (mhz - 5950) / 5,
                    };
                    // Matching is by BSSID text, so only the access point of this interface's live
                    // connection is marked current.
                    info.Current = info.BSSID == connected;
                    if (info.Current)
                    {
                        info.Gateway = Gateway(guid);
                        list.current.Add(info);
                    }
                    list.all.Add(info);
                }
                WlanFreeMemory(bssList);
            });
            return opened ? list : null;
        }

        /// <summary>
        /// Runs action for each WLAN interface; false when the WLAN API is not there.
        /// </summary>
        private static bool ForEachInterface(Action<IntPtr, Guid> action)
        {
            // Returns false off Windows, when the client handle cannot be opened, or when the
            // interfaces cannot be listed; once opened, the handle is closed in every case.
            if (!OperatingSystem.IsWindows() || WlanOpenHandle(2, IntPtr.Zero, out _, out IntPtr handle) != 0)
                return false;
            try
            {
                if (WlanEnumInterfaces(handle, IntPtr.Zero, out IntPtr interfaces) != 0)
                    return false;
                // The interface count is the first int of the list, and each GUID is read at the
                // start of its 532-byte record after the 8-byte header.
                int count = Marshal.ReadInt32(interfaces);
                for (int i = 0; i < count; i++)
                    action(handle, Marshal.PtrToStructure<Guid>(interfaces + ListHeader + i * InterfaceSize));
                WlanFreeMemory(interfaces);
                return true;
            }
            finally
            {
                WlanCloseHandle(handle, IntPtr.Zero);
            }
        }

        private static byte[] Read(IntPtr source, int length)
        {
            byte[] bytes = new byte[length];
            Marshal.Copy(source, bytes, 0, length);
            return bytes;
        }

        private static string Bssid(IntPtr mac)
        {
            // Six bytes become colon-separated uppercase hex pairs, for example bytes 00 11 22 33
            // 44 55 give "00:11:22:33:44:55".
            return BitConverter.ToString(Read(mac, 6)).Replace('-', ':');
        }

        private static string Gateway(Guid interfaceGuid)
        {
            // Finds the adapter whose Id parses as the interface GUID and returns its first IPv4
            // gateway address, or null when either is missing.
            NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => Guid.TryParse(n.Id, out Guid id) && id == interfaceGuid);
            return adapter?.GetIPProperties().GatewayAddresses
                .FirstOrDefault(g => g.Address.AddressFamily == AddressFamily.InterNetwork)?.Address.ToString();
        }
    }
}
