/*
 * Shows nearby Wi-Fi networks as a chart with one series per BSSID, plus a panel describing the
 * connection in use. A DispatcherTimer created in Page_Loaded calls UpdateWiFiAP, which takes a
 * list through RefreshWifiList and draws only networks passing the active band filter. It then
 * widens the channel axis around them and drops series for networks that have left the list.
 * RefreshWifiList also rebuilds the connected-network map and the per-channel counts, and
 * UpdateConnectionPanel picks one connection, fills and colours the panel texts and raises
 * CurrentConnectionUpdated. The radio buttons change selectedBand, and the next update rebuilds
 * the chart for it.
 */
#nullable disable warnings
using C1.WPF.C1Chart;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using BririNor.Helpers;
using GTBStudio.Lib;
namespace App.Controls
{
  public partial class WifiAnalyzerPage : UserControl
  {
    /// <summary>
    /// Created in Page_Loaded with UpdateWiFiAP as its Tick handler and null until then, which
    /// RadioButton_Checked and ShowSettingsDialog both check for.
    /// </summary>
    private DispatcherTimer refreshTimer;
    /// <summary>
    /// Counts updates that took the lock; a fresh scan is requested whenever it reaches a multiple
    /// of a looked-up interval.
    /// </summary>
    private int tickCount;
    /// <summary>
    /// Keeps a network's WifiSeriesEntry across ticks, so a repeated BSSID updates its existing
    /// series instead of adding another.
    /// </summary>
    private Dictionary<string, WifiSeriesEntry> seriesByBssid;
    private double selectedBand;
    /// <summary>
    /// The band the chart was last set up for; when it differs from selectedBand, UpdateWiFiAP
    /// clears every series and reapplies the chart settings before drawing.
    /// </summary>
    private double wifiFilter;
    /// <summary>
    /// Taken with Monitor.TryEnter, so UpdateWiFiAP returns at once instead of waiting while
    /// another thread holds it.
    /// </summary>
    private object updateLock;
    /// <summary>
    /// Per-channel count of every network in the last full list, read for the congestion text and
    /// handed to the settings dialog.
    /// </summary>
    private Dictionary<int, int> channelCounts;
    /// <summary>
    /// Connected networks keyed by BSSID; the whole map is replaced on each non-null list.
    /// </summary>
    private Dictionary<string, GWifiInfo> currentConnections;
    private GWifiInfo currentConnection;
    private GatewayInfo routerInfo;

    public WifiAnalyzerPage()
    {
      this.tickCount = AutomationValueLookup.GetInt(23134);
      this.seriesByBssid = new Dictionary<string, WifiSeriesEntry>();
      this.selectedBand = AutomationValueLookup.GetDouble(23138);
      this.updateLock = new object();
      this.channelCounts = new Dictionary<int, int>();
      this.currentConnections = new Dictionary<string, GWifiInfo>();
      this.InitializeComponent();
      // ColorIndex is set through the type, so it is shared by every WifiSeriesEntry;
      // RadioButton_Checked sets it again on each band change.
      WifiSeriesEntry.ColorIndex = AutomationValueLookup.GetInt(23146);
      // band5Radio exists only after InitializeComponent has run, so this line has to stay after
      // that call.
      this.band5Radio.Visibility = (Visibility) AutomationValueLookup.GetInt(23150);
    }

    public Dictionary<int, int> ChannelCounts
    {
      get => this.channelCounts;
      set => this.channelCounts = value;
    }

    public GWifiInfo CurrentConnection
    {
      get => this.currentConnection;
      set => this.currentConnection = value;
    }

    /// <summary>
    /// Set from outside the page; when present, UpdateConnectionPanel prefers the connection whose
    /// gateway matches its ip.
    /// </summary>
    public GatewayInfo RouterInfo
    {
      get => this.routerInfo;
      set => this.routerInfo = value;
    }

    public event EventHandler CurrentConnectionUpdated;

    /// <summary>
    /// UpdateConnectionPanel raises this on each outcome once the panel exists, including the
    /// outcomes that set CurrentConnection to null.
    /// </summary>
    protected virtual void OnCurrentConnectionUpdated(EventArgs e)
    {
      this.CurrentConnectionUpdated?.Invoke(this, e);
    }

