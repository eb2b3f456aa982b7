/*
 * Builds a list of the machine's network interfaces, wrapping each one it keeps in
 * NetworkInterfaceInfo. The constructor does all the work: it enumerates the interfaces once,
 * drops those whose description contains a looked-up string, and filters the rest by the chosen
 * ConnectionMode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace App.Controls
{
    public class NetworkInterfaceList : List<NetworkInterfaceInfo>
    {
        public NetworkInterfaceList(ConnectionMode mode = ConnectionMode.All)
        {
            var v = NetworkInterface.GetAllNetworkInterfaces();
            foreach (var item in v.Where<NetworkInterface>(p => p != null))
            {
                // A null Description makes the comparison null >= 0 false, so such interfaces are
                // kept; only a case-insensitive match excludes one.
                if (item.Description?.IndexOf(StringTable.Get(33937), StringComparison.OrdinalIgnoreCase) >= 0 == false)
                {
                    switch (mode)
                    {
                        case ConnectionMode.All:
                            Add(new NetworkInterfaceInfo(item));
                            break;
                        case ConnectionMode.WithGateway:
                            if (item.GetIPProperties() != null && item.OperationalStatus == OperationalStatus.Up)
                            {
                                // Interfaces with no gateway entries are never added, and the
                                // break after the first entry keeps each interface from being
                                // added twice.
                                foreach (var item2 in item.GetIPProperties().GatewayAddresses)
                                {
                                    if (item2.Address.ToString() != null)
                                    {
                                        Add(new NetworkInterfaceInfo(item));
                                        break;
                                    }
                                }
                            }
                            break;
                        case ConnectionMode.Up:
                            if ((item.OperationalStatus == OperationalStatus.Up))
                            {
                                Add(new NetworkInterfaceInfo(item));
                            }
                            break;
                        // Unknown status counts as well, so interfaces that report no definite
                        // state are kept.
                        case ConnectionMode.UpOrUnknown:
                            if (item.OperationalStatus == OperationalStatus.Up || item.OperationalStatus == OperationalStatus.Unknown)
                            {
                                Add(new NetworkInterfaceInfo(item));
                            }
                            break;
                        // Any mode value not listed adds nothing, leaving the list empty.
                        default:
                            break;
                    }
                }
            }//foreach
        }
    }
}
