/*
 * Static map from ItemKind to CachedValue, null until it is assigned.
 */
using System.Collections.Generic;

namespace App.Controls
{
    internal sealed class ValueMapHolder { internal static Dictionary<ItemKind, CachedValue> ValuesByKind; }
}
