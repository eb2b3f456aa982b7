using System;
using BririNor;

namespace App.Controls
{
    /// <summary>
    /// Reads the SystemStatusType a chart or toggle carries in its Tag.
    /// </summary>
    public static class amy
    {
        public static SystemStatusType gjy(object tag)
        {
            throw new NotImplementedException();
        }

        public static SystemStatusType GetStatus(this object tag) => gjy(tag);
    }

    public static class Converter
    {
        public static T strToIntEnum<T>(object tag) where T : struct, Enum
        {
            throw new NotImplementedException();
        }
    }
}
