/*
 * Static list of ints; the list itself starts null until assigned.
 */
using System.Collections.Generic;

namespace App.Controls
{
    internal sealed class IntListHolder { internal static IList<int> ChannelNumbers; }
}
