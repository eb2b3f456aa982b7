namespace GTB.Hermes.Qos
{
    /// <summary>
    /// The QoS group a program is placed in; the numbers are the server's group numbers.
    /// </summary>
    public enum GQosGroupType
    {
        Default = 0,
        Group1 = 1,
        Group2 = 2,
        Group3 = 3,
        Group4 = 4,
        Group5 = 5,
        Group6 = 6,
        Group7 = 7,
    }
}
