/*
 * Static string-keyed settings map of untyped values, null until assigned.
 */
using System.Collections.Generic;

namespace App.Controls
{
    internal sealed class SettingsMapHolder { internal static Dictionary<string, object> Settings; }
}
