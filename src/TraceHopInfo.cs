using System.ComponentModel;
using System.Net;

namespace App.Controls
{
    /// <summary>
    /// One hop of a trace route as the hop list shows it; the list follows State and IPAddress as
    /// the trace fills them in.
    /// </summary>
    public class TraceHopInfo : INotifyPropertyChanged
    {
        public enum HopState
        {
            loading, timeout, success
        }

        private HopState state;
        private IPAddress ipAddress;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsFirst { get; set; }

        public HopState State
        {
            get { return state; }
            set { state = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(State))); }
        }

        public bool IsDestination { get; set; }

        public IPAddress IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IPAddress))); }
        }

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
