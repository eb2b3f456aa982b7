/*
 * Static WPF DispatcherTimer reference, null until a timer is assigned.
 */
using System.Windows.Threading;

namespace App.Controls
{
    internal sealed class RefreshTimerHolder { internal static DispatcherTimer RefreshTimer; }
}
