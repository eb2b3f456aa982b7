/*
 * Static RouterProfile slot shared app-wide, holding its default until assigned.
 */
namespace App.Controls
{
    internal sealed class RouterProfileStore { internal static RouterProfile ActiveRouterProfile; }
}
