using System.Net;

namespace App.Controls
{
    /// <summary>
    /// One hop of a trace route as the hop list shows it.
    /// </summary>
    public class TraceHopInfo
    {
        public enum HopState
        {
            loading, timeout, success
        }

        public bool IsFirst { get; set; }

        public HopState State { get; set; }

        public bool IsDestination { get; set; }

        public IPAddress IPAddress { get; set; }

        public JitterInfo JitterInfo { get; } = new JitterInfo();
    }

    /// <summary>
    /// The last ping time and its change from the ping before, in milliseconds.
    /// </summary>
    public class JitterInfo
    {
        public double LastPing { get; set; }

        public double LastJitter { get; set; }
    }
}
