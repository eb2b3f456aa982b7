/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace App.Controls
{
    public class PlaceholderClass
    {
        public PlaceholderClass()
        { }
    }
}
