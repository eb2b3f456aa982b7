namespace GTBStudio.Network
{
    /// <summary>
    /// The reply to one ping (PingTaskStore).
    /// </summary>
    public class GPingReply
    {
    }
}
