/*
 * Static int-to-int dictionary that is not created here, so it stays null until assigned.
 */
using System.Collections.Generic;


namespace App.Controls
{
    internal sealed class IntCountStore { internal static Dictionary<int, int> IntCounts; }
}
