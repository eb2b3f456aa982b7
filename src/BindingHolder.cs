/*
 * Keeps one WifiSeriesEntry in a static field shared app-wide, holding its default until assigned.
 */
namespace App.Controls
{
    internal sealed class BindingHolder { internal static WifiSeriesEntry CurrentBinding; }
}
