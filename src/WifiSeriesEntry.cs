using System;
using C1.WPF.C1Chart;

namespace App.Controls
{
    /// <summary>
    /// The chart series of one access point.
    /// </summary>
    public class WifiSeriesEntry
    {
        public static int ColorIndex { get; set; }

        public static void ResetColors()
        {
            throw new NotImplementedException();
        }

        public WifiSeriesEntry(int channel, int signal, string label, string bssid)
        {
        }

        public DataSeries Series { get; } = new DataSeries();

        public void Update(int channel, int signal, string label)
        {
            throw new NotImplementedException();
        }
    }
}
