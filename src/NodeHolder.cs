/*
 * Static NetworkNode slot, holding the type's default until assigned.
 */
namespace App.Controls
{
    internal sealed class NodeHolder { internal static NetworkNode RootNode; }
}
