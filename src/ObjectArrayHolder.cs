/*
 * Static object array shared app-wide, null until it is assigned.
 */
namespace App.Controls
{
    internal sealed class ObjectArrayHolder { internal static object[] Values; }
}
