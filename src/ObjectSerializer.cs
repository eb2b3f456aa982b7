using System;
using static GTB.Hermes.Qos.GStaticEnums;

namespace App.Controls
{
    public static class ObjectSerializer
    {
        public static double Round(double value, int digits)
        {
            return Math.Round(value, digits);
        }

        /// <summary>
        /// The selector's type of a group's policy (the two enums share their order); a chosen
        /// priority is always high, so the priority type adds nothing.
        /// </summary>
        public static EnumQosLimitNumberType ToSelectorType(EnumQosPolicyType policyType, EnumQosPriorityType priorityType)
        {
            return (EnumQosLimitNumberType)policyType;
        }

        public static EnumQosPolicyType ToPolicyType(EnumQosLimitNumberType selectedType)
        {
            return (EnumQosPolicyType)selectedType;
        }

        public static EnumQosPriorityType ToPriorityType(EnumQosLimitNumberType selectedType)
        {
            return selectedType == EnumQosLimitNumberType.Priority ? EnumQosPriorityType.High : EnumQosPriorityType.Normal;
        }

        public static string Serialize(object source)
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
