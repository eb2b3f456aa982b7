using App.Controls;

namespace BririNor.Helpers
{
    /// <summary>
    /// One router of the discovery reply: the router itself, as it describes itself.
    /// </summary>
    public class BriveriaRouterInfo : GatewayInfo
    {
    }
}
