/*
 * Five kinds numbered 0 to 4; First is the default.
 */
namespace App.Controls
{
    public enum ItemKind
    {
        First, Second, Third, Fourth, Fifth
    }
}
