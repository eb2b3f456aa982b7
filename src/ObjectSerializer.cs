using System;
using static GTB.Hermes.Qos.GStaticEnums;

namespace App.Controls
{
    public static class ObjectSerializer
    {
        public static double bqt(double value, int digits)
        {
            throw new NotImplementedException();
        }

        public static EnumQosLimitNumberType bqt(EnumQosPolicyType policyType, EnumQosPriorityType priorityType)
        {
            throw new NotImplementedException();
        }

        public static EnumQosPolicyType bqt(EnumQosLimitNumberType selectedType)
        {
            throw new NotImplementedException();
        }

        public static EnumQosPriorityType guc(EnumQosLimitNumberType selectedType)
        {
            throw new NotImplementedException();
        }

        public static string bqt(object source)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(source);
        }

        /// <summary>
        /// Bytes to megabytes (2^20), rounded to the given number of decimals (the pages pass up to 20).
        /// </summary>
        public static double ToMega(double value, int digits)
        {
            return (double)Math.Round((decimal)value / 1048576m, digits);
        }
    }
}
