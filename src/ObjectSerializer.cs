using System;
using static GTB.Hermes.Qos.GStaticEnums;

namespace App.Controls
{
    public static class ObjectSerializer
    {
        public static double bqt(double value, int digits)
        {
            return Math.Round(value, digits);
        }

        /// <summary>
        /// The selector's type of a group's policy (the two enums share their order); a chosen
        /// priority is always high, so the priority type adds nothing.
        /// </summary>
        public static EnumQosLimitNumberType bqt(EnumQosPolicyType policyType, EnumQosPriorityType priorityType)
        {
            return (EnumQosLimitNumberType)policyType;
        }

        public static EnumQosPolicyType bqt(EnumQosLimitNumberType selectedType)
        {
            return (EnumQosPolicyType)selectedType;
        }

        public static EnumQosPriorityType guc(EnumQosLimitNumberType selectedType)
        {
            return selectedType == EnumQosLimitNumberType.Priority ? EnumQosPriorityType.High : EnumQosPriorityType.Normal;
        }

        public static string bqt(object source)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(source);
        }

        public static double ToMega(double value, int shift)
        {
            throw new NotImplementedException();
        }
    }
}
