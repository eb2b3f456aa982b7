using System.Net;
using System.Net.NetworkInformation;

namespace GTBStudio.Lib
{
    /// <summary>
    /// Traces the route to DestiontionIPAddress one hop per Trace() call.
    /// </summary>
    public class GTraceRoute
    {
        private int ttl;

        public IPAddress DestiontionIPAddress { get; set; }

        public int Timeout { get; set; }

        /// <summary>
        /// Sends an ICMP echo whose TTL is one more than the last call's: the hop that answers is the
        /// next router (TTL expired there) or the destination itself.
        /// </summary>
        public GTraceRouteNodeInfo Trace()
        {
            ttl++;
            using var ping = new Ping();
            try
            {
                var reply = ping.Send(DestiontionIPAddress, Timeout, new byte[32], new PingOptions { Ttl = ttl });
                var answered = reply.Status == IPStatus.Success || reply.Status == IPStatus.TtlExpired || reply.Status == IPStatus.TimeExceeded;
                return new GTraceRouteNodeInfo
                {
                    IPAddress = answered ? reply.Address : null,
                    IsDestination = reply.Status == IPStatus.Success,
                    IsFailed = !answered
                };
            }
            catch (PingException)
            {
                return new GTraceRouteNodeInfo { IsFailed = true };
            }
        }
    }

    public class GTraceRouteNodeInfo
    {
        public bool IsDestination { get; set; }

        public IPAddress IPAddress { get; set; }

        public bool IsFailed { get; set; }
    }
}
