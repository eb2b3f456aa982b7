namespace App.Controls
{
    /// <summary>
    /// Unknown is last, so it is not the default; Wired is.
    /// </summary>
    public enum ConnectionMode
    {
        Wired, Wireless, Hybrid, Unknown,
    }
}
