/*
 * A single static EventHandler delegate, null until a handler is assigned.
 */
using System;

namespace App.Controls
{
    internal sealed class EventHandlerHolder { internal static EventHandler GenericHandler; }
}
