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

        /// <summary>
        /// The group's icon of the given kind (MSG.icon, MSG.icon_select), Images/Qos/&lt;group&gt;_&lt;kind&gt;.png.
        /// </summary>
        public static ImageSource bkt(GQosGroupType group, string kind)
        {
            return new System.Windows.Media.Imaging.BitmapImage(new Uri($"pack://application:,,,/Images/Qos/{group}_{kind}.png"));
        }

        public static void bku(ProfileType profile)
        {
            throw new NotImplementedException();
        }

        public static void bku()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The group's level follows its policy in the running profile; a group without a policy has none.
        /// </summary>
        public static LevelType gti(GQosGroupType group)
        {
            foreach (QosGroupSetting setting in gtj(ConfigHolder.gpk.RunningProfile))
            {
                if (setting.GroupType != group)
                {
                    continue;
                }
                switch (setting.PolicyType)
                {
                    case GStaticEnums.EnumQosPolicyType.Priority:
                        return setting.PriorityType == GStaticEnums.EnumQosPriorityType.High ? LevelType.EXTREME : LevelType.HIGH;
                    case GStaticEnums.EnumQosPolicyType.Limit:
                        return LevelType.MEDIUM;
                    case GStaticEnums.EnumQosPolicyType.Block:
                        return LevelType.LOW;
                }
            }
            return LevelType.None;
        }
    }
}
