/*
 * Three connection levels numbered 0 to 2; Low is the default.
 */
namespace App.Controls
{
    public enum ConnectionLevel
    {
        Low, Medium, High
    }
}
