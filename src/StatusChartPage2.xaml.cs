/*
 * Draws a page of line charts of system statuses, one chart per C1Chart found among the Grid
 * children of ChartsPanel, and refills them from the database for a chosen time range. The
 * constructor styles each chart and creates a DataSeries for its status, plus one for a paired
 * status where GetPairedStatus gives one. It then appends a pointer overlay series as each chart's
 * last Data child. seriesByStatus and charts are the shared maps that later methods read.
 * Page_Loaded starts monitoring, picks the newest session and starts a timer whose Update reloads
 * the time options and redraws through Time_combobox_SelectionChanged. The mouse handlers use the
 * overlays to mark the same sample index on all charts at once.
 */
using C1.WPF.C1Chart;
using BririNor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Microsoft.Win32;
using GTBStudio.Lib;

namespace App.Controls
{
    /// <summary>
    /// StatusChartPage2.xaml 的互動邏輯
    /// </summary>
    public partial class StatusChartPage2 : Page
    {
        /// <summary>
        /// Pairs a chart with its overlay series. The overlay is added after the status series, so
        /// loops elsewhere that stop at Data.Children.Count - 2 skip it.
        /// </summary>
        private class ChartEntry
        {
            public C1Chart Chart;

            /// <summary>
            /// Overlay series bound to the X and Y of its Point items. ShowPointLabels fills it with
            /// Point objects while the pointer is over a chart, and MouseLeave empties it.
            /// </summary>
            public XYDataSeries Series = new XYDataSeries
            {
                ChartType = ChartType.LineAreaStepSymbol,
                XValueBinding = new Binding("X"),
                ValueBinding = new Binding("Y"),
                ConnectionStroke = Brushes.Red,
                ConnectionStrokeThickness = 1.5,
                ItemsSource = null
            };
        }

        /// <summary>
        /// Only created in Page_Loaded after a session row is found, so it can still be null when
        /// Page_Unloaded runs.
        /// </summary>
        private DispatcherTimer refreshTimer;

        /// <summary>
        /// Keyed by the status read from each chart's Tag, so Add throws if two charts carry the
        /// same status.
        /// </summary>
        private Dictionary<SystemStatusType, ChartEntry> charts = new Dictionary<SystemStatusType, ChartEntry>();

        /// <summary>
        /// Holds the series for every status, paired ones included. Update assigns values by these
        /// keys, and the constructor's Add throws on a repeated key.
        /// </summary>
        private Dictionary<SystemStatusType, DataSeries> seriesByStatus = new Dictionary<SystemStatusType, DataSeries>();

        private SolidColorBrush primaryBrush;

        private LinearGradientBrush primaryGradient;

        private SolidColorBrush secondaryBrush;

        private LinearGradientBrush secondaryGradient;

        /// <summary>
        /// Set from the newest SESSIONTIME row in Page_Loaded, and every later query filters on it.
        /// </summary>
        private long sessionId;

        /// <summary>
        /// NormalizeStatus looks up the whole status name, minus a trailing _TEMPERATURE, in these
        /// keys, so only a name that reduces exactly to AVERAGE, MAXIMUM or MINIMUM gets an alias.
        /// </summary>
        private Dictionary<string, string> statAliases = new Dictionary<string, string>
        {
            { "AVERAGE", "AVG" },
            { "MAXIMUM", "MAX" },
            { "MINIMUM", "MIN" }
        };

        /// <summary>
        /// The last time option applied. It lets a repeated selection be skipped and restores the
        /// combo box when its value turns null.
        /// </summary>
        private string selectedTime;


        /// <summary>
        /// Holds the Grid that contains the GPU_CLOCK chart, and stays null if no chart's Tag gives
        /// that status.
        /// </summary>
        private Grid gpuGrid;

        private Grid GpuGrid
        {
            get
            {
                return gpuGrid;
            }
            set
            {
                gpuGrid = value;
            }
        }

