/*
 * A static CultureInfo reference shared by the app, null until set.
 */
using System.Globalization;

namespace App.Controls
{
    internal sealed class CultureHolder { internal static CultureInfo CurrentCulture; }
}
