/*
 * One static dependency-property changed callback, null until it is assigned.
 */
using System.Windows;

namespace App.Controls
{
    internal sealed class PropertyCallbackHolder { internal static PropertyChangedCallback ChangedCallback; }
}