        public StatusChartPage2()
        {
            InitializeComponent();
            // Each gradient is built from its brush's colour, so the area under a line fades from
            // the line colour to transparent.
            primaryBrush = new SolidColorBrush(Color.FromRgb(243, 117, 53));
            primaryGradient = CreateGradient(primaryBrush.Color);
            secondaryBrush = new SolidColorBrush(Color.FromRgb(93, 165, 218));
            secondaryGradient = CreateGradient(secondaryBrush.Color);
            DataTemplate resource = (DataTemplate)Resources["DataTemplate"];
            // Only Grid children are scanned. First throws if a Grid holds no AccessibleControl,
            // while a control whose Content is not a C1Chart is skipped.
            foreach (Grid item in ChartsPanel.Children.OfType<Grid>())
            {
                C1Chart chart = item.Children.OfType<AccessibleControl>().First().Content as C1Chart;
                if (chart == null)
                {
                    continue;
                }
                // BeginUpdate and EndUpdate batch the styling below so the chart lays out once.
                chart.BeginUpdate();
                chart.Reset(false);
                ((Control)chart).Background = Brushes.Transparent;
                chart.ChartType = ChartType.LineAreaStepSymbol;
                // These X limits are provisional; Update later sets Min to 0 and Max to the sample
                // span on every redraw.
                chart.View.AxisX.Min = 0.0;
                chart.View.AxisX.Max = 0.0;
                chart.View.AxisX.AutoMin = true;
                chart.View.AxisX.AutoMax = true;
                // A transparent foreground hides the X axis labels while its grid lines stay
                // visible.
                chart.View.AxisX.Foreground = Brushes.Transparent;
                chart.View.AxisY.Min = 0.0;
                chart.View.AxisY.Max = 100.0;
                chart.View.AxisY.AutoMin = true;
                chart.View.AxisX.MajorGridStroke = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                chart.View.AxisY.MajorGridStroke = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                chart.View.Margin = new Thickness(0.0, 4.0, 8.0, 0.0);
                // The Tag text picks the Y title. Because the MEMORY test comes first, a Tag
                // containing both MEMORY and MB takes the MEMORY branch.
                if (chart.Tag.ToString().Contains("MEMORY"))
                {
                    chart.View.AxisY.Title = "PERCENT";
                    chart.View.AxisY.AutoMax = true;
                }
                else if (chart.Tag.ToString().Contains("MB"))
                {
                    chart.View.AxisY.Title = "MEMORY";
                    chart.View.AxisY.AutoMax = true;
                }
                else if (chart.Tag.ToString().Contains("MIX"))
                {
                    chart.View.AxisY.Title = string.Format("{0}{1}{2}{1}", CultureUtil.G("FAN"), "/", CultureUtil.G("PERCENT"));
                    chart.View.AxisY.AutoMax = true;
                }
                else
                {
                    chart.View.AxisY.Title = string.Concat(CultureUtil.G("PERCENT"), "/");
                    chart.View.AxisY.AutoMax = true;
                }
                chart.EndUpdate();
                ChartEntry entry = new ChartEntry();
                entry.Chart = chart;
                SystemStatusType? pairedStatus = null;
                SystemStatusType status = chart.Tag.GetStatus();
                // The chart's own status series is added first, so it is Data child 0, and a
                // paired series, if any, becomes child 1.
                seriesByStatus.Add(status, CreateSeries(status));
                chart.Data.Children.Add(seriesByStatus[status]);
                // The assignment inside the test stores the partner, and a partner is only added
                // when GetPairedStatus returns a value.
                if ((pairedStatus = GetPairedStatus(status)).HasValue)
                {
                    seriesByStatus.Add(pairedStatus.Value, CreateSeries(pairedStatus.Value));
                    chart.Data.Children.Add(seriesByStatus[pairedStatus.Value]);
                }
                if (status == SystemStatusType.GPU_CLOCK)
                {
                    GpuGrid = item;
                }
                charts.Add(status, entry);
            }
            // Runs after every chart is set up, so each overlay is appended after all status
            // series and stays the last Data child.
            foreach (SystemStatusType key in charts.Keys)
            {
                charts[key].Series.PointLabelTemplate = resource;
                charts[key].Series.Label = key.ToString();
                charts[key].Chart.Data.Children.Add(charts[key].Series);
                ChartEntry entry = charts[key];
                entry.Chart.MouseMove += Chart_MouseMove;
                ((UIElement)entry.Chart.Content).MouseEnter += Chart_MouseEnter;
                ((UIElement)entry.Chart.Content).MouseLeave += Chart_MouseLeave;
            }
            // The combo box is bound to dictionary entries: it shows each Key and reports each
            // Value as SelectedValue.
            TimeComboBox.DisplayMemberPath = "Key";
            TimeComboBox.SelectedValuePath = "Value";
        }

        /// <summary>
        /// Returns the second status drawn on the same chart as the given one, or null when it has none.
        /// </summary>
        private SystemStatusType? GetPairedStatus(SystemStatusType status)
        {
            SystemStatusType? result = null;
            // Only these three statuses have a partner. CreateSeries also uses this table to
            // decide which series gets the secondary colours.
            switch (status)
            {
                case SystemStatusType.EXTERNAL_BATTERY_POWER:
                    result = SystemStatusType.INSTALLED_BATTERY_POWER;
                    break;
                case SystemStatusType.BATTERY_CHARGING_USE:
                    result = SystemStatusType.BATTERY_CHARGING_OUTPUT;
                    break;
                case SystemStatusType.EXTERNAL_POWER_USE:
                    result = SystemStatusType.PROCESSOR_PACKAGE_POWER_MEASURED;
                    break;
            }
            return result;
        }

