// Stand-in for the commercial ComponentOne WPF chart (assembly C1.WPF.C1Chart.4), which no registry serves.
// Written from the program's callers only: C1Chart draws each series' Values as a polyline scaled to its axes.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
    public enum ChartType
    {
        Line,
        LineAreaStepSymbol,
    }

    public enum MeasureOption
    {
        ConnectionRatio,
    }

    public class DataSeries : FrameworkElement
    {
        public DoubleCollection Values { get; set; } = new DoubleCollection();
        public Brush ConnectionStroke { get; set; }
        public double ConnectionStrokeThickness { get; set; } = 1;
        public Brush ConnectionFill { get; set; }
        public DataTemplate PointLabelTemplate { get; set; }
        public string Label { get; set; }
        public System.Collections.IEnumerable ItemsSource { get; set; }
    }

    public class XYDataSeries : DataSeries
    {
        public ChartType ChartType { get; set; }
        public Binding XValueBinding { get; set; }
        public Binding ValueBinding { get; set; }
    }

    public class DataPoint
    {
        public int PointIndex { get; set; }
        public DataSeries Series { get; set; }
        public object DataObject { get; set; }
    }

    public class Axis
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public bool Reversed { get; set; }
        public bool AutoMin { get; set; } = true;
        public bool AutoMax { get; set; } = true;
        public Brush MajorGridStroke { get; set; }
        public object Title { get; set; }
        public Brush Foreground { get; set; }
        public double ActualMax { get; set; }
    }

    public class ChartView
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Thickness Margin { get; set; }

        public int DataIndexFromPoint(Point point, int seriesIndex, MeasureOption option, out double distance)
        {
            distance = double.MaxValue;
            return -1;
        }
    }

    public class ChartData
    {
        public Collection<DataSeries> Children { get; } = new Collection<DataSeries>();
    }

    public class C1Chart : Control
    {
        public ChartView View { get; } = new ChartView();
        public ChartData Data { get; } = new ChartData();
        public ChartType ChartType { get; set; }
        public object Content { get; set; }

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        public void Reset(bool clear)
        {
        }
    }
}
