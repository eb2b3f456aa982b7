/*
 * Maps a chart point to a Visibility: one looked-up value when the point has a looked-up index and
 * its series label contains a table string, another looked-up value otherwise. ConvertBack always
 * returns null, so only the forward direction does anything.
 */
using C1.WPF.C1Chart;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace App.Controls
{
  public class SeriesVisibilityConverter : IValueConverter
  {
    public SeriesVisibilityConverter()
    {
    }

    public object Convert(
      object value,
      Type targetType,
      object parameter,
      CultureInfo culture)
    {
      DataPoint point = (DataPoint) value;
      return point.PointIndex == AutomationValueLookup.GetInt(23158) && point.Series.Label.Contains(StringTable.Get(43087)) ? (Visibility) AutomationValueLookup.GetInt(23162) : (Visibility) AutomationValueLookup.GetInt(23166);
    }

    public object ConvertBack(
      object value,
      Type targetType,
      object parameter,
      CultureInfo culture)
    {
      return null;
    }
  }
}