    private void UpdateWiFiAP(object sender, EventArgs e)
    {
      if (!AppPaths.IsWifiMonitorEnabled)
        return;
      // A tick that arrives before the chart exists, or while the lock is held elsewhere, returns
      // before tickCount changes.
      if (this.signalChart == null || !Monitor.TryEnter(this.updateLock))
        return;
      // The increment comes before the try, so ticks that then return because the list is missing
      // still count toward the scan interval at the end.
      this.tickCount += AutomationValueLookup.GetInt(22730);
      try
      {
        GWifiInfoList wifiInfo = this.RefreshWifiList();
        // The chart is drawn from the full list, so a scan without one is skipped.
        if (wifiInfo == null || wifiInfo.all == null)
          return;
        // Records each BSSID drawn this tick; only key presence matters, because pruning below
        // removes the series whose keys are absent.
        Dictionary<string, bool> seen = new Dictionary<string, bool>();
        List<string> staleKeys = new List<string>();
        // These are the starting axis bounds; the widening step below compares minChannel with a
        // looked-up value and, on a match, takes both bounds from the network being drawn.
        int minChannel = AutomationValueLookup.GetInt(22734);
        int maxChannel = AutomationValueLookup.GetInt(22738);
        // When the band has changed, the series and the BSSID map are cleared together so that no
        // entry refers to a series missing from the chart. Chart type, margins, a fixed Y range,
        // axis titles from resources and grid colours are then applied.
        if (this.wifiFilter != this.selectedBand)
        {
          this.signalChart.Data.Children.Clear();
          this.seriesByBssid.Clear();
          this.wifiFilter = this.selectedBand;
          this.signalChart.Reset(AutomationValueLookup.GetInt(22742) != 0);
          this.signalChart.Background = Brushes.Transparent;
          this.signalChart.ChartType = (ChartType) AutomationValueLookup.GetInt(22746);
          this.signalChart.View.Margin = new Thickness(AutomationValueLookup.GetDouble(22750), AutomationValueLookup.GetDouble(22758), AutomationValueLookup.GetDouble(22766), AutomationValueLookup.GetDouble(22774));
          this.signalChart.View.AxisY.AutoMin = AutomationValueLookup.GetInt(22782) != 0;
          this.signalChart.View.AxisY.AutoMax = AutomationValueLookup.GetInt(22786) != 0;
          this.signalChart.View.AxisY.Min = AutomationValueLookup.GetDouble(22790);
          this.signalChart.View.AxisY.Max = AutomationValueLookup.GetDouble(22798);
          // FindResource throws when the key is found neither in the element tree nor in the
          // application resources.
          this.signalChart.View.AxisY.Title = this.FindResource(StringTable.Get(42379)).ToString();
          this.signalChart.View.AxisY.MajorGridStroke = new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte) AutomationValueLookup.GetInt(22806), (byte) AutomationValueLookup.GetInt(22810), (byte) AutomationValueLookup.GetInt(22814), (byte) AutomationValueLookup.GetInt(22818)));
          this.signalChart.View.AxisX.Title = this.FindResource(StringTable.Get(42426)).ToString();
          this.signalChart.View.AxisX.MajorGridStroke = new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte) AutomationValueLookup.GetInt(22822), (byte) AutomationValueLookup.GetInt(22826), (byte) AutomationValueLookup.GetInt(22830), (byte) AutomationValueLookup.GetInt(22834)));
        }
        // Batches the chart changes below until EndUpdate, which runs before the scan request.
        this.signalChart.BeginUpdate();
        // For one filter value, the axis bounds are replaced here by fixed looked-up ones.
        if (this.wifiFilter == AutomationValueLookup.GetDouble(22838))
        {
          minChannel = AutomationValueLookup.GetInt(22846);
          maxChannel = AutomationValueLookup.GetInt(22850);
        }
        foreach (GWifiInfo gwifiInfo in wifiInfo.all)
        {
          // Each of the four nested tests passes unless wifiFilter equals its filter value and the
          // network's Band differs from the paired value. A network is therefore drawn only if it
          // fits whichever of these filters is active, and every network passes when wifiFilter
          // matches none of them.
          if (this.wifiFilter != AutomationValueLookup.GetDouble(22854) || gwifiInfo.Band == AutomationValueLookup.GetDouble(22862))
          {
            if (this.wifiFilter != AutomationValueLookup.GetDouble(22870) || gwifiInfo.Band == AutomationValueLookup.GetDouble(22878))
            {
              if (this.wifiFilter != AutomationValueLookup.GetDouble(22886) || gwifiInfo.Band == AutomationValueLookup.GetDouble(22894))
              {
                if (this.wifiFilter != AutomationValueLookup.GetDouble(22902) || gwifiInfo.Band == AutomationValueLookup.GetDouble(22910))
                {
                  // This starting value is replaced in both branches below.
                  WifiSeriesEntry signalStrength = BindingHolder.CurrentBinding;
                  // A known BSSID gets its new channel, signal and label, and its series is
                  // removed so that the Add below leaves a single copy in the chart.
                  if (this.seriesByBssid.ContainsKey(gwifiInfo.BSSID))
                  {
                    signalStrength = this.seriesByBssid[gwifiInfo.BSSID];
                    // The connected network's label puts a table string before its SSID, and the
                    // tooltip below uses the same text.
                    signalStrength.Update(gwifiInfo.Channel, gwifiInfo.Signal, gwifiInfo.Current ? PropertyRowFactory.Concat(StringTable.Get(42473), gwifiInfo.SSID) : gwifiInfo.SSID);
                    this.signalChart.Data.Children.Remove(signalStrength.Series);
                  }
                  else
                  {
                    signalStrength = new WifiSeriesEntry(gwifiInfo.Channel, gwifiInfo.Signal, gwifiInfo.Current ? PropertyRowFactory.Concat(StringTable.Get(42473), gwifiInfo.SSID) : gwifiInfo.SSID, gwifiInfo.BSSID);
                    this.seriesByBssid[gwifiInfo.BSSID] = signalStrength;
                  }
                  ((FrameworkElement) signalStrength.Series).ToolTip = gwifiInfo.Current ? PropertyRowFactory.Concat(StringTable.Get(42473), gwifiInfo.SSID) : gwifiInfo.SSID;
                  if (gwifiInfo.Current)
                  {
                    // Only a network marked Current is given the point-label template from the
                    // page resources.
                    signalStrength.Series.PointLabelTemplate = (DataTemplate) this.Resources[StringTable.Get(42478)];
                  }
                  this.signalChart.Data.Children.Add(signalStrength.Series);
                  // For every filter value but one, each drawn network widens the axis. The first
                  // network sets min and max to its channel minus and plus looked-up margins;
                  // later ones only lower min, kept at or above a looked-up floor, and raise max.
                  if (this.wifiFilter != AutomationValueLookup.GetDouble(22918))
                  {
                    if (minChannel == AutomationValueLookup.GetInt(22926))
                    {
                      minChannel = gwifiInfo.Channel - AutomationValueLookup.GetInt(22930);
                      maxChannel = gwifiInfo.Channel + AutomationValueLookup.GetInt(22934);
                    }
                    else
                    {
                      minChannel = Math.Min(minChannel, Math.Max(AutomationValueLookup.GetInt(22938), gwifiInfo.Channel - AutomationValueLookup.GetInt(22942)));
                      maxChannel = Math.Max(maxChannel, gwifiInfo.Channel + AutomationValueLookup.GetInt(22946));
                    }
                  }
                  // The stored value is never read; only the key matters.
                  seen[gwifiInfo.BSSID] = AutomationValueLookup.GetInt(22950) != 0;
                }
              }
            }
          }
        }
        // Pruning runs only when the list has at least a looked-up number of entries; on shorter
        // lists, series for networks missing from the list stay drawn.
        if (wifiInfo.all.Count >= AutomationValueLookup.GetInt(22954))
        {
          foreach (KeyValuePair<string, WifiSeriesEntry> keyValuePair in this.seriesByBssid)
          {
            if (!seen.ContainsKey(keyValuePair.Key))
            {
              this.signalChart.Data.Children.Remove(this.seriesByBssid[keyValuePair.Key].Series);
              staleKeys.Add(keyValuePair.Key);
            }
          }
          // Keys are removed after the loop because changing a Dictionary while enumerating it
          // throws InvalidOperationException.
          foreach (string key in staleKeys)
          {
            this.seriesByBssid.Remove(key);
          }
        }
        // For a list of at most a looked-up size, the notice's visibility depends on whether an
        // adapter of a looked-up interface type is present, and the first match ends the search;
        // longer lists give the notice a fixed visibility.
        if (wifiInfo.all.Count <= AutomationValueLookup.GetInt(22958))
        {
          bool showNotice = (byte) AutomationValueLookup.GetInt(22962) != 0;
          foreach (NetworkInterfaceInfo adapter in new NetworkInterfaceList((ConnectionMode) AutomationValueLookup.GetInt(22966)))
          {
            if ((int) adapter.Interface.NetworkInterfaceType == AutomationValueLookup.GetInt(22970))
            {
              showNotice = (byte) AutomationValueLookup.GetInt(22974) != 0;
              break;
            }
          }
          this.adapterNotice.Visibility = (Visibility) (showNotice ? AutomationValueLookup.GetInt(22982) : AutomationValueLookup.GetInt(22978));
        }
        else
          this.adapterNotice.Visibility = (Visibility) AutomationValueLookup.GetInt(22986);
        // The lower bound is held at a looked-up floor, while the upper bound is used as computed.
        this.signalChart.View.AxisX.Min = minChannel < AutomationValueLookup.GetInt(22990) ? AutomationValueLookup.GetInt(22994) : minChannel;
        this.signalChart.View.AxisX.Max = maxChannel;
        this.signalChart.EndUpdate();
        // A scan is requested only on every Nth counted tick, with N looked up.
        if (this.tickCount % AutomationValueLookup.GetInt(22998) != 0)
          return;
        WifiScanner.RequestScan();
      }
      finally
      {
        // Runs on every path out of the try, the early returns included.
        Monitor.Exit(this.updateLock);
      }
    }

    /// <summary>
    /// Fetches the list, rebuilds the connected-network map and channel counts from it, refreshes
    /// the panel and returns the list, which may be null. On a null list, the previous map and
    /// counts stay and the panel is refreshed from them.
    /// </summary>
    private GWifiInfoList RefreshWifiList()
    {
      GWifiInfoList allWifi = WifiScanner.GetWifiList();
      if (allWifi != null)
      {
        Dictionary<string, GWifiInfo> dictionary = new Dictionary<string, GWifiInfo>();
        if (allWifi.current != null)
        {
          // Add throws ArgumentException if the current list repeats a BSSID.
          foreach (GWifiInfo gwifiInfo in allWifi.current)
            dictionary.Add(gwifiInfo.BSSID, gwifiInfo);
        }
        // The map is replaced even when current is null, which leaves it empty.
        this.currentConnections = dictionary;
        if (allWifi.all != null)
        {
          Dictionary<int, int> counts = new Dictionary<int, int>();
          foreach (GWifiInfo gwifiInfo in allWifi.all)
          {
            // A channel's entry is seeded with a looked-up start value the first time it is seen,
            // and each network on that channel then adds a looked-up step.
            if (!counts.ContainsKey(gwifiInfo.Channel))
              counts.Add(gwifiInfo.Channel, AutomationValueLookup.GetInt(23002));
            int channel = gwifiInfo.Channel;
            counts[channel] = counts[channel] + AutomationValueLookup.GetInt(23006);
          }
          // Only a list with an all section replaces the counts; otherwise the previous counts are
          // kept.
          this.ChannelCounts = counts;
        }
      }
      this.UpdateConnectionPanel();
      return allWifi;
    }

    /// <summary>
    /// Picks the connection to show: first one whose Gateway matches RouterInfo.ip on selectedBand,
    /// otherwise the map's first entry, swapped for the first one on selectedBand when its band
    /// differs. With no connection on the band, the panel hides and CurrentConnection becomes null;
    /// otherwise texts and colours come from the signal and the channel counts.
    /// </summary>
    private void UpdateConnectionPanel()
    {
      // Before the panel element exists, nothing is set and no event is raised.
      if (this.connectionPanel == null)
        return;
      if (this.currentConnections == null || this.currentConnections.Count <= AutomationValueLookup.GetInt(23010))
      {
        this.CurrentConnection = null;
        this.connectionPanel.Visibility = (Visibility) AutomationValueLookup.GetInt(23014);
        this.OnCurrentConnectionUpdated(EventArgs.Empty);
      }
      else
      {
        GWifiInfo currentConnection = null;
        if (this.RouterInfo != null)
        {
          foreach (KeyValuePair<string, GWifiInfo> keyValuePair in this.currentConnections)
          {
            if (!TextOps.AreDifferent(keyValuePair.Value.Gateway, this.RouterInfo.ip) && keyValuePair.Value.Band == this.selectedBand)
            {
              currentConnection = keyValuePair.Value;
              break;
            }
          }
        }
        if (currentConnection == null)
        {
          currentConnection = this.currentConnections.First().Value;
          if (currentConnection.Band != this.selectedBand)
          {
            foreach (KeyValuePair<string, GWifiInfo> keyValuePair in this.currentConnections)
            {
              if (keyValuePair.Value.Band == this.selectedBand)
              {
                currentConnection = keyValuePair.Value;
                break;
              }
            }
          }
        }
        // The fallback can still land on another band when no connection matches selectedBand.
        if (currentConnection.Band != this.selectedBand)
        {
          this.connectionPanel.Visibility = (Visibility) AutomationValueLookup.GetInt(23018);
          this.CurrentConnection = null;
          this.OnCurrentConnectionUpdated(EventArgs.Empty);
        }
        else
        {
          this.CurrentConnection = currentConnection;
          this.ssidText.Text = currentConnection.SSID;
          // The signal is shown as its unsigned value followed by a table suffix.
          this.signalText.Text = PropertyRowFactory.Concat(((uint) currentConnection.Signal).ToString(), StringTable.Get(33371));
          this.channelText.Text = currentConnection.Channel.ToString();
          this.connectionPanel.Visibility = (Visibility) AutomationValueLookup.GetInt(23022);
          uint signal = (uint) currentConnection.Signal;
          // The two looked-up thresholds are tested in order, giving green, orange or red. The
          // quality text wraps a translated word in the same prefix and suffix strings that the
          // congestion text uses.
          if (signal >= (uint) AutomationValueLookup.GetInt(23026))
          {
            this.qualityText.Text = TextJoin.Concat(StringTable.Get(42485), CultureUtil.Translate(StringTable.Get(42490)), StringTable.Get(42529));
            this.signalText.Foreground = this.qualityText.Foreground = Brushes.Green;
          }
          else if (signal >= (uint) AutomationValueLookup.GetInt(23030))
          {
            this.qualityText.Text = TextJoin.Concat(StringTable.Get(42485), CultureUtil.Translate(StringTable.Get(42534)), StringTable.Get(42529));
            this.signalText.Foreground = this.qualityText.Foreground = Brushes.Orange;
          }
          else
          {
            this.qualityText.Text = TextJoin.Concat(StringTable.Get(42485), CultureUtil.Translate(StringTable.Get(42573)), StringTable.Get(42529));
            this.signalText.Foreground = this.qualityText.Foreground = Brushes.Red;
          }
          // A channel missing from ChannelCounts, for example when the scan returned no "all"
          // list, counts as 0.
          int num = this.ChannelCounts.GetValueOrDefault(currentConnection.Channel);
          // One looked-up count leaves the congestion text empty; any other count fills a
          // translated template, with a token in it replaced by the count.
          if (AutomationValueLookup.GetInt(23034) == num)
          {
            this.congestionText.Text = "";
          }
          else
          {
            string str = CultureUtil.Translate(StringTable.Get(42612));
            this.congestionText.Text = TextJoin.Concat(StringTable.Get(42485), str.Replace(StringTable.Get(42657), num.ToString()), StringTable.Get(42529));
          }
          // The shared-channel counts tested here colour both texts; any other count clears
          // the colour.
          if (num == AutomationValueLookup.GetInt(23038))
          {
            this.congestionText.Foreground = this.channelText.Foreground = Brushes.Orange;
          }
          else if (num > AutomationValueLookup.GetInt(23042))
          {
            this.congestionText.Foreground = this.channelText.Foreground = Brushes.Red;
          }
          else
          {
            // ClearValue drops the local brush, so each text falls back to its style or inherited
            // foreground.
            this.channelText.ClearValue(TextBlock.ForegroundProperty);
            this.congestionText.ClearValue(TextBlock.ForegroundProperty);
          }
          // Raised only after every text and colour has been set.
          this.OnCurrentConnectionUpdated(EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// refreshTimer is null before Page_Loaded, so a Checked event before load only resets state
    /// and the panel, and leaves the chart for the first update.
    /// </summary>
    private void RadioButton_Checked(object sender, RoutedEventArgs e)
    {
      if (sender == null)
        return;
      WifiSeriesEntry.ColorIndex = AutomationValueLookup.GetInt(23046);
      // The button's Tag text is parsed straight into selectedBand.
      GDouble.TryParse(((FrameworkElement) sender).Tag.ToString(), out this.selectedBand);
      // Connections, series and chart are emptied first, so the panel update below runs on an
      // empty map.
      this.currentConnections.Clear();
      this.seriesByBssid.Clear();
      this.signalChart?.Data.Children.Clear();
      this.UpdateConnectionPanel();
      if (this.refreshTimer == null)
        return;
      // Stop and Start around the immediate update restart the tick interval from this redraw;
      // because wifiFilter no longer matches a changed selectedBand, that update rebuilds the
      // chart.
      this.refreshTimer.Stop();
      WifiSeriesEntry.ResetColors();
      this.UpdateWiFiAP(null, EventArgsHolder.LastEventArgs);
      this.refreshTimer.Start();
    }

    /// <summary>
    /// Stops updates, clears the series and resets WifiSeriesEntry colours; the timer reference is
    /// then replaced with the holder's value.
    /// </summary>
    private void Page_Unloaded(object sender, RoutedEventArgs e)
    {
      this.refreshTimer.Stop();
      this.refreshTimer = RefreshTimerHolder.RefreshTimer;
      this.seriesByBssid.Clear();
      this.signalChart.Data.Children.Clear();
      WifiSeriesEntry.ResetColors();
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
      // BrowseBack is a static command, so clearing its InputGestures removes its key gestures for
      // the whole application, not only for this page.
      NavigationCommands.BrowseBack.InputGestures.Clear();
      WifiSeriesEntry.ResetColors();
      // A new timer is created on each load; this TimeSpan constructor takes days, hours, minutes,
      // seconds and milliseconds.
      this.refreshTimer = new DispatcherTimer();
      this.refreshTimer.Tick += new EventHandler(this.UpdateWiFiAP);
      this.refreshTimer.Interval = new TimeSpan(AutomationValueLookup.GetInt(23050), AutomationValueLookup.GetInt(23054), AutomationValueLookup.GetInt(23058), AutomationValueLookup.GetInt(23062), AutomationValueLookup.GetInt(23066));
      GWifiInfoList allWifi = this.RefreshWifiList();
      // When a connection is present, the radio button for the first connection's band is checked.
      // If that changes its state, RadioButton_Checked runs, and since refreshTimer is now set, it
      // redraws and starts the timer before the block below runs.
      if (this.currentConnections.Count > AutomationValueLookup.GetInt(23070) && allWifi.current != null && allWifi.current.Count > AutomationValueLookup.GetInt(23074))
      {
        double band = this.currentConnections.First().Value.Band;
        if (band == AutomationValueLookup.GetDouble(23078))
          this.allBandsRadio.IsChecked = AutomationValueLookup.GetInt(23102) != 0;
        else if (band == AutomationValueLookup.GetDouble(23086))
          this.band24Radio.IsChecked = AutomationValueLookup.GetInt(23106) != 0;
        else if (band == AutomationValueLookup.GetDouble(23094))
          this.band6Radio.IsChecked = AutomationValueLookup.GetInt(23110) != 0;
      }
      // An exception from the scan request, the first update or the timer start is logged and not
      // rethrown; if an earlier step throws, the timer is not started.
      try
      {
        WifiScanner.RequestScan();
        this.UpdateWiFiAP(null, EventArgsHolder.LastEventArgs);
        this.refreshTimer.Start();
      }
      catch (Exception ex)
      {
        AppPaths.LogError(ex, StringTable.Get(42660), StringTable.Get(42924), AutomationValueLookup.GetInt(23114));
      }
    }

    /// <summary>
    /// The timer is paused while the modal dialog is open, because ShowDialog blocks until the
    /// dialog closes; the dialog gets the current band, router, connection and channel counts.
    /// </summary>
    public void ShowSettingsDialog()
    {
      this.refreshTimer?.Stop();
      new WifiChannelDialog()
      {
        Band = this.selectedBand,
        RouterInfo = this.RouterInfo,
        Connection = this.CurrentConnection,
        ChannelCounts = this.ChannelCounts
      }.ShowDialog();
      this.refreshTimer?.Start();
    }
  }
}
