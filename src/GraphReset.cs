using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using BririNor;
using GTB.Hermes.Qos;
using static GTB.Hermes.Qos.GStaticEnums;

namespace App.Controls
{
    /// <summary>
    /// The stored QoS group settings per profile, and the groups' levels and icons.
    /// </summary>
    public static class GraphReset
    {
        /// <summary>
        /// The groups whose policy the QoS profiles set (the three levels of QosProfilesControl).
        /// </summary>
        public static IEnumerable<GQosGroupType> ActiveGroupTypes => new[] { GQosGroupType.Group1, GQosGroupType.Group2, GQosGroupType.Group3 };

        /// <summary>
        /// The profile's setting of each active group: the stored one, else its default.
        /// </summary>
        public static IEnumerable<QosGroupSetting> GetSettings(ProfileType profile)
        {
            return ActiveGroupTypes.Select(group => ConfigHolder.Current.QosGroups.FirstOrDefault(s => s.ProfileType == profile && s.GroupType == group) ?? Default(profile, group)).ToList();
        }

        /// <summary>
        /// By default the group a profile puts first has high priority and the others no policy.
        /// </summary>
        private static QosGroupSetting Default(ProfileType profile, GQosGroupType group)
        {
            bool first = PolicyLookup.FirstGroup(profile) == group;
            return new QosGroupSetting
            {
                ProfileType = profile,
                GroupType = group,
                PolicyType = first ? EnumQosPolicyType.Priority : EnumQosPolicyType.None,
                PriorityType = first ? EnumQosPriorityType.High : EnumQosPriorityType.Normal,
            };
        }

        public static bool IsActive(GQosGroupType group)
        {
            return ActiveGroupTypes.Contains(group);
        }

        public static void SaveSetting(QosGroupSetting setting)
        {
            ConfigHolder.Current.QosGroups.RemoveAll(s => s.ProfileType == setting.ProfileType && s.GroupType == setting.GroupType);
            ConfigHolder.Current.QosGroups.Add(setting);
            ConfigHolder.Current.Save();
        }

        /// <summary>
        /// Restores the profile's defaults.
        /// </summary>
        public static void ResetProfile(ProfileType profile)
        {
            ConfigHolder.Current.QosGroups.RemoveAll(s => s.ProfileType == profile);
            ConfigHolder.Current.Save();
        }

        /// <summary>
        /// The group's icon of the given kind (MSG.icon, MSG.icon_select), Images/Qos/&lt;group&gt;_&lt;kind&gt;.png.
        /// </summary>
        public static ImageSource GroupIcon(GQosGroupType group, string kind)
        {
            return new System.Windows.Media.Imaging.BitmapImage(new Uri($"pack://application:,,,/Images/Qos/{group}_{kind}.png"));
        }

        /// <summary>
        /// Applies the profile: it becomes the running one, whose group settings rule the groups.
        /// </summary>
        public static void ApplyProfile(ProfileType profile)
        {
            ConfigHolder.Current.RunningProfile = profile;
            ConfigHolder.Current.Save();
        }

        /// <summary>
        /// Re-applies the running profile.
        /// </summary>
        public static void ApplyRunningProfile()
        {
            ApplyProfile(ConfigHolder.Current.RunningProfile);
        }

        /// <summary>
        /// The group's level follows its policy in the running profile; a group without a policy has none.
        /// </summary>
        public static LevelType GetLevel(GQosGroupType group)
        {
            foreach (QosGroupSetting setting in GetSettings(ConfigHolder.Current.RunningProfile))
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
