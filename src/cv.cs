using GTB.Hermes.Qos;

namespace App.Controls
{
    /// <summary>
    /// Re-applies a program's stored QoS group.
    /// </summary>
    public class cv
    {
        public void bix(GQosExe exe)
        {
            if (ExeGroupStore.Default.TryGet(exe.FilePath, out GQosGroupType group))
            {
                exe.GroupType = group;
            }
        }
    }
}
