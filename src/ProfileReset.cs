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
            throw new NotImplementedException();
        }
    }
}
