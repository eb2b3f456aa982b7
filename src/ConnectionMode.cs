namespace App.Controls
{
    /// <summary>
    /// Which network interfaces NetworkInterfaceList keeps; All is 0 and the default.
    /// </summary>
    public enum ConnectionMode
    {
        All, WithGateway, Up, UpOrUnknown,
    }
}
