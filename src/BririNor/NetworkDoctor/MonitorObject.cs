namespace BririNor.NetworkDoctor
{
    /// <summary>
    /// Ordinals follow this order; adding entries in the middle shifts every later value.
    /// </summary>
    enum MonitorObject
    {
        // system
        System,
        // group
        Group,
        // application
        App,
        // process
        Process,
        // connection
        Connection,
        // NIC
        Nic,
        // gateway
        Gateway,
        // server
        Server
    }
}
