/*
 * Static list of GNetworkInfo entries, null until some code assigns one.
 */
using GTBStudio.Lib;
using System.Collections.Generic;

namespace App.Controls
{
    internal sealed class NetworkInfoListHolder { internal static List<GNetworkInfo> NetworkInterfaces; }
}
