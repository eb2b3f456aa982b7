using System;
using System.Net;

namespace GTBStudio.Lib
{
    /// <summary>
    /// Traces the route to DestiontionIPAddress one hop per Trace() call.
    /// </summary>
    public class GTraceRoute
    {
        public IPAddress DestiontionIPAddress { get; set; }

        public int Timeout { get; set; }

        public GTraceRouteNodeInfo Trace()
        {
            throw new NotImplementedException();
        }
    }

    public class GTraceRouteNodeInfo
    {
        public bool IsDestination { get; set; }

        public IPAddress IPAddress { get; set; }

        public bool IsFailed { get; set; }
    }
}
