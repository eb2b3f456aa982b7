using System;
using BririNor;

namespace App.Controls
{
    /// <summary>
    /// Reads the SystemStatusType a chart or toggle carries in its Tag.
    /// </summary>
    public static class StatusTagParser
    {
        public static SystemStatusType Parse(object tag) => Converter.strToIntEnum<SystemStatusType>(tag);

        public static SystemStatusType GetStatus(this object tag) => Parse(tag);
    }

    public static class Converter
    {
        /// <summary>
        /// The tag may be the enum value itself, its name or its number (as text or boxed).
        /// </summary>
        public static T strToIntEnum<T>(object tag) where T : struct, Enum
        {
            return Enum.Parse<T>(tag.ToString(), true);
        }
    }
}
