/*
 * Static list of untyped entries, null until some code assigns one.
 */
using System.Collections.Generic;

namespace App.Controls
{
    internal sealed class ObjectListHolder { internal static List<object> Entries; }
}
