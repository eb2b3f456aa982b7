/*
 * Defines an alert rule that holds an on/off flag, a fixed number, traffic thresholds, a cooldown
 * in seconds and the time of the last alert. It also defines a store that keeps rules in a
 * concurrent dictionary keyed by integer. A new rule takes its defaults from
 * AutomationValueLookup, and every value except the number can be changed afterwards.
 */
using GTBStudio.Lib;
using System;
using System.Collections.Concurrent;

namespace App.Controls
{
    /// <summary>
    /// 监控提醒配置项
    /// </summary>
    internal class AlertRule
    {
        private bool enabled = false;
        // 提醒编号
        private readonly int index = 0;

        // 流量阈值
        private ulong[] trafficThreshold;

        // 延时时间，单位秒
        private int cooldownSeconds;

        // 最近一次提醒时间
        private DateTime latestAlertTime;

        /// <summary>
        /// The cooldown field must be set before the last step, because the start time is computed
        /// from CooldownSeconds. Backdating by one full cooldown makes that cooldown count as
        /// already elapsed. For example, with a cooldown of 60 seconds, a rule built at 10:00:00
        /// gets 09:59:00.
        /// </summary>
        public AlertRule(int index)
        {
            // The array length and both slot positions come from lookup values, so a position
            // outside that length throws IndexOutOfRangeException.
            ulong[] thresholds = new ulong[AutomationValueLookup.GetInt(3672)];
            thresholds[AutomationValueLookup.GetInt(3676)] = (ulong)AutomationValueLookup.GetInt(3680);
            thresholds[AutomationValueLookup.GetInt(3684)] = (ulong)AutomationValueLookup.GetInt(3688);
            trafficThreshold = thresholds;
            cooldownSeconds = AutomationValueLookup.GetInt(3692);
            this.index = index;
            DateTime now = DateTime.Now;
            LatestAlertTime = now.Subtract(TimeSpan.FromSeconds(CooldownSeconds));
        }

        /// <summary>
        /// 是否开启监控提醒
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// 提醒编号
        /// </summary>
        public int Index
        {
            get { return index; }
        }

        /// <summary>
        /// 流量阈值
        /// </summary>
        public ulong[] TrafficThreshold
        {
            // Returns the stored array itself, so a caller that edits its elements changes this
            // rule's thresholds.
            get { return trafficThreshold; }
            set { trafficThreshold = value; }
        }

        /// <summary>
        /// 提醒延时
        /// </summary>
        public int CooldownSeconds
        {
            get { return cooldownSeconds; }
            set { cooldownSeconds = value; }
        }

        /// <summary>
        /// 最近一次提醒时间
        /// </summary>
        public System.DateTime LatestAlertTime
        {
            get { return latestAlertTime; }
            set { latestAlertTime = value; }
        }
    }

    /// <summary>
    /// 监控提醒配置主类
    /// </summary>
    internal class AlertRuleStore : GHelper<AlertRuleStore>
    {
        // 配置集合
        private readonly ConcurrentDictionary<int, AlertRule> settings = new ConcurrentDictionary<int, AlertRule>();

        public AlertRuleStore()
        {
        }

        private ConcurrentDictionary<int, AlertRule> Settings
        {
            get
            {
                return settings;
            }
        }
    }
}
