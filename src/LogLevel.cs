/*
 * Internal log levels numbered 0 to 2; Debug is the default.
 */
namespace App.Controls
{
    internal enum LogLevel
    {
        Debug, Info, Error
    }
}
