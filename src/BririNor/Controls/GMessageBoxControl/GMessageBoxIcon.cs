/*
 * Icon values run 0 to 6 in scrambled order; Banned, at 0, is the default.
 */
namespace BririNor.Controls
{
    public static partial class GMessageBoxControl
    {
    public enum GMessageBoxIcon
    {
        Error = 1,
        Warning = 5,
        Tick = 4,
        Banned = 0,
        HelpSupport = 2,
        Information = 3,
        Stop = 6
    }
    }
}
