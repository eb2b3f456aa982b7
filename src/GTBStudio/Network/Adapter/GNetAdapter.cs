namespace GTBStudio.Network.Adapter
{
    /// <summary>
    /// The network adapter a target host is reached through (TargetHost.Adapter).
    /// </summary>
    public class GNetAdapter
    {
    }
}
