using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace GTBStudio.Lib
{
    public static class GNetwork
    {
        /// <summary>
        /// An IP literal, or the first address DNS gives for a host name; null when neither works.
        /// </summary>
        public static IPAddress ParseIPAddress(string text)
        {
            if (IPAddress.TryParse(text, out var address))
            {
                return address;
            }
            try
            {
                return Dns.GetHostAddresses(text).FirstOrDefault();
            }
            catch (Exception e) when (e is SocketException || e is ArgumentException)
            {
                return null;
            }
        }
    }
}
