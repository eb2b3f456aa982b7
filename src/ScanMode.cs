/*
 * Scan modes numbered 0 and 1; Quick is the default.
 */
namespace App.Controls
{
    public enum ScanMode
    {
        Quick, Full
    }
}