        /// <summary>
        /// The second status of a pair is drawn in the secondary colour, every other one in the
        /// primary; the label is the status's alias name.
        /// </summary>
        private DataSeries CreateSeries(SystemStatusType status)
        {
            // Scans every enum member for one whose partner is this status. For example,
            // INSTALLED_BATTERY_POWER is the partner of EXTERNAL_BATTERY_POWER, so it is drawn
            // with the secondary brushes.
            bool second = Enum.GetValues<SystemStatusType>().Any(s => GetPairedStatus(s) == status);
            return new DataSeries
            {
                Label = NormalizeStatus(status).ToString(),
                Values = new DoubleCollection(),
                ConnectionStroke = second ? secondaryBrush : primaryBrush,
                ConnectionFill = second ? secondaryGradient : primaryGradient,
                ConnectionStrokeThickness = 1
            };
        }

        /// <summary>
        /// Gives the status whose name labels a series. Trace: for MAXIMUM_TEMPERATURE, the name
        /// without the suffix is MAXIMUM, the alias is MAX, and TryParse is given
        /// MAXIMUM_TEMPERATURE_MAX, with its result overwriting status.
        /// </summary>
        private SystemStatusType NormalizeStatus(SystemStatusType status)
        {
            string name = status.ToString();
            string withoutTemperature = Regex.Replace(name, "\\_TEMPERATURE$", "");
            string withoutUse = Regex.Replace(name, "\\_USE$", "");
            if (statAliases.TryGetValue(withoutTemperature, out var alias))
            {
                Enum.TryParse<SystemStatusType>(withoutUse + "_" + alias, out status);
                return status;
            }
            return status;
        }

        /// <summary>
        /// Color is a struct, so changing color.A only alters this local copy. The result runs from
        /// opaque at the top to fully transparent at the bottom.
        /// </summary>
        private static LinearGradientBrush CreateGradient(Color color)
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush
            {
                StartPoint = new Point(0.0, 0.0),
                EndPoint = new Point(0.0, 1.0)
            };
            color.A = byte.MaxValue;
            linearGradientBrush.GradientStops.Add(new GradientStop(color, 0.0));
            color.A = 0;
            linearGradientBrush.GradientStops.Add(new GradientStop(color, 1.0));
            return linearGradientBrush;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Clearing the BrowseBack gestures keeps keys such as Backspace from navigating away
            // from this page.
            NavigationCommands.BrowseBack.InputGestures.Clear();
            // Recording starts first, so the newest SESSIONTIME row picks the running session.
            GHelper<MonitorData>.Instance.StartMonitoring();
            // Rows come newest first by ROWID. With no rows the method returns before setting
            // sessionId or starting the timer, so the charts stay empty.
            List<Dictionary<string, dynamic>> list = JWTDatabase.Default.Select("SESSIONTIME", null, "*", "ROWID DESC");
            if (list.Count <= 0)
            {
                return;
            }
            sessionId = (long)list[0]["SESSION"];
            LoadTimeOptions();
            // Setting SelectedIndex raises the combo box's SelectionChanged event. When an item is
            // already selected, Update is called directly to draw at once.
            if (TimeComboBox.SelectedIndex < 0)
            {
                TimeComboBox.SelectedIndex = 0;
            }
            else
            {
                Update(null, EventArgs.Empty);
            }
            refreshTimer = new DispatcherTimer();
            refreshTimer.Tick += Update;
            // Uses 1250 ms, the same value that Update gives the recorder's CommitInterval, so
            // each tick can find newly committed rows.
            refreshTimer.Interval = new TimeSpan(0, 0, 0, 0, 1250);
            refreshTimer.Start();
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // The null-conditional covers a Page_Loaded that returned early without creating the
            // timer.
            refreshTimer?.Stop();
            refreshTimer = null;
            GHelper<MonitorData>.Instance.StopMonitoring();
        }

