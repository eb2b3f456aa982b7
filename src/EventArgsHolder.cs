/*
 * Keeps the latest EventArgs in a static field, null at first.
 */
using System;

namespace App.Controls
{
    internal sealed class EventArgsHolder { internal static EventArgs LastEventArgs; }
}
