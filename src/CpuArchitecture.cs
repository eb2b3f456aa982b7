/*
 * Explicit values are non-contiguous; x86 is 0 and the default, and other integers name nothing.
 */
namespace App.Controls
{
    public enum CpuArchitecture
    {
        x86 = 0,
        Arm = 5,
        x64 = 9,
        Neutral = 11,
        Arm64 = 12,
    }
}
