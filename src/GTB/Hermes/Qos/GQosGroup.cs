namespace GTB.Hermes.Qos
{
    /// <summary>
    /// A QoS group of the engine (QosGroupView.group).
    /// </summary>
    public class GQosGroup
    {
    }
}
