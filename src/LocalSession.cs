/*
 * Declares an empty internal class with no fields, properties or methods.
 */
namespace App.Controls
{
    internal class LocalSession
    {
    }
}
