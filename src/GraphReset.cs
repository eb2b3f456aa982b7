using System;
using System.Collections.Generic;
using System.Windows.Media;
using BririNor;
using GTB.Hermes.Qos;

namespace App.Controls
{
    /// <summary>
    /// The stored QoS group settings per profile, and the groups' levels and icons.
    /// </summary>
    public static class GraphReset
    {
        public static IEnumerable<GQosGroupType> ActiveGroupTypes => throw new NotImplementedException();

        public static IEnumerable<QosGroupSetting> gtj(ProfileType profile)
        {
            throw new NotImplementedException();
        }

        public static bool gth(GQosGroupType group)
        {
            throw new NotImplementedException();
        }

        public static void bkt(QosGroupSetting setting)
        {
            throw new NotImplementedException();
        }

        public static void bkt(ProfileType profile)
        {
            throw new NotImplementedException();
        }

        public static ImageSource bkt(GQosGroupType group, string kind)
        {
            throw new NotImplementedException();
        }

        public static void bku(ProfileType profile)
        {
            throw new NotImplementedException();
        }

        public static void bku()
        {
            throw new NotImplementedException();
        }

        public static LevelType gti(GQosGroupType group)
        {
            throw new NotImplementedException();
        }
    }
}
