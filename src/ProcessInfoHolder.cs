/*
 * Static ProcessInfo slot shared app-wide, holding its default until assigned.
 */
namespace App.Controls
{
    internal sealed class ProcessInfoHolder { internal static ProcessInfo CurrentProcess; }
}
