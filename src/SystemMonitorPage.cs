/*
 * Live line chart of system status values. Each CloseLink toggle in toggleButtonPanel gets its own
 * DataSeries, keyed by its parsed Tag. A one-second timer samples MonitorService for every key,
 * even ones whose toggle is off, and toggles only add or remove their series from the chart.
 * Loading clears the series, takes one sample and starts the timer; unloading stops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using C1.WPF.C1Chart;
using BririNor;
using GTBStudio.Lib;

namespace App.Controls
{
	public partial class SystemMonitorPage
	{
    	private readonly DispatcherTimer Timer;	
        private readonly Dictionary<SystemStatusType, DataSeries> SystemStausTypeDS; 
        /// <summary>
        /// This is the number of samples kept per series. With one sample a second that is about a
        /// minute of history, and it also sets the X axis maximum.
        /// </summary>
        private const int COUNT=60;
        public SystemMonitorPage()
        {
            Timer = new DispatcherTimer();
            SystemStausTypeDS = new Dictionary<SystemStatusType, DataSeries>();
            this.InitializeComponent();
            this.statusChart.BeginUpdate();
            this.statusChart.Reset(true);
            this.statusChart.Background = Brushes.Transparent;
            this.statusChart.ChartType = ChartType.Line; 
            this.statusChart.View.AxisX.Min = 0;
            this.statusChart.View.AxisX.Max = COUNT;
            // The newest sample is inserted at index 0, so the reversed axis draws it at the
            // right-hand end.
            this.statusChart.View.AxisX.Reversed =true;
            this.statusChart.View.AxisX.AutoMin = false;
            this.statusChart.View.AxisX.AutoMax = false;
            this.statusChart.View.AxisY.Min = 0;
            this.statusChart.View.AxisY.Max = 100;
            this.statusChart.View.AxisY.AutoMax = false;
            // An alpha of 0 makes both sets of major grid lines invisible.
            this.statusChart.View.AxisX.MajorGridStroke= new SolidColorBrush(Color.FromArgb(0,255,255,255));
            this.statusChart.View.AxisY.MajorGridStroke= new SolidColorBrush(Color.FromArgb(0, 255, 255, 255));
            this.statusChart.View.AxisY.Title=PropertyRowFactory.Concat(CultureUtil.G("容量"), StringTable.Get(2643)); 
            this.statusChart.View.AxisX.Title=PropertyRowFactory.Concat(StringTable.Get(2643), CultureUtil.G("频率")); 
            this.statusChart.EndUpdate();
            foreach(var child in this.toggleButtonPanel.Children.OfType<CloseLink>())
            {
            	child.Checked+=this.GButton_Changed;
                child.Unchecked += this.GButton_Changed;

                var ds = new DataSeries
                {
                	Values = new DoubleCollection(),
                    ConnectionStroke = child.ButtonBorderBrush_Checked,
                	ConnectionStrokeThickness = 0.50d,
                };
                // Dictionary.Add throws if two toggles parse to the same status type. The entry is
                // added before IsChecked is set so that GButton_Changed can find the series.
                this.SystemStausTypeDS.Add(StatusTagParser.Parse(child.Tag), ds);
                child.IsChecked = true;
            }
            this.Timer.Interval = TimeSpan.FromMilliseconds(1000d);
            this.Timer.Tick += this.UpdateInfo;
        }

        #region 页面加载
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // This clears the gestures of the application-wide BrowseBack command, not just this
            // page's.
            System.Windows.Input.NavigationCommands.BrowseBack.InputGestures.Clear();
            foreach(var ds in this.SystemStausTypeDS.Values)
                ds.Values.Clear();
			// One immediate sample means the chart has a point before the first tick, one second
			// later.
			this.UpdateInfo(null, EventArgs.Empty);
        	Timer.Start();
        }
		#endregion

        #region 页面卸载
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Leaving the page sets the interval to 1200 ms, differing from the 1000 used while sampling.
            GHelper<MonitorService>.Instance.SetInterval(1200); 
            Timer.Stop(); 
        }
        #endregion

        #region 实时刷新信息栏
        private void UpdateInfo(object sender, EventArgs e) {
            // When IsSystemMonitorEnabled is false, the interval is set to 10000 ms and no sample is added on this tick.
            if (!AppPaths.IsSystemMonitorEnabled) {
                GHelper<MonitorService>.Instance.SetInterval(10000);
                return;
            }
            GHelper<MonitorService>.Instance.SetInterval(1000);
            foreach(var indicator in this.SystemStausTypeDS) {
                var values = indicator.Value;
                // Newest first. For example, the 61st sample makes Count 61 and the last (oldest)
                // value is removed, so Count stays at 60.
                values.Values.Insert(0, GHelper<MonitorService>.Instance.GetValue(indicator.Key));
                if(values.Values.Count > COUNT) { 
                    values.Values.RemoveAt(values.Values.Count - 1);
                }
            } 
		} 

        #region GButton_Changed
        /// <summary>
        /// The indexer throws KeyNotFoundException if the button's Tag parses to a type with no
        /// series.
        /// </summary>
        private void GButton_Changed(object sender, EventArgs e)
        {
            var button = sender as CloseLink; if(button == null) return;
            if(button.IsChecked)
                this.statusChart.Data.Children.Add(this.SystemStausTypeDS[StatusTagParser.Parse(button.Tag)]);
            else this.statusChart.Data.Children.Remove(this.SystemStausTypeDS[StatusTagParser.Parse(button.Tag)]);
        }
        #endregion
        #endregion
    }
}
