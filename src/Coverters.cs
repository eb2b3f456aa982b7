/*
 * One-way WPF converters that each take a C1Chart DataPoint and style its label or tooltip by
 * where the point sits in its series. Each one branches on whether PointIndex is 0. The visibility
 * and tooltip converters also test for the last index, reading the series' ItemsSource as a
 * List<Point>. The tooltip and alignment converters read shared values from Overview: its begin
 * time and interval turn the first point's X into a date, and its Count sets an X threshold. Every
 * ConvertBack returns null.
 */
using BririNor;
using C1.WPF.C1Chart;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace App.Controls
{
    /// <summary>
    /// Shows only the end points of a visible series. With a 60-point list, indexes 0 and 59 are
    /// Visible and 1 to 58 are Collapsed. In a one-point list, index 0 is both ends. A hidden
    /// series, or a source that is not a List&lt;Point&gt;, collapses every point.
    /// </summary>
    public class LastPointVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            DataPoint dataPoint = (DataPoint)value;
            var lst = dataPoint.Series.ItemsSource as List<Point>;
            if (lst == null || dataPoint.Series.Visibility != Visibility.Visible)
            {
                return Visibility.Collapsed;
            }
            var count = lst.Count;
            if (dataPoint.PointIndex == 0 || dataPoint.PointIndex == count - 1)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Builds tooltip text for the two end points only: the first gets a timestamp and the last
    /// gets readings chosen by the series label. Inner points and points without a data object get
    /// null.
    /// </summary>
    public class ChartTooltipConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            DataPoint dataPoint = (DataPoint)value;
            if (dataPoint == null || dataPoint.DataObject == null)
                return null;
            var lst = dataPoint.Series.ItemsSource as List<Point>;
            if (lst == null || dataPoint.PointIndex > 0 && dataPoint.PointIndex < lst.Count - 1)
                return null;
            var pt = (Point)dataPoint.DataObject;
            string str = "";
            if (dataPoint.PointIndex == 0)
            {
                // The first point's X counts intervals from Overview.BeginUnixTime. The cast to
                // long truncates, so X = 3.7 with Interval 5 gives BeginUnixTime + 15. That is
                // passed to UnixTimeToDate and formatted as year/month/day with a 24-hour time.
                var dt = GTBStudio.Lib.GTime.UnixTimeToDate(Overview.BeginUnixTime + (long)pt.X * Overview.Interval);
                str = dt.ToString("yyyy/MM/dd HH:mm:ss");
            }
            else
            {
                // Reaching here means PointIndex is non-zero and not an inner index, so the last
                // point's list holds at least two entries and lst[1] exists. The readings come
                // from lst[0] and lst[1], not from the hovered point. A label that does not parse
                // as a SystemStatusType, or a type without a case, leaves the text empty.
                SystemStatusType overview;
                if (Enum.TryParse(dataPoint.Series.Label, out overview))
                {
                    switch (overview)
                    {
                        case SystemStatusType.CPU_USAGE:
                            str += string.Format("{0} {1}%{2}", CultureUtil.GetString("CPU"), lst[0].Y, Environment.NewLine);
                            str += string.Format("{0} {1}GHz", CultureUtil.GetString("FREQ"), lst[1].Y);
                            break;
                        case SystemStatusType.GPU_USAGE:
                            str = string.Format("{0} {1}%{2}", CultureUtil.GetString("GPU"), lst[0].Y, Environment.NewLine);
                            break;
                        case SystemStatusType.MEM_USAGE:
                            // Memory in use is recorded in bytes.
                            str = string.Format("{0} {1}B{2}", CultureUtil.GetString("MEMORY"), lst[0].Y, Environment.NewLine);
                            break;
                        case SystemStatusType.NETWORK_UPLOAD:
                            // Network and disk rates are recorded in bytes per second.
                            str += string.Format("{0} {1}B/S{2}", CultureUtil.GetString("UPLOAD"), lst[0].Y, Environment.NewLine);
                            str += string.Format("{0} {1}B/S", CultureUtil.GetString("DOWNLOAD"), lst[1].Y);
                            break;
                        case SystemStatusType.DISK_READ:
                            str += string.Format("{0} {1}B/S{2}", CultureUtil.GetString("READ"), lst[0].Y, Environment.NewLine);
                            str += string.Format("{0} {1}B/S", CultureUtil.GetString("WRITE"), lst[1].Y);
                            break;
                        default:
                            break;
                    }
                }
            }
            return str;
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Tooltip text colour is white for the first point and grey (72,72,72) for the rest. One grey
    /// brush is made per converter instance and returned on every call.
    /// </summary>
    public class TooltipTextBrushConverter : IValueConverter
    {
        readonly SolidColorBrush greyBrush;
        private SolidColorBrush ColorText => greyBrush;
        public TooltipTextBrushConverter()
        {
            greyBrush = new SolidColorBrush(Color.FromRgb(72, 72, 72));
        }
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            DataPoint dataPoint = (DataPoint)value;
            if (dataPoint.PointIndex == 0)
            {
                return Brushes.White;
            }
            return ColorText;
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Returns 8 for the first point and 4 for every other point.
    /// </summary>
    public class PointIndexTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            DataPoint dataPoint = (DataPoint)value;
            if (dataPoint.PointIndex == 0)
            {
                return 8;
            }
            return 4;
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return null;
        }
    }
    /// <summary>
    /// Returns 0 for the first point or a point without data. Returns 2 when X exceeds
    /// (Overview.Count - 1) * 2.0, and 0 otherwise. With Count 61 the threshold is 120, so X 121
    /// gives 2 and X 120 gives 0.
    /// </summary>
    public class PointSideTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            DataPoint dataPoint = (DataPoint)value;
            if (dataPoint.PointIndex == 0 || dataPoint.DataObject == null)
            {
                return 0;
            }
            if (((Point)dataPoint.DataObject).X > (Overview.Count - 1) * 2.0)
            {
                return 2;
            }
            return 0;
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Uses the same threshold as PointSideTextConverter: Center for the first point or one without
    /// data, Left past the threshold, Stretch otherwise.
    /// </summary>
    public class TooltipHorizontalAlignmentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            DataPoint dataPoint = (DataPoint)value;
            if (dataPoint.PointIndex == 0 || dataPoint.DataObject == null)
            {
                return HorizontalAlignment.Center;
            }
            if (((Point)dataPoint.DataObject).X > (Overview.Count - 1) * 2.0)
            {
                return HorizontalAlignment.Left;
            }
            return HorizontalAlignment.Stretch;
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return null;
        }
    }
    /// <summary>
    /// Returns 0 for the first point and 18 for all others.
    /// </summary>
    public class FirstPointTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            DataPoint dataPoint = (DataPoint)value;
            if (dataPoint.PointIndex == 0)
            {
                return 0;
            }
            return 18;
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
