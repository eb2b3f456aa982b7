/*
 * Static list of label strings shared app-wide, null until assigned.
 */
using System.Collections.Generic;

namespace App.Controls
{
    internal sealed class StringListHolder { internal static IList<string> Labels; }
}
