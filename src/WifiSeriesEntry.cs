using System.Windows.Media;
using C1.WPF.C1Chart;

namespace App.Controls
{
    /// <summary>
    /// The chart series of one access point: its signal drawn over its channel and the two
    /// channels on either side, in the next colour of the palette.
    /// </summary>
    public class WifiSeriesEntry
    {
        private static readonly Brush[] palette =
        {
            Brushes.DodgerBlue, Brushes.OrangeRed, Brushes.SeaGreen, Brushes.Goldenrod, Brushes.MediumPurple,
            Brushes.DeepPink, Brushes.Teal, Brushes.SaddleBrown, Brushes.SlateGray, Brushes.OliveDrab,
        };

        public static int ColorIndex { get; set; }

        public static void ResetColors()
        {
            ColorIndex = 0;
        }

        public WifiSeriesEntry(int channel, int signal, string label, string bssid)
        {
            Series.ConnectionStroke = palette[ColorIndex++ % palette.Length];
            Series.Tag = bssid;
            Update(channel, signal, label);
        }

        public DataSeries Series { get; } = new DataSeries();

        /// <summary>
        /// Values are indexed by channel: zero up to channel - 2, then the signal over channel ± 1.
        /// </summary>
        public void Update(int channel, int signal, string label)
        {
            DoubleCollection values = new DoubleCollection();
            for (int x = 0; x <= channel + 2; x++)
                values.Add(x > channel - 2 && x < channel + 2 ? signal : 0);
            Series.Values = values;
            Series.Label = label;
        }
    }
}
