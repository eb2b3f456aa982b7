/*
 * Static reference to a GlobalHotKey HotKey, holding its default until assigned.
 */
using GlobalHotKey;

namespace App.Controls
{
    internal sealed class HotKeyHolder { internal static HotKey RegisteredHotKey; }
}
