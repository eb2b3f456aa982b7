/*
 * Checks several parts of the settings. These are saving, loading and resetting Config, the
 * per-profile QoS group settings kept by GraphReset, the mapping between limit selector and policy
 * types, and the choice of a shipped culture. Tests that write the settings file run inside
 * KeepingSettingsFile, which puts the file back afterwards. The QoS test also restores the
 * in-memory group list of ConfigHolder.Current.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using App.Controls;
using GTB.Hermes.Qos;
using Newtonsoft.Json;
using Xunit;
using static GTB.Hermes.Qos.GStaticEnums;

namespace BririNor.Tests
{
    /// <summary>
    /// The tests that save put the user's settings file back as it was.
    /// </summary>
    public class SettingsTests
    {
        private static void KeepingSettingsFile(Action test)
        {
            string path = Path.Combine(AppPaths.AppDataPath, "BririNor", "settings.json");
            // null records that no file existed, so the finally block deletes whatever the test
            // wrote instead of restoring text.
            string before = File.Exists(path) ? File.ReadAllText(path) : null;
            try
            {
                test();
            }
            finally
            {
                if (before == null) File.Delete(path);
                else File.WriteAllText(path, before);
            }
        }

        [Fact]
        public void SettingsSurviveSaveAndLoad()
        {
            KeepingSettingsFile(() =>
            {
                var saved = new Config { AutoStart = true, FrequencyBoost = 512, RunningProfile = ProfileType.STREAM_FIRST, CloseMode = MainWindowCloseMode.Ask, HidePanel = true, Language = CultureInfo.GetCultureInfo("zh-CN"), ServerUrl = "http://localhost:8080/" };
                saved.QosGroups.Add(new QosGroupSetting { ProfileType = ProfileType.GAME_FIRST, GroupType = GQosGroupType.Group2, PolicyType = EnumQosPolicyType.Limit, LimitEnabled = true, UploadLimit = 7 });
                saved.Save();

                var loaded = Config.Load();
                // Comparing the JSON of both objects checks every serialized property at once, the
                // added QoS group included.
                Assert.Equal(JsonConvert.SerializeObject(saved), JsonConvert.SerializeObject(loaded));
                // GeneralSettingsPanel compares languages by reference: a loaded one must be the shared instance.
                Assert.Same(CultureInfo.GetCultureInfo("zh-CN"), loaded.Language);
            });
        }

        [Fact]
        public void ResetRestoresDefaultsButKeepsServiceAddresses()
        {
            var config = new Config { AutoStart = true, CpuBoost = true, FrequencyBoost = 512, RunningProfile = ProfileType.GAME_FIRST, ShowDetails = true, CloseMode = MainWindowCloseMode.Ask, Language = CultureInfo.GetCultureInfo("zh-CN"), ServerUrl = "http://localhost:8080/", RouterAddress = "router.local" };
            config.QosGroups.Add(new QosGroupSetting());

            config.Reset();

            // After Reset the object must serialize exactly like a fresh Config with only the two
            // service addresses set.
            Assert.Equal(JsonConvert.SerializeObject(new Config { ServerUrl = "http://localhost:8080/", RouterAddress = "router.local" }), JsonConvert.SerializeObject(config));
            // FrequencyBoost goes back from 512 to 384, and the added group is removed.
            Assert.Equal(384, config.FrequencyBoost);
            Assert.Empty(config.QosGroups);
        }

        [Fact]
        public void QosGroupSettingsAreStoredPerProfile()
        {
            // The in-memory group list is copied first because ResetProfile and SaveSetting change
            // ConfigHolder.Current, which the file restore does not undo.
            var kept = ConfigHolder.Current.QosGroups.ToList();
            KeepingSettingsFile(() =>
            {
                try
                {
                    GraphReset.ResetProfile(ProfileType.GAME_FIRST);
                    GraphReset.ResetProfile(ProfileType.STREAM_FIRST);
                    var defaults = GraphReset.GetSettings(ProfileType.GAME_FIRST).ToList();
                    // The defaults hold one setting per active group type, in the same order, and
                    // no setting for the Default group.
                    Assert.Equal(GraphReset.ActiveGroupTypes, defaults.Select(s => s.GroupType));
                    Assert.All(defaults, s => Assert.True(GraphReset.IsActive(s.GroupType)));
                    Assert.False(GraphReset.IsActive(GQosGroupType.Default));
                    // The profile's first group defaults to Priority, while Group2 defaults to
                    // None.
                    Assert.Equal(EnumQosPolicyType.Priority, defaults.Single(s => s.GroupType == PolicyLookup.FirstGroup(ProfileType.GAME_FIRST)).PolicyType);
                    Assert.Equal(EnumQosPolicyType.None, defaults.Single(s => s.GroupType == GQosGroupType.Group2).PolicyType);

                    GraphReset.SaveSetting(new QosGroupSetting { ProfileType = ProfileType.GAME_FIRST, GroupType = GQosGroupType.Group2, PolicyType = EnumQosPolicyType.Limit, UploadLimit = 3 });
                    GraphReset.SaveSetting(new QosGroupSetting { ProfileType = ProfileType.GAME_FIRST, GroupType = GQosGroupType.Group2, PolicyType = EnumQosPolicyType.Block });

                    // The second save replaced the first, STREAM_FIRST keeps its default, and the
                    // file holds a single GAME_FIRST entry.
                    Assert.Equal(EnumQosPolicyType.Block, GraphReset.GetSettings(ProfileType.GAME_FIRST).Single(s => s.GroupType == GQosGroupType.Group2).PolicyType);
                    Assert.Equal(EnumQosPolicyType.None, GraphReset.GetSettings(ProfileType.STREAM_FIRST).Single(s => s.GroupType == GQosGroupType.Group2).PolicyType);
                    Assert.Single(Config.Load().QosGroups, s => s.ProfileType == ProfileType.GAME_FIRST);

                    // Resetting the profile drops the saved change and brings Group2 back to None.
                    GraphReset.ResetProfile(ProfileType.GAME_FIRST);
                    Assert.Equal(EnumQosPolicyType.None, GraphReset.GetSettings(ProfileType.GAME_FIRST).Single(s => s.GroupType == GQosGroupType.Group2).PolicyType);
                }
                finally
                {
                    ConfigHolder.Current.QosGroups.Clear();
                    ConfigHolder.Current.QosGroups.AddRange(kept);
                }
            });
        }

        [Fact]
        public void SelectorTypeMapsToPolicyAndBack()
        {
            foreach (EnumQosLimitNumberType type in Enum.GetValues(typeof(EnumQosLimitNumberType)))
            {
                // Every selector type must survive the trip to a policy and priority pair and
                // back.
                Assert.Equal(type, ObjectSerializer.ToSelectorType(ObjectSerializer.ToPolicyType(type), ObjectSerializer.ToPriorityType(type)));
            }
            Assert.Equal(EnumQosPolicyType.Limit, ObjectSerializer.ToPolicyType(EnumQosLimitNumberType.Value));
            Assert.Equal(EnumQosPriorityType.High, ObjectSerializer.ToPriorityType(EnumQosLimitNumberType.Priority));
        }

        [Fact]
        public void LanguagesMapToShippedCultures()
        {
            Assert.Equal(new[] { "zh-CN", "en" }, CultureCodes.Shipped.Select(c => c.Name));
            // Cultures without an exact shipped match map to a shipped one: zh-TW to zh-CN, and
            // en-GB and de-DE to en. null stays null.
            Assert.Same(CultureInfo.GetCultureInfo("zh-CN"), CultureCodes.ShippedCulture(CultureInfo.GetCultureInfo("zh-TW")));
            Assert.Same(CultureInfo.GetCultureInfo("en"), CultureCodes.ShippedCulture(CultureInfo.GetCultureInfo("en-GB")));
            Assert.Same(CultureInfo.GetCultureInfo("en"), CultureCodes.ShippedCulture(CultureInfo.GetCultureInfo("de-DE")));
            Assert.Null(CultureCodes.ShippedCulture(null));
        }
    }
}
