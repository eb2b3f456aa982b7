/*
 * Message box buttons numbered from 1, so the default value 0 matches no button.
 */
namespace BririNor.Controls
{
    public static partial class GMessageBoxControl
    {
    public enum GMessageBoxButton
    {
        OK = 1,
        Cancel = 2,
        Close = 3,
        Yes = 4,
        No = 5,
    }
    }
}
