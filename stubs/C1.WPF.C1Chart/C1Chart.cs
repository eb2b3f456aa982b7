// Stand-in for the commercial ComponentOne WPF chart (assembly C1.WPF.C1Chart.4), which no registry serves.
// Written from the program's callers only: C1Chart draws each visible series as a polyline scaled to its
// axes (X is the value's index, or the X of each Point in ItemsSource) and shows PointLabelTemplate at each
// point of a series that has one. Setting an axis' Min/Max fixes that end; setting AutoMin/AutoMax true
// lets the data decide it again.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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
        private DoubleCollection values;
        private IEnumerable itemsSource;

        internal event EventHandler Changed;

        public DataSeries()
        {
            Values = new DoubleCollection();
        }

        public DoubleCollection Values
        {
            get { return values; }
            set
            {
                if (values != null && !values.IsFrozen) values.Changed -= OnChanged;
                values = value;
                if (values != null && !values.IsFrozen) values.Changed += OnChanged;
                OnChanged(this, EventArgs.Empty);
            }
        }

        public Brush ConnectionStroke { get; set; }
        public double ConnectionStrokeThickness { get; set; } = 1;
        public Brush ConnectionFill { get; set; }
        public DataTemplate PointLabelTemplate { get; set; }
        public string Label { get; set; }

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set { itemsSource = value; OnChanged(this, EventArgs.Empty); }
        }

        /// <summary>
        /// The series' points in data units with the item each comes from (null for plain values).
        /// </summary>
        internal List<(Point Point, object Item)> Points()
        {
            if (ItemsSource != null)
                return ItemsSource.OfType<Point>().Select(p => (p, (object)p)).ToList();
            return (Values ?? new DoubleCollection()).Select((v, i) => (new Point(i, v), (object)null)).ToList();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty) OnChanged(this, EventArgs.Empty);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class XYDataSeries : DataSeries
    {
        /// <summary>
        /// The chart type is stored but ignored by this stub, both here and on C1Chart: every
        /// visible series is drawn as a plain polyline, unlike ComponentOne, where the chart type
        /// decides how a series is drawn.
        /// </summary>
        public ChartType ChartType { get; set; }
        public Binding XValueBinding { get; set; }
        public Binding ValueBinding { get; set; }
    }

    /// <summary>
    /// The content of a point label: which point of which series it stands at.
    /// </summary>
    public class DataPoint
    {
        public int PointIndex { get; set; }
        public DataSeries Series { get; set; }
        public object DataObject { get; set; }
    }

    public class Axis
    {
        private double min;
        private double max;

        public double Min { get { return min; } set { min = value; AutoMin = false; } }
        public double Max { get { return max; } set { max = value; AutoMax = false; } }
        public bool Reversed { get; set; }
        public bool AutoMin { get; set; } = true;
        public bool AutoMax { get; set; } = true;
        /// <summary>
        /// The grid stroke, title and foreground are stored but nothing reads them: this stub draws
        /// no axis lines, ticks, gridlines or titles, which ComponentOne's chart does.
        /// </summary>
        public Brush MajorGridStroke { get; set; }
        public object Title { get; set; }
        public Brush Foreground { get; set; }
        public double ActualMin { get; private set; }
        public double ActualMax { get; private set; }

        internal void Fit(List<double> data)
        {
            ActualMin = AutoMin ? (data.Count > 0 ? data.Min() : 0) : Min;
            ActualMax = AutoMax ? (data.Count > 0 ? data.Max() : 1) : Max;
            if (ActualMax <= ActualMin) ActualMax = ActualMin + 1;
        }

        /// <summary>
        /// Where value lies from the axis' start (0) to its end (1).
        /// </summary>
        internal double Ratio(double value)
        {
            var ratio = (value - ActualMin) / (ActualMax - ActualMin);
            return Reversed ? 1 - ratio : ratio;
        }
    }

    public class ChartView
    {
        private readonly C1Chart chart;

        internal ChartView(C1Chart chart)
        {
            this.chart = chart;
        }

        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Thickness Margin { get; set; }

        /// <summary>
        /// The index of the series' point drawn nearest to point (in the chart's coordinates), and
        /// its distance in pixels; -1 when the series has no points.
        /// </summary>
        public int DataIndexFromPoint(Point point, int seriesIndex, MeasureOption option, out double distance)
        {
            distance = double.MaxValue;
            var index = -1;
            var points = chart.Data.Children[seriesIndex].Points();
            for (var i = 0; i < points.Count; i++)
            {
                var d = (chart.Surface.ToScreen(points[i].Point) - point).Length;
                if (d < distance)
                {
                    distance = d;
                    index = i;
                }
            }
            return index;
        }
    }

    public class ChartData
    {
        internal ChartData(C1Chart chart)
        {
            Children = new SeriesCollection(chart);
        }

        public Collection<DataSeries> Children { get; }

        private sealed class SeriesCollection : Collection<DataSeries>
        {
            private readonly C1Chart chart;

            public SeriesCollection(C1Chart chart)
            {
                this.chart = chart;
            }

            protected override void InsertItem(int index, DataSeries item)
            {
                base.InsertItem(index, item);
                item.Changed += chart.OnDataChanged;
                chart.OnDataChanged(this, EventArgs.Empty);
            }

            protected override void RemoveItem(int index)
            {
                this[index].Changed -= chart.OnDataChanged;
                base.RemoveItem(index);
                chart.OnDataChanged(this, EventArgs.Empty);
            }

            protected override void ClearItems()
            {
                foreach (var item in this) item.Changed -= chart.OnDataChanged;
                base.ClearItems();
                chart.OnDataChanged(this, EventArgs.Empty);
            }
        }
    }

    public class C1Chart : Control
    {
        private bool updating;

        public C1Chart()
        {
            View = new ChartView(this);
            Data = new ChartData(this);
            Surface = new ChartSurface(this);
            AddVisualChild(Surface);
        }

        public ChartView View { get; private set; }
        public ChartData Data { get; }
        public ChartType ChartType { get; set; }

        /// <summary>
        /// The drawing surface, which fills the chart.
        /// </summary>
        public object Content => Surface;

        internal ChartSurface Surface { get; }

        /// <summary>
        /// Changes until EndUpdate are drawn once, by EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            updating = true;
        }

        public void EndUpdate()
        {
            updating = false;
            Surface.Redraw();
        }

        /// <summary>
        /// Puts the axes and margin back to their defaults; clearData also removes every series.
        /// </summary>
        public void Reset(bool clearData)
        {
            View = new ChartView(this);
            if (clearData) Data.Children.Clear();
            OnDataChanged(this, EventArgs.Empty);
        }

        internal void OnDataChanged(object sender, EventArgs e)
        {
            if (!updating) Surface.Redraw();
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => Surface;

        protected override Size MeasureOverride(Size constraint)
        {
            Surface.Measure(constraint);
            return Surface.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Surface.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }
    }

    /// <summary>
    /// Draws the chart's lines and holds its point labels.
    /// </summary>
    internal sealed class ChartSurface : Panel
    {
        private readonly C1Chart chart;
        private bool labelsChanged;
        private Rect plot;
        private List<(DataSeries Series, List<(Point Point, object Item)> Points)> lines = new();

        public ChartSurface(C1Chart chart)
        {
            this.chart = chart;
        }

        internal void Redraw()
        {
            labelsChanged = true;
            InvalidateMeasure();
            InvalidateVisual();
        }

        internal Point ToScreen(Point point)
        {
            return new Point(plot.Left + chart.View.AxisX.Ratio(point.X) * plot.Width,
                plot.Bottom - chart.View.AxisY.Ratio(point.Y) * plot.Height);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (labelsChanged)
            {
                labelsChanged = false;
                Children.Clear();
                foreach (var series in chart.Data.Children.Where(s => s.PointLabelTemplate != null && s.Visibility == Visibility.Visible))
                {
                    var points = series.Points();
                    for (var i = 0; i < points.Count; i++)
                    {
                        Children.Add(new ContentPresenter
                        {
                            Content = new DataPoint { PointIndex = i, Series = series, DataObject = points[i].Item },
                            ContentTemplate = series.PointLabelTemplate,
                            Tag = points[i].Point
                        });
                    }
                }
            }
            foreach (UIElement child in Children) child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return new Size();
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var margin = chart.View.Margin;
            plot = new Rect(margin.Left, margin.Top,
                Math.Max(0, finalSize.Width - margin.Left - margin.Right),
                Math.Max(0, finalSize.Height - margin.Top - margin.Bottom));
            lines = chart.Data.Children.Where(s => s.Visibility == Visibility.Visible).Select(s => (s, s.Points())).ToList();
            chart.View.AxisX.Fit(lines.SelectMany(l => l.Points).Select(p => p.Point.X).ToList());
            chart.View.AxisY.Fit(lines.SelectMany(l => l.Points).Select(p => p.Point.Y).ToList());
            foreach (FrameworkElement child in Children)
            {
                var at = ToScreen((Point)child.Tag);
                child.Arrange(new Rect(new Point(at.X - child.DesiredSize.Width / 2, at.Y - child.DesiredSize.Height), child.DesiredSize));
            }
            return finalSize;
        }

        protected override void OnRender(DrawingContext dc)
        {
            dc.DrawRectangle(chart.Background ?? Brushes.Transparent, null, new Rect(RenderSize));
            dc.PushClip(new RectangleGeometry(plot));
            foreach (var line in lines.Where(l => l.Points.Count > 1))
            {
                var geometry = new StreamGeometry();
                using (var context = geometry.Open())
                {
                    context.BeginFigure(ToScreen(line.Points[0].Point), false, false);
                    context.PolyLineTo(line.Points.Skip(1).Select(p => ToScreen(p.Point)).ToList(), true, false);
                }
                dc.DrawGeometry(null, new Pen(line.Series.ConnectionStroke ?? Brushes.Gray, line.Series.ConnectionStrokeThickness), geometry);
            }
            dc.Pop();
        }
    }
}
