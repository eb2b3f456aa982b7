/*
 * Holds one group's stored QoS choices within one profile as plain settable properties: the policy
 * and priority types, switches for priority, limits and blocking, and the upload and download
 * limit figures, with no checks of its own.
 */
using BririNor;
using GTB.Hermes.Qos;
using static GTB.Hermes.Qos.GStaticEnums;

namespace App.Controls
{
    /// <summary>
    /// The stored QoS settings of one group in one profile.
    /// </summary>
    public class QosGroupSetting
    {
        public ProfileType ProfileType { get; set; }
        public GQosGroupType GroupType { get; set; }
        public EnumQosPolicyType PolicyType { get; set; }
        public EnumQosPriorityType PriorityType { get; set; }
        public bool PriorityEnabled { get; set; }
        public bool LimitEnabled { get; set; }
        public int UploadLimit { get; set; }
        public int DownloadLimit { get; set; }
        public bool BlockEnabled { get; set; }
    }
}
