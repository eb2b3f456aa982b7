/*
 * Chooses the text for a chart point's label: the point's series label when the point's index
 * equals a looked-up index, and null for every other point. ConvertBack always returns null.
 */
using C1.WPF.C1Chart;
using System;
using System.Globalization;
using System.Windows.Data;
namespace App.Controls
{
  public class SeriesLabelConverter : IValueConverter
  {
    public SeriesLabelConverter()
    {
    }

    public object Convert(
      object value,
      Type targetType,
      object parameter,
      CultureInfo culture)
    {
      DataPoint point = (DataPoint) value;
      return point.PointIndex == AutomationValueLookup.GetInt(23154) ? point.Series.Label : null;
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
