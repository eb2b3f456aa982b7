/*
 * Off, On and Unsupported are numbered 0 to 2; Off is the default.
 */
namespace App.Controls
{
    public enum ToggleState
    {
        Off, On, Unsupported
    }
}
