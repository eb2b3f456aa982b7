using System;
using System.Globalization;

namespace App.Controls
{
    /// <summary>
    /// Translates the program's texts for the current culture.
    /// </summary>
    public static class CultureUtil
    {
        public static CultureInfo CurrentCulture => CultureHolder.CurrentCulture ?? CultureInfo.CurrentUICulture;

        public static string G(string text)
        {
            throw new NotImplementedException();
        }

        public static string GetString(string key)
        {
            throw new NotImplementedException();
        }

        public static string Translate(string key)
        {
            return GetString(key);
        }

        public static string R(string format, params object[] args)
        {
            return string.Format(CurrentCulture, G(format), args);
        }
    }
}
