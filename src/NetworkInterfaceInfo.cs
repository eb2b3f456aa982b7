using System.Net.NetworkInformation;

namespace App.Controls
{
    /// <summary>
    /// One network interface of this machine.
    /// </summary>
    public class NetworkInterfaceInfo
    {
        public NetworkInterfaceInfo(NetworkInterface networkInterface)
        {
            Interface = networkInterface;
        }

        public NetworkInterface Interface { get; }
    }
}
