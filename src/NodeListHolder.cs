/*
 * Static list of NetworkNode items, null until a list is assigned.
 */
using System.Collections.Generic;


namespace App.Controls
{
    internal sealed class NodeListHolder { internal static List<NetworkNode> Nodes; }
}
