namespace App.Controls
{
    /// <summary>
    /// What a router list or login panel event reports.
    /// </summary>
    public enum RouterEvent
    {
        Select, Wifi,
    }

    /// <summary>
    /// What a router info panel event reports.
    /// </summary>
    public enum WifiPageEvent
    {
        Back,
    }

    public class ChangeEventArgs : System.EventArgs
    {
        public RouterEvent Type { get; set; }

        public GatewayInfo RouterInfo { get; set; }
    }
}
