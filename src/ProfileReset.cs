using System;
using GTB.Hermes.Qos;

namespace App.Controls
{
    public static class ProfileReset
    {
        /// <summary>
        /// Restores every profile's QoS group settings to their defaults.
        /// </summary>
        public static void ResetAll()
        {
            ConfigHolder.Current.QosGroups.Clear();
            ConfigHolder.Current.Save();
        }

        public static void SetGroup(GQosExe exe, GQosGroupType group)
        {
            ExeGroupStore.Default.Set(exe.FilePath, group);
        }
    }
}
