using System.Globalization;

namespace GTBStudio.Lib
{
    public static class GDouble
    {
        /// <summary>
        /// Parses a number written in the current or the invariant culture.
        /// </summary>
        public static bool TryParse(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
