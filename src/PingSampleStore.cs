/*
 * Static list of PingSample items, null until a list is assigned.
 */
using System.Collections.Generic;

namespace App.Controls
{
    internal sealed class PingSampleStore { internal static List<PingSample> PendingSamples; }
}
