using System;
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;

namespace GTB.Hermes.Util
{
    /// <summary>
    /// Asks a time server ("host" or "host:port", port 123 by default) for the time over SNTP.
    /// </summary>
    public class GNtpClient
    {
        public GNtpClient(string host)
        {
            Host = host;
        }

        private const ulong TicksPerSecond = TimeSpan.TicksPerSecond;

        public string Host { get; }

        internal static Uri Endpoint(string host) => new Uri("ntp://" + host);

        /// <summary>
        /// Sends one SNTP request and returns the server's transmit time (UTC). The timeout is in
        /// milliseconds, 0 waiting without limit; a late or missing answer throws SocketException.
        /// </summary>
        public DateTime Connect(bool syncTime, int timeout)
        {
            Uri endpoint = Endpoint(Host);
            using var udp = new UdpClient(endpoint.DnsSafeHost, endpoint.Port < 0 ? 123 : endpoint.Port);
            udp.Client.ReceiveTimeout = timeout;
            var request = new byte[48];
            request[0] = 0x1B; // version 3, client mode
            udp.Send(request, request.Length);
            IPEndPoint from = null;
            byte[] reply = udp.Receive(ref from);
            ulong seconds = BinaryPrimitives.ReadUInt32BigEndian(reply.AsSpan(40));
            ulong fraction = BinaryPrimitives.ReadUInt32BigEndian(reply.AsSpan(44));
            return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddTicks((long)(seconds * TicksPerSecond + (fraction * TicksPerSecond >> 32)));
        }
    }

    public static class PointerHelper
    {
        /// <summary>
        /// Resolves the pool's host: the number of its addresses, IntPtr.Zero when it does not resolve.
        /// </summary>
        public static IntPtr Resolve(string pool)
        {
            try
            {
                return Dns.GetHostAddresses(GNtpClient.Endpoint(pool).DnsSafeHost).Length;
            }
            catch (SocketException)
            {
                return IntPtr.Zero;
            }
        }
    }
}
