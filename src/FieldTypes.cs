namespace App.Controls
{
    /// <summary>
    /// The event data of ItemEventHandler.
    /// </summary>
    public class ItemEventArgs : System.EventArgs
    {
    }

    /// <summary>
    /// The result of a load task's ping (LoadTaskStore).
    /// </summary>
    public class PingResult
    {
    }

    /// <summary>
    /// One pending ping sample (PingSampleStore).
    /// </summary>
    public class PingSample
    {
    }

    /// <summary>
    /// A value cached per ItemKind (ValueMapHolder).
    /// </summary>
    public class CachedValue
    {
    }

    /// <summary>
    /// The current process's details (ProcessInfoHolder).
    /// </summary>
    public class ProcessInfo
    {
    }

    /// <summary>
    /// A node of the network tree (NodeHolder, NodeListHolder).
    /// </summary>
    public class NetworkNode
    {
    }
}
