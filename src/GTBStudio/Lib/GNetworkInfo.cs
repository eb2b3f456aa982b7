namespace GTBStudio.Lib
{
    /// <summary>
    /// An entry of the network information list (NetworkInfoListHolder).
    /// </summary>
    public class GNetworkInfo
    {
    }
}
