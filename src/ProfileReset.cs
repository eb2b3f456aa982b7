using System;
using GTB.Hermes.Qos;

namespace App.Controls
{
    public static class ProfileReset
    {
        public static void bju()
        {
            throw new NotImplementedException();
        }

        public static void bju(GQosExe exe, GQosGroupType group)
        {
            ExeGroupStore.Default.Set(exe.FilePath, group);
        }
    }
}
