/*
 * Shows per-status line charts for a chosen game session, each chart drawing an "exe" series and a
 * "sys" series. The constructor fills allStatusChart with one series pair per tagged chart.
 * Picking a game stores sqliteGUID and lists that game's sessions in TimeComboBox. Picking a
 * session reads the rows in its time window and refills every chart. The "sys" values are added in
 * row order. The "exe" values are padded with zeros so that they advance one value per time unit.
 * Time selection relies on sqliteGUID set by the earlier game selection.
 */
using C1.WPF.C1Chart;
using BririNor;
using GTBStudio.Lib;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Controls
{
    public partial class StatusChartPage : Page
    {
        /// <summary>
        /// Groups one chart with its two series so both can be cleared and refilled together.
        /// </summary>
        class SeriesPair
        {
            public C1Chart chart { get; set; }
            public DataSeries ExeSeries { get; set; }
            public DataSeries SysSeries { get; set; }
        }
        /// <summary>
        /// Keyed by the status type parsed from each chart's Tag, so two charts with the same Tag
        /// make Add in the constructor throw.
        /// </summary>
        private Dictionary<SystemStatusType, SeriesPair> allStatusChart = new Dictionary<SystemStatusType, SeriesPair>();

        private string sqliteGUID;
        private SolidColorBrush exeBrush;
        private LinearGradientBrush exeGradBrush;
        private SolidColorBrush sysBrush;
        private LinearGradientBrush sysGradBrush;
        public StatusChartPage()
        {
            InitializeComponent();
            //exe Brush color
            exeBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(75, 163, 224));
            //sys Brush color
            sysBrush= new SolidColorBrush(System.Windows.Media.Color.FromRgb(117, 81, 206));
            exeGradBrush = GetGradColor(exeBrush.Color);
            sysGradBrush = GetGradColor(sysBrush.Color);
            // Only C1Chart controls that are direct children of ChartGrid get a series pair;
            // BeginUpdate and EndUpdate wrap the property changes as one batch.
            foreach (var chart in ChartGrid.Children.OfType<C1Chart>()) {
                chart.BeginUpdate();
                chart.Reset(false);
                chart.Background = System.Windows.Media.Brushes.Transparent;
                chart.ChartType = ChartType.Line;
                chart.View.AxisX.Min = 0;
                chart.View.AxisX.Max = 860;
                chart.View.AxisX.AutoMin = true;
                chart.View.AxisX.AutoMax = true;
                chart.View.AxisY.Min = 0;
                chart.View.AxisY.Max = 100;
                chart.View.AxisY.AutoMin = true;
                chart.View.AxisX.MajorGridStroke = new SolidColorBrush(System.Windows.Media.Color.FromArgb(50,128,128,128));
                chart.View.AxisY.MajorGridStroke = new SolidColorBrush(System.Windows.Media.Color.FromArgb(50, 128, 128, 128));
                chart.View.Margin = new System.Windows.Thickness(-20, 0, 0, -15);
                // Tag must be non-null here; a Tag containing "MB" gives an MB axis title, any
                // other gives a percent title.
                if (chart.Tag.ToString().Contains("MB"))
                {
                    chart.View.AxisY.Title = "MB";
                    chart.View.AxisY.AutoMax = true;
                }
                else
                {
                    chart.View.AxisY.Title = "%";
                    chart.View.AxisY.AutoMax = true;
                }

                chart.EndUpdate();
                SeriesPair pair = new SeriesPair() { 
                    chart = chart,
                    ExeSeries = new DataSeries()
                    {
                        ConnectionStroke = exeBrush,
                        ConnectionStrokeThickness = 1,
                        ConnectionFill = exeGradBrush,
                    } ,
                    SysSeries = new DataSeries()
                    {
                        ConnectionStroke = sysBrush,
                        ConnectionStrokeThickness = 1,
                        ConnectionFill = sysGradBrush
                    }
                };
                // Each series gets its own empty DoubleCollection so
                // Time_combobox_SelectionChanged can Clear and Add to it directly.
                pair.ExeSeries.Values = new System.Windows.Media.DoubleCollection();
                pair.SysSeries.Values = new System.Windows.Media.DoubleCollection();
                pair.chart.Data.Children.Add(pair.ExeSeries);
                pair.chart.Data.Children.Add(pair.SysSeries);
                allStatusChart.Add(Converter.strToIntEnum<SystemStatusType>(chart.Tag), pair);
            }

        }
        /// <summary>
        /// 设置图表渐变填充
        /// </summary>
        /// <param name="color">颜色</param>
        /// <returns></returns>
        static LinearGradientBrush GetGradColor(System.Windows.Media.Color color)
        {
            // Vertical gradient from top (alpha 80) to bottom (alpha 20); Color is a struct, so
            // changing A alters only this local copy, not the caller's brush.
            var LGB = new LinearGradientBrush
            {
                StartPoint = new System.Windows.Point(0.5, 0),
                EndPoint = new System.Windows.Point(0.5, 1),
            };
            color.A = 80;
            LGB.GradientStops.Add(new GradientStop(color, 0));
            color.A = 20;
            LGB.GradientStops.Add(new GradientStop(color, 1));

            return LGB;
        }
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // BrowseBack is a static command, so clearing its gestures affects the whole
            // application, not only this page.
            NavigationCommands.BrowseBack.InputGestures.Clear();
            AppComboBox.Items.Clear();
            // Rebuilds the game list on every load; Clear above keeps reloads from duplicating
            // entries.
            foreach (var item in DB.Orm.Select("Select", null, "GameName", null))
            {
                AppComboBox.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = (string)item["GameName"] });
            }
            return;
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
        }
        private void App_combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(sender is not System.Windows.Controls.ComboBox comboBox) return;
            if(comboBox.SelectedItem is not System.Windows.Controls.ComboBoxItem cbi) return;
            // TimeComboBox shows EnumerableHolder.Items until the session query below succeeds;
            // Key and Value paths match the KeyValuePair entries of the dictionary assigned at the
            // end.
            TimeComboBox.ItemsSource = EnumerableHolder.Items;
            TimeComboBox.DisplayMemberPath = "Key";
            TimeComboBox.SelectedValuePath = "Value";

            // Single quotes in the game name are doubled before going into the filter; with no
            // matching row the method returns and sqliteGUID keeps its previous value.
            var obj = DB.Sqlite.First("Select", $"GameName = '{cbi.Content?.ToString().Replace("'", "''")}'", "OrderByDesc:Start", null);
            if (obj is null) return;
            // The row's Time value becomes sqliteGUID, used next as the GUID filter and later as
            // the first argument of the exe query.
            sqliteGUID = obj["Time"];
            
            var cbi_dict = new Dictionary<string, long>();
            foreach (var item in DB.Sqlite.Select(
                "Select",
                $"GUID = '{sqliteGUID}'",
                "OrderByDesc:Start",
                null))
            {
                var start = GTime.UnixTimeToDate((long)item["Start"]).ToString("HH:mm:ss");
                var end = " - ";
                var hours = GTime.UnixTimeToDate((long)item["End"]).ToString("HH:mm:ss");
                var line = $"{start}{end}{hours}";
                // Label is start and end clock times; Dictionary.Add throws if two rows give the
                // same label.
                cbi_dict.Add(line, (long)item["Time"]);
            }
            TimeComboBox.ItemsSource = cbi_dict;
        }

        private void Time_combobox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (sender is not System.Windows.Controls.ComboBox comboBox) return;
            if (comboBox.SelectedValue == null) return;
            // SelectedValue is the long stored as the dictionary value, so the unboxing cast needs
            // a boxed long.
            var LiveTime = (long)comboBox.SelectedValue;
            var ticks_seg = DB.Sqlite.First("Select", $"TimeTemp = {LiveTime}", "OrderByDesc:Start", null);
            long seconds_c = ticks_seg["TimeRange"];
            long seconds = ticks_seg["TimeStart"];
            // Last time in the window, e.g. TimeStart 1000 and TimeRange 60 give overTime 1059.
            long overTime = seconds + seconds_c - 1;
            var timeRange = $"Time >= {LiveTime} AND Time <= {overTime}";
            var objs = DB.Sqlite.Select("Select", timeRange, "OrderByDesc:Start", "OrderByAsc:Systime");
            // Both series are emptied before refilling, and AxisX.Max is set to the window length
            // minus one (59 in the example).
            foreach (var item in allStatusChart.Values)
            {
                item.ExeSeries.Values.Clear();
                item.SysSeries.Values.Clear();
                item.chart.View.AxisX.Max = seconds_c - 1;
            }
            foreach (var item in objs)
            {
                SystemStatusType type_e = (SystemStatusType)item["Type"];
                if (allStatusChart.TryGetValue(type_e, out var statusChart))
                {
                    double usageValue = item["Usage"];
                    // For status types whose name contains "MB", the raw usage is shifted left by
                    // two (times four) before ToMega converts it.
                    if (type_e.ToString().Contains("MB"))
                    {
                        usageValue = ObjectSerializer.ToMega((ulong)item["Usage"] << 2, 10);
                    }
                    statusChart.SysSeries.Values.Add(usageValue);
                }
            }
            // Reads the exe rows for the same window, with sqliteGUID as the first argument
            // instead of "Select".
            var objs2 = DB.Sqlite.Select(sqliteGUID, timeRange, "OrderByDesc:Start", "OrderByAsc:Systime");
            //添加缺失的操作
            if (objs2.Count > 0)
            {
                long firstTime = objs2[0]["Time"];
                // Leading padding: with seconds 1000 and firstTime 1003, every chart's exe series
                // gets zeros for 1000, 1001 and 1002.
                for(long i = seconds; i < firstTime; i++)
                {
                    foreach (var statusChart in allStatusChart.Values)
                    {
                        statusChart.ExeSeries.Values.Add(0);
                    }
                }
                seconds = firstTime;
            }
            foreach (var item in objs2)
            {
                // Only a later Time triggers padding, so several rows sharing one Time add no
                // zeros between them.
                if (item["Time"] > seconds)
                {
                    // Gap padding: moving from 1003 to 1006 adds zeros for 1004 and 1005 to every
                    // chart.
                    for (long i = seconds + 1; i < item["Time"]; i++)
                    {
                        foreach (var pair in allStatusChart.Values)
                        {
                            pair.ExeSeries.Values.Add(0);
                        }
                    }
                    seconds = item["Time"];
                }
                SystemStatusType type_e = (SystemStatusType)item["Type"];
                if (allStatusChart.TryGetValue(type_e, out var statusChart))
                {
                    double usageValue = item["Usage"];
                    if (type_e.ToString().Contains("MB"))
                    {
                        usageValue = ObjectSerializer.ToMega((ulong)item["Usage"] << 2, 10);
                    }
                    statusChart.ExeSeries.Values.Add(usageValue);
                }
            }
            // Trailing padding up to overTime inclusive: a last Time of 1057 with overTime 1059
            // adds zeros for 1058 and 1059.
            for (long i = seconds + 1; i <= overTime; i++)
            {
                foreach (var statusChart in allStatusChart.Values)
                {
                    statusChart.ExeSeries.Values.Add(0);
                }
            }
        }
    }
}
