using System.Windows.Media;
using C1.WPF.C1Chart;

namespace App.Controls
{
    /// <summary>
    /// A small status chart of the overview page, with an optional second series.
    /// </summary>
    public class ChartControl
    {
        private readonly DataSeries series = new DataSeries
        {
            ConnectionStroke = new SolidColorBrush(Color.FromRgb(243, 117, 53)),
            ConnectionStrokeThickness = 1
        };

        private DataSeries series2;

        public ChartControl()
        {
            NormalChart.Data.Children.Add(series);
        }

        public C1Chart NormalChart { get; } = new C1Chart();

        public DoubleCollection Values
        {
            get => series.Values;
            set => series.Values = value;
        }

        public DoubleCollection Values2
        {
            get => series2?.Values;
            set => series2.Values = value;
        }

        public void CreateDs2()
        {
            series2 = new DataSeries
            {
                ConnectionStroke = new SolidColorBrush(Color.FromRgb(93, 165, 218)),
                ConnectionStrokeThickness = 1
            };
            NormalChart.Data.Children.Add(series2);
        }

        /// <summary>
        /// Sets the chart up for the page: newest sample (index 0) at the right edge.
        /// </summary>
        public void Page_Loaded()
        {
            NormalChart.BeginUpdate();
            NormalChart.Background = Brushes.Transparent;
            NormalChart.ChartType = ChartType.Line;
            NormalChart.View.AxisX.Reversed = true;
            NormalChart.View.AxisY.Min = 0;
            NormalChart.View.AxisY.AutoMin = false;
            NormalChart.EndUpdate();
        }
    }

    /// <summary>
    /// One chart of the overview page; its Tag is the SystemStatusType it shows.
    /// </summary>
    public class ChartPanelItem : System.Windows.Controls.ContentControl
    {
        public ChartPanelItem()
        {
            Content = GChart.NormalChart;
        }

        public ChartControl GChart { get; } = new ChartControl();
    }
}
