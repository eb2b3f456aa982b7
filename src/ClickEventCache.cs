/*
 * Caches the latest routed event args in a static field, null before any assignment.
 */
using System.Windows;

namespace App.Controls
{
    internal sealed class ClickEventCache { internal static RoutedEventArgs LastClickArgs; }
}
