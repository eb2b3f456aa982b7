using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace App.Controls
{
    public static class CultureCodes
    {
        /// <summary>
        /// The source language, then each culture whose string table ships.
        /// </summary>
        public static IEnumerable<CultureInfo> Shipped => CultureUtil.Tables.Keys.Prepend(CultureUtil.SourceCulture).Select(CultureInfo.GetCultureInfo);

        /// <summary>
        /// The shipped culture of the item's language; English for any other language, null for no culture.
        /// </summary>
        public static CultureInfo ShippedCulture(object item)
        {
            if (item is not CultureInfo culture) return null;
            return Shipped.FirstOrDefault(c => c.TwoLetterISOLanguageName == culture.TwoLetterISOLanguageName) ?? CultureInfo.GetCultureInfo("en");
        }
    }
}
