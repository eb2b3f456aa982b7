/*
 * Implicit values run 0 to 5, so EXTREME, not None, is the default.
 */
namespace BririNor
{
    public enum LevelType
    {
        EXTREME,
        HIGH,
        MEDIUM,
        LOW,
        PowerSave,
        None
    }
}