        private void LoadTimeOptions()
        {
            // The session id is interpolated into the filter as a quoted literal, and only the
            // NAME column is read.
            List<Dictionary<string, dynamic>> list = JWTDatabase.Default.Select("SESSIONTIME", $"SESSION = '{sessionId}'", "NAME", null);
            Dictionary<string, string> dictionary = new Dictionary<string, string>
            {
                { "LAST", "LAST" }
            };
            // Names are sorted with string.CompareTo before being added after the fixed LAST
            // entry.
            list.Sort((Dictionary<string, object> x, Dictionary<string, object> y) => ((string)x["NAME"]).CompareTo((string)y["NAME"]));
            foreach (Dictionary<string, dynamic> item in list)
            {
                // The indexer is used instead of Add, so a repeated NAME, or one equal to LAST,
                // overwrites the entry rather than throwing.
                dictionary[item["NAME"]] = item["NAME"];
            }
            // A new ItemsSource is assigned on every tick. If this clears the selection,
            // Time_combobox_SelectionChanged puts selectedTime back.
            TimeComboBox.ItemsSource = dictionary;
        }

        /// <summary>
        /// Serves as the timer's Tick handler and is also called directly with a null sender. It
        /// passes null event args below, which bypasses the same-selection check and forces a full
        /// redraw.
        /// </summary>
        private void Update(object sender, EventArgs e)
        {
            if (AppPaths.IsMonitoringEnabled)
            {
                GHelper<MonitorData>.Instance.CommitInterval = 1250u;
            }
            else
            {
                GHelper<MonitorData>.Instance.StopMonitoring();
            }
            LoadTimeOptions();
            Time_combobox_SelectionChanged(TimeComboBox, null);
        }

        private void Time_combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // A real event that repeats the last value does nothing, while a null e (from Update)
            // always redraws.
            if (comboBox == null || (e != null && selectedTime == (string)comboBox.SelectedValue))
            {
                return;
            }
            if (comboBox.SelectedValue == null)
            {
                comboBox.SelectedValue = selectedTime;
                return;
            }
            selectedTime = (string)comboBox.SelectedValue;
            if (!GHelper<MonitorService>.Instance.Hardware.HasExternalGpu)
            {
                // Hides the GPU chart's grid whenever the hardware reports no external GPU.
                GpuGrid.Visibility = Visibility.Collapsed;
            }
            string text = (string)comboBox.SelectedValue;
            // Quotes in the name are doubled to fit the SQL literal, and the newest row with that
            // NAME gives the range.
            Dictionary<string, dynamic> range = JWTDatabase.Default.First("SESSIONTIME", $"SESSION = '{sessionId}' AND NAME = '{text.Replace("'", "''")}'", "*", "ROWID DESC");
            // The session's first row supplies the sampling interval and base index. The LAST
            // option uses it as the range as well.
            Dictionary<string, dynamic> first = JWTDatabase.Default.First("SESSIONTIME", $"SESSION = '{sessionId}'", "*", null);
            if (text == "LAST")
            {
                range = first;
            }
            if (range == null || first == null)
            {
                return;
            }
            Overview.BeginUnixTime = (long)range["STARTTIME"];
            SummaryText.Text = GTime.UnixTimeToDate((long)range["STARTTIME"]).ToString("yyyy MM dd HH:mm:ss") + " ~ " + GTime.UnixTimeToDate((long)range["TIME"]).ToString("yyyy MM dd HH:mm:ss");
            Overview.Interval = (long)first["ENDTIME"];
            long secondsPerSample = (long)first["ENDTIME"];
            // Converts times into sample indexes, with ENDTIME used as the seconds per sample.
            // Example: UNIXTIMESTAMP 1000, first STARTTIME 500, ENDTIME 5, range STARTTIME 600 and
            // TIME 650 give firstIndex 1000 + 100/5 = 1020 and lastIndex 1000 + 150/5 - 1 = 1029.
            long firstIndex = (long)(first["UNIXTIMESTAMP"] + (range["STARTTIME"] - first["STARTTIME"]) / secondsPerSample);
            long lastIndex = (long)(first["UNIXTIMESTAMP"] + (range["TIME"] - first["STARTTIME"]) / secondsPerSample - 1);
            string sql = $"SESSION = '{sessionId}' AND TIME >= '{firstIndex}' AND TIME <= '{lastIndex}'";
            // Rows are read from the LAST table by index range in ascending TIME order, so each
            // status's values are collected in time order.
            List<Dictionary<string, dynamic>> list = JWTDatabase.Default.Select("LAST", sql, "*", "TIME ASC");
            long span = lastIndex - firstIndex;
            // With the example above, span is 9, so Count is 10 and the X axis runs 0 to 9. A zero
            // or negative span is replaced by int.MaxValue instead.
            span = span <= 0 ? int.MaxValue : span;
            Overview.Count = span + 1;
            foreach (ChartEntry entry in charts.Values)
            {
                entry.Chart.View.AxisX.Min = 0.0;
                entry.Chart.View.AxisX.Max = span;
            }
            Dictionary<SystemStatusType, DoubleCollection> valuesByStatus = new Dictionary<SystemStatusType, DoubleCollection>();
            foreach (Dictionary<string, dynamic> item in list)
            {
                // SEQ holds the status number, and rows for statuses without a series are skipped.
                SystemStatusType status = (SystemStatusType)item["SEQ"];
                if (!seriesByStatus.ContainsKey(status))
                {
                    continue;
                }
                if (!valuesByStatus.TryGetValue(status, out var values))
                {
                    values = new DoubleCollection();
                    valuesByStatus.Add(status, values);
                }
                double sample = (double)item["VALUE"];
                if (status.ToString().Contains("MEMORY"))
                {
                    // MEMORY values are shifted left by 10 bits, multiplying them by 1024, before
                    // ToMega converts them. Because this test comes before the MB test, a name
                    // containing both is treated as MEMORY.
                    sample = ObjectSerializer.ToMega((ulong)item["VALUE"] << 10, 20);
                }
                else if (status.ToString().Contains("MB"))
                {
                    sample = Convert.ToDouble(item["VALUE"]);
                }
                values.Add(sample);
            }
            // Every series gets its values replaced, and a status with no rows in the range gets
            // an empty collection so earlier data does not linger.
            foreach (SystemStatusType key in seriesByStatus.Keys)
            {
                if (!valuesByStatus.ContainsKey(key))
                {
                    seriesByStatus[key].Values = new DoubleCollection();
                }
                else
                {
                    seriesByStatus[key].Values = valuesByStatus[key];
                }
            }
        }

