namespace GTB.Hermes.Qos
{
    public static class GStaticEnums
    {
        /// <summary>
        /// What a QoS group does with its programs' traffic; in the order of EnumQosPolicyType.
        /// </summary>
        public enum EnumQosLimitNumberType
        {
            None,
            Priority,
            Value,
            Block,
        }

        public enum EnumQosPolicyType
        {
            None,
            Priority,
            Limit,
            Block,
        }

        public enum EnumQosPriorityType
        {
            Normal,
            High,
        }
    }
}
