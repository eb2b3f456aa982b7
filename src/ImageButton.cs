/*
 * A Button subclass that adds no members of its own.
 */
using System.Windows.Controls;

namespace App.Controls
{
    public class ImageButton : Button
    {
    }
}
