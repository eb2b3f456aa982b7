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

        public static double ToMega(double value, int shift)
        {
            throw new NotImplementedException();
        }
    }
}
