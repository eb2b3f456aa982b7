namespace App.Controls
{
    /// <summary>
    /// The time line of the history charts: the first sample's time, the seconds between samples
    /// and the number of samples. StatusChartPage2 sets it; the chart converters read it.
    /// </summary>
    public static class Overview
    {
        public static long BeginUnixTime { get; set; }

        public static long Interval { get; set; }

        public static long Count { get; set; }
    }
}