        /// <summary>
        /// Measures each status series, skipping the last child (the overlay), for the data index
        /// nearest the pointer. The smallest distance wins and defaults to index 0 if none is below
        /// the starting value.
        /// </summary>
        private void Chart_MouseMove(object sender, MouseEventArgs e)
        {
            double nearestDistance = 99999.0;
            int nearestIndex = 0;
            C1Chart chart = sender as C1Chart;
            if (chart == null)
            {
                return;
            }
            for (int i = 0; i <= chart.Data.Children.Count - 2; i += 1)
            {
                // ConnectionRatio measures distance along the connecting lines, not just to the
                // point markers.
                int index = chart.View.DataIndexFromPoint(e.GetPosition(chart), i, MeasureOption.ConnectionRatio, out var distance);
                if (distance < nearestDistance)
                {
                    nearestDistance = distance;
                    nearestIndex = index;
                }
            }
            ShowPointLabels(nearestIndex);
        }

        /// <summary>
        /// Builds each chart's overlay as a vertical column at X = index. Example: index 7, series
        /// values 42 and 13, and an axis max of 100 give the points (7,0), (7,42), (7,13) and
        /// (7,100).
        /// </summary>
        private void ShowPointLabels(int index)
        {
            // A negative index from DataIndexFromPoint means no data point was found, so the
            // overlays keep their last contents.
            if (index < 0)
            {
                return;
            }
            foreach (ChartEntry entry in charts.Values)
            {
                List<Point> list = new List<Point>();
                list.Add(new Point(index, 0.0));
                for (int i = 0; i <= entry.Chart.Data.Children.Count - 2; i += 1)
                {
                    DataSeries series = entry.Chart.Data.Children[i];
                    // A series too short for the index gives no point there.
                    if (series.Values != null && index < series.Values.Count)
                    {
                        list.Add(new Point(index, series.Values[index]));
                    }
                }
                // The top point uses the axis's actual current maximum, so the marker reaches the
                // top of the plot even when the axis scales itself.
                list.Add(new Point(index, entry.Chart.View.AxisY.ActualMax));
                entry.Series.ItemsSource = list;
            }
        }

        /// <summary>
        /// Entering any chart shows the overlays on all charts, so one pointer position marks the
        /// same sample everywhere.
        /// </summary>
        private void Chart_MouseEnter(object s, MouseEventArgs e)
        {
            foreach (ChartEntry current in charts.Values)
            {
                ((UIElement)current.Series).Visibility = Visibility.Visible;
            }
        }

        private void Chart_MouseLeave(object s, MouseEventArgs e)
        {
            foreach (ChartEntry current in charts.Values)
            {
                ((UIElement)current.Series).Visibility = Visibility.Collapsed;
                // The overlay is also emptied, so stale points are not drawn before
                // ShowPointLabels fills it again.
                current.Series.ItemsSource = new List<Point>();
            }
        }
    }
}
