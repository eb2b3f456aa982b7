using System;
using System.Windows;
using System.Windows.Media;
using C1.WPF.C1Chart;

namespace App.Controls
{
    /// <summary>
    /// A small status chart of the overview page, with an optional second series.
    /// </summary>
    public class ChartControl
    {
        public C1Chart NormalChart { get; } = new C1Chart();

        public DoubleCollection Values { get; set; }

        public DoubleCollection Values2 { get; set; }

        public void CreateDs2()
        {
            throw new NotImplementedException();
        }

        public void Page_Loaded()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// One chart of the overview page; its Tag is the SystemStatusType it shows.
    /// </summary>
    public class ChartPanelItem : System.Windows.Controls.ContentControl
    {
        public ChartControl GChart { get; } = new ChartControl();
    }
}
