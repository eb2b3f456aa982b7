/*
 * Declares a class deriving from GHelper of itself that adds no members.
 */
using GTBStudio.Lib;

namespace App.Controls
{
    internal class ThrottleHelper : GHelper<ThrottleHelper>
    {

    }
}
