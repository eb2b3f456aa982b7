/*
 * Process-wide static list of IP addresses, null until some code assigns one.
 */
using System.Collections.Generic;
using System.Net;


namespace App.Controls
{
    internal sealed class AddressListStore { internal static List<IPAddress> LocalAddresses; }
}
