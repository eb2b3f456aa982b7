using System;

namespace GTB.Hermes.Util
{
    /// <summary>
    /// Asks a time server for the time over SNTP.
    /// </summary>
    public class GNtpClient
    {
        public GNtpClient(string host)
        {
            Host = host;
        }

        public string Host { get; }

        public DateTime Connect(bool syncTime, int timeout)
        {
            throw new NotImplementedException();
        }
    }

    public static class PointerHelper
    {
        public static IntPtr fzz(string pool)
        {
            throw new NotImplementedException();
        }
    }
}
