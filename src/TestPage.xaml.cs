/*
 * Traces the route to a typed address, then keeps pinging it to chart round-trip time and jitter.
 * Button_Click adds hops one at a time to hopListControl while JitterAsync runs alongside. If the
 * last hop is the destination, it becomes destinationHop: JitterAsync fills its JitterInfo and
 * TimerHandle plots it once a second, newest first, up to 30 points. sessionId ties these
 * together: each click and each unload bumps it, and each loop stops once its saved copy no longer
 * matches.
 */
using BririNor.Controls;
using GTBStudio.Lib;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace App.Controls
{
    public partial class PingTestPage : Page
    {
        public PingTestPage()
        {
            InitializeComponent();
            var arr = new List<C1.WPF.C1Chart.C1Chart>() { this.pingChart, this.jitterChart };
            foreach (var chart in arr)
            {
                chart.View.AxisX.Title = "(%)" + CultureUtil.GetString("RUNNING_TIME");
                chart.View.AxisY.Title = "(TIME)";
                chart.View.AxisX.Reversed = AppPaths.GetGlobalValue<bool>("IS_REVERSED");
            }
            PingDS.ConnectionStroke = (Brush)this.FindResource("LineBrush");
            JitterDS.ConnectionStroke = (Brush)this.FindResource("Base17");
            pingChart.Data.Children.Add(PingDS);
            jitterChart.Data.Children.Add(JitterDS);
            Timer.Interval = TimeSpan.FromMilliseconds(1000);
            // The Tick handler is attached only here, so later Start and Stop calls never attach
            // it twice.
            Timer.Tick += new EventHandler(this.TimerHandle);
        }

        private int MaxCount
        {
            get
            {
                return this.maxCount;
            }
        }

        private DispatcherTimer Timer
        {
            get
            {
                return this.timer;
            }
        }

        private C1.WPF.C1Chart.DataSeries PingDS
        {
            get
            {
                return this.pingDS;
            }
        }

        private C1.WPF.C1Chart.DataSeries JitterDS
        {
            get
            {
                return this.jitterDS;
            }
        }

        private ulong SessionId
        {
            get
            {
                return this.sessionId;
            }
            set
            {
                this.sessionId = value;
            }
        }

        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            // Clearing destinationHop first keeps TimerHandle and any older JitterAsync off the
            // previous hop, and the charts restart empty.
            destinationHop = null;
            this.Timer.Stop();
            resultGrid.Visibility = Visibility.Collapsed;
            this.PingDS.Values.Clear();
            this.JitterDS.Values.Clear();
            // JitterAsync reads SessionId itself after this store, so it normally takes this
            // click's token and ends when the next click or an unload changes it.
            ulong sessionToken = this.SessionId + 1UL;
            SessionId = sessionToken;
            string hostname = this.hostnameBox.Text;
            IPAddress ip = GNetwork.ParseIPAddress(hostname);
            // A host that does not parse ends the click with an error box; the inputs stay enabled
            // and no trace starts.
            if (ip == null)
            {
                MessageBoxWindow.ShowModal(null, null, "",
                    new[] { GMessageBoxControl.GMessageBoxButton.OK },
                    GMessageBoxControl.GMessageBoxIcon.Error);
                return;
            }
            // Re-enabled once the trace ends; an unload, the only session change while they are
            // disabled, re-enables them in Page_Unloaded.
            startButton.IsEnabled = false;
            hostnameBox.IsEnabled = false;

            // The jitter task is started and never awaited or cancelled; it ends by itself once
            // the session changes.
            _ = Task.Run(() => JitterAsync(ip));

            statusText.Text = string.Format(CultureUtil.GetString("TRACEROUTING"), ip.ToString());
            var trace = new GTraceRoute
            {
                DestiontionIPAddress = ip,
                Timeout = 1000
            };
            // info is written by the trace task and read after the await; when the loop ends,
            // nodes holds the last hop added.
            GTraceRouteNodeInfo info = null;
            TraceHopInfo nodes = null;
            var IsFirst = true;
            var hops = 0;
            hopListControl.Clear();
            while (true)
            {
                var node = new TraceHopInfo
                {
                    IsFirst = IsFirst
                };
                nodes = node;
                IsFirst = false;
                nodes.State = TraceHopInfo.HopState.loading;
                // Checked before adding, so a stale click never adds rows to a list that a newer
                // session is using.
                if (this.SessionId != sessionToken)
                {
                    return;
                }
                hopListControl.Add(nodes);
                // Waiting on both tasks makes each hop take at least one second, even when Trace
                // returns sooner.
                await Task.WhenAll(new[]
                    {
                        Task.Run(() => { info = trace.Trace(); }),
                        Task.Run(() => Thread.Sleep(1000))
                    });
                if (this.SessionId != sessionToken)
                {
                    return;
                }
                nodes.IsDestination = info.IsDestination;
                nodes.IPAddress = info.IPAddress;
                nodes.State = info.IsFailed ? TraceHopInfo.HopState.timeout : TraceHopInfo.HopState.success;
                // A hop that does not answer is shown as a timeout and the trace goes on to the
                // next one, until the destination answers or maxHops hops have been tried.
                if (info.IsDestination || ++hops >= maxHops)
                {
                    break;
                }
            }
            if (this.SessionId != sessionToken)
            {
                return;
            }
            startButton.IsEnabled = true;
            hostnameBox.IsEnabled = true;
            // Only a trace that reached the destination goes on to charting. Setting
            // destinationHop lets JitterAsync and TimerHandle use it, and the timer stopped at the
            // click starts again.
            if (nodes.IsDestination)
            {
                resultGrid.Visibility = Visibility.Visible;
                destinationHop = nodes;
                Timer.Start();
                statusText.Text = string.Format(CultureUtil.GetString("FINISH_TRACEROUTING"), ip.ToString());
            }
            else
            {
                statusText.Text = string.Format(CultureUtil.GetString("FAILED_TRACEROUTING"), ip.ToString());
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Timer.Start();
        }

        /// <summary>
        /// Pings ip once a second while the session that started it is current, and keeps the
        /// destination hop's last ping and its change from the ping before.
        /// </summary>
        private async Task JitterAsync(IPAddress ip)
        {
            ulong sessionToken = this.SessionId;
            double? previous = null;
            using var ping = new Ping();
            while (this.SessionId == sessionToken)
            {
                // The delay starts before the ping, so each round lasts the longer of the ping and
                // one second. A 300 ms reply waits 700 ms more; a 1000 ms timeout waits none.
                var second = Task.Delay(1000);
                PingReply reply = null;
                try
                {
                    // A PingException leaves reply null, so the round records nothing but the loop
                    // goes on.
                    reply = await ping.SendPingAsync(ip, 1000);
                }
                catch (PingException)
                {
                }
                // destinationHop is read once so that both writes go to the same hop even if the
                // field changes meanwhile.
                var hop = destinationHop;
                if (reply?.Status == IPStatus.Success && hop != null)
                {
                    // The first successful reply has no previous value, so its jitter is 0. After
                    // that it is the absolute change: 20 ms then 35 ms gives 15. Failed rounds
                    // leave previous unchanged.
                    hop.JitterInfo.LastJitter = previous.HasValue ? Math.Abs(reply.RoundtripTime - previous.Value) : 0;
                    hop.JitterInfo.LastPing = reply.RoundtripTime;
                    previous = reply.RoundtripTime;
                }
                await second;
            }
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            Timer.Stop();
            // Bumping the session ends the trace loop and JitterAsync at their next check.
            SessionId = this.SessionId + 1UL;
            hopListControl.Clear();
            destinationHop = null;
            statusText.Text = "";
            resultGrid.Visibility = Visibility.Collapsed;
            hostnameBox.IsEnabled = true;
            // A null argument is fine here, since the handler reads only hostnameBox.Text.
            hostname_TextChanged(hostnameBox, null);
        }

        private void hostname_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(hostnameBox.Text))
            {
                startButton.IsEnabled = false;
            }
            else
            {
                startButton.IsEnabled = true;
            }
        }

        private void TimerHandle(object sender, EventArgs e)
        {
            // Nothing is plotted until a trace reaches its destination.
            if (destinationHop == null)
            {
                return;
            }
            double lastPing = destinationHop.JitterInfo.LastPing;
            double lastJitter = destinationHop.JitterInfo.LastJitter;
            // BeginUpdate and EndUpdate batch the inserts and removals. New values go to index 0,
            // and the list is cut back to 30 by dropping the oldest.
            this.pingChart.BeginUpdate();
            this.jitterChart.BeginUpdate();
            this.PingDS.Values.Insert(0, lastPing);
            this.JitterDS.Values.Insert(0, lastJitter);
            if (this.PingDS.Values.Count > this.MaxCount)
            {
                this.PingDS.Values.RemoveAt(this.PingDS.Values.Count - 1);
            }
            if (this.JitterDS.Values.Count > this.MaxCount)
            {
                this.JitterDS.Values.RemoveAt(this.JitterDS.Values.Count - 1);
            }
            this.pingChart.EndUpdate();
            this.jitterChart.EndUpdate();
        }

        private TraceHopInfo destinationHop;
        private readonly int maxCount = 30;
        private readonly int maxHops = 30;
        private readonly DispatcherTimer timer = new DispatcherTimer();
        private readonly C1.WPF.C1Chart.DataSeries pingDS = new C1.WPF.C1Chart.DataSeries
        {
            Values = new DoubleCollection(),
            ConnectionStrokeThickness = 1
        };
        private readonly C1.WPF.C1Chart.DataSeries jitterDS = new C1.WPF.C1Chart.DataSeries
        {
            Values = new DoubleCollection(),
            ConnectionStrokeThickness = 1
        };
        /// <summary>
        /// Starts at 0, and the first click makes it 1; only its equality with a saved copy
        /// matters.
        /// </summary>
        private ulong sessionId;
    }
}
