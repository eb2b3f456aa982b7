namespace BririNor.Helpers
{
    /// <summary>
    /// One router of the discovery reply.
    /// </summary>
    public class BriveriaRouterInfo
    {
    }
}
