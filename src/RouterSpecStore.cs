/*
 * Static BriveriaRouterSpec slot shared app-wide, holding its default until assigned.
 */
using BririNor.Helpers;

namespace App.Controls
{
    internal sealed class RouterSpecStore { internal static BriveriaRouterSpec ActiveRouterSpec; }
}
