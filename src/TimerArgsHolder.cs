/*
 * Keeps the latest timer Elapsed event args in a static field, null at first.
 */
using System.Timers;

namespace App.Controls
{
    internal sealed class TimerArgsHolder { internal static ElapsedEventArgs LastElapsedArgs; }
}
