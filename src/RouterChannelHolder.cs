/*
 * Static BriveriaRouterChanSpecs slot shared across the app, holding its default until assigned.
 */
using BririNor.Helpers;

namespace App.Controls
{
    internal sealed class RouterChannelHolder { internal static BriveriaRouterChanSpecs ActiveChannelSpecs; }
}
