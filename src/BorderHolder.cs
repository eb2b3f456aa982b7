/*
 * A single static reference to a WPF Border, null until set.
 */
using System.Windows.Controls;


namespace App.Controls
{
    internal sealed class BorderHolder { internal static Border StatusBorder; }
}
