/*
 * Static slot for a DiagnosticState, holding its default until assigned.
 */
namespace App.Controls
{
    internal sealed class DiagnosticsSessionHolder { internal static DiagnosticState CurrentSession; }
}
