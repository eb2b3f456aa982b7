using GTB.Hermes.Qos;

namespace App.Controls
{
    /// <summary>
    /// Re-applies a program's stored QoS group.
    /// </summary>
    public class ExeGroupApplier
    {
        public void Apply(GQosExe exe)
        {
            if (ExeGroupStore.Default.TryGet(exe.FilePath, out GQosGroupType group))
            {
                exe.GroupType = group;
            }
        }
    }
}
