/*
 * Keeps the last mouse event args in a static field, null until set.
 */
using System.Windows.Input;

namespace App.Controls
{
    internal sealed class MouseArgsHolder { internal static MouseEventArgs LastMouseArgs; }
}
