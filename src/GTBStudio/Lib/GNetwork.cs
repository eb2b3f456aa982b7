using System;
using System.Net;

namespace GTBStudio.Lib
{
    public static class GNetwork
    {
        /// <summary>
        /// An IP literal, or the first address DNS gives for a host name; null when neither works.
        /// </summary>
        public static IPAddress ParseIPAddress(string text)
        {
            throw new NotImplementedException();
        }
    }
}
