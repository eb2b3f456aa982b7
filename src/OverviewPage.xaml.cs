/*
 * Drives a page of live system charts. The constructor keys each ChartPanelItem by the
 * SystemStatusType in its Tag and sets its axis titles; Update then refreshes every chart once a
 * second from the shared MonitorService. Each chart keeps a DoubleCollection of samples, newest at
 * index 0, capped at 60, and the DISK_USAGE chart has a second one fed from DISK_WRITE. Loading
 * starts the service and timer, and unloading calls SetFront(0) and stops both.
 */
using BririNor;
using GTBStudio.Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace App.Controls
{
    public partial class SystemMonitorPage2 : Page
    {
        /// <summary>
        /// Holds a chart and its samples. secondaryValues is set only for DISK_USAGE, and Update
        /// reads it only for that type.
        /// </summary>
        private class ChartSeriesHolder
        {
            public ChartControl chart;
            public DoubleCollection primaryValues;
            public DoubleCollection secondaryValues;
        }

        DispatcherTimer timeSeriesLooper;
        const int count = 60;
        Dictionary<SystemStatusType, ChartSeriesHolder> GraphMap = new Dictionary<SystemStatusType, ChartSeriesHolder>();
        /// <summary>
        /// This is the GPU_USAGE panel; Update sets its opacity to 0.2 whenever the service reports
        /// no external GPU.
        /// </summary>
        readonly FrameworkElement GPUControl;
        public SystemMonitorPage2()
        {
            InitializeComponent();
            foreach(var c in chartsPanel.Children.OfType<ChartPanelItem>())
            {
                // Each panel's Tag must hold a SystemStatusType. The cast throws otherwise, and
                // GraphMap.Add throws if two panels share a type.
                var type = (SystemStatusType)c.Tag;
                if (type == SystemStatusType.CPU_USAGE)
                {
                    c.GChart.NormalChart.View.AxisY.Title = CultureUtil.GetString("USAGE") + "(%)";
                }
                else if (type == SystemStatusType.DISK_USAGE)
                {
                    c.GChart.NormalChart.View.AxisY.Title = "ACTIVE_TIME(%)";
                }
                else
                {
                    c.GChart.NormalChart.View.AxisY.Title = CultureUtil.GetString("SPEED") + "(%)";
                }
                c.GChart.NormalChart.View.AxisX.Title = "(%)" + CultureUtil.GetString("RUNNING_TIME");
                GraphMap.Add(type, new ChartSeriesHolder
                {
                    chart = c.GChart,
                    primaryValues = new DoubleCollection()
                });
                if (type == SystemStatusType.DISK_USAGE)
                {
                    GraphMap[type].secondaryValues = new DoubleCollection();
                    // The disk chart gets a second collection and data series, and its Y maximum
                    // is computed automatically.
                    c.GChart.NormalChart.View.AxisY.AutoMax = true;
                    c.GChart.CreateDs2();
                }
                else if (type == SystemStatusType.GPU_USAGE)
                {
                    GPUControl = c;
                }
            }
        }
        private void GraphInit()
        {
            foreach (var type in GraphMap.Values)
            {
                type.chart.Page_Loaded();
            }
            GHelper<MonitorService>.Instance.Start();
            timeSeriesLooper = new DispatcherTimer(DispatcherPriority.Normal);
            timeSeriesLooper.Interval = TimeSpan.FromMilliseconds(1000);
            timeSeriesLooper.Tick += Update;
            timeSeriesLooper.Start();
            // Called once here so the charts fill at once instead of after the first one-second
            // tick.
            Update(null, EventArgs.Empty);
        }

        private void GraphStop()
        {
            GHelper<MonitorService>.Instance.Stop();
            // The null check lets GraphStop run even when no timer exists.
            if (timeSeriesLooper != null)
            {
                timeSeriesLooper.Stop();
                timeSeriesLooper.Tick -= Update;
            }
            timeSeriesLooper = null;
        }
        private void Update(object sender, EventArgs e)
        {
            // While AppPaths.IsRunning is false, the tick only calls SetFront(0); nothing is
            // recorded, so the charts keep their last samples.
            if (!AppPaths.IsRunning)
            {
                GHelper<MonitorService>.Instance.Current.SetFront(0);
                return;
            }
            GHelper<MonitorService>.Instance.Current.SetFront(1);
            GPUControl.Opacity = GHelper<MonitorService>.Instance.Current.HasExternalGpu? 1 : 0.2;
            foreach (var type in GraphMap.Keys)
            {
                DoubleCollection Data = GraphMap[type].primaryValues;
                var value = GHelper<MonitorService>.Instance.GetValue(type);
                if (type == SystemStatusType.MEM_USAGE)
                {
                    value = ObjectSerializer.ToMega(value, 2);
                }
                // The 61st insert pushes the count past 60 and removes the entry then at the end,
                // which is the oldest. The same collection is reassigned to Values on each tick.
                Data.Insert(0, value);
                if (Data.Count > count)
                    Data.RemoveAt(Data.Count - 1);
                GraphMap[type].chart.Values = Data;
                if (type == SystemStatusType.DISK_USAGE)
                {
                    // The second series reads DISK_WRITE rather than DISK_USAGE, passes it through
                    // ToMega with 1, and is capped the same way.
                    Data = GraphMap[type].secondaryValues;
                    value = GHelper<MonitorService>.Instance.GetValue(SystemStatusType.DISK_WRITE);
                    value = ObjectSerializer.ToMega(value, 1);
                    Data.Insert(0, value);
                    if (Data.Count > count)
                        Data.RemoveAt(Data.Count - 1);
                    GraphMap[type].chart.Values2 = Data;
                }
            }
        }

        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // BrowseBack is a static command, so clearing its gestures removes its default keys
            // for the whole application.
            System.Windows.Input.NavigationCommands.BrowseBack.InputGestures.Clear();
            GraphInit();
        }

        void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            GHelper<MonitorService>.Instance.Current.SetFront(0);
            GraphStop();
        }

        private void Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var minItemWidth = 160.0;
            var totalWidth = chartScroller.ActualWidth;
            // Ceiling division by 160: width 500 gives (500+158)/160 = 4 columns of 125 each, so
            // items may end up narrower than 160; a width under 2 still gets 1 column.
            var itemPerLine = Math.Max(1, (int)((totalWidth + minItemWidth - 2) / minItemWidth));
            var itemWidth = totalWidth / itemPerLine;
            foreach (var item in chartsPanel.Children)
            {
                ((ChartPanelItem)item).Width = itemWidth;
            }
        }
    }
}
