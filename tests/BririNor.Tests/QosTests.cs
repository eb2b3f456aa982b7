/*
 * Tests the QoS group tag parser and the JSON file that remembers a group for each executable
 * path.
 */
using System;
using System.IO;
using App.Controls;
using GTB.Hermes.Qos;
using Xunit;

namespace BririNor.Tests
{
    public class QosTests
    {
        [Fact]
        public void GroupTagParserReadsEveryTagForm()
        {
            // The group views' Tags are group names; code and SubjectPanel.xaml hold the group itself.
            foreach (GQosGroupType group in Enum.GetValues(typeof(GQosGroupType)))
            {
                // For every member, both the name text and the enum value itself must parse back
                // to the same group.
                Assert.Equal(group, GroupTagParser.Parse(group.ToString()));
                Assert.Equal(group, GroupTagParser.Parse(group));
            }
            // A numeric text picks the group by number, null falls back to Default, and an unknown
            // name throws.
            Assert.Equal(GQosGroupType.Group4, GroupTagParser.Parse("4"));
            Assert.Equal(GQosGroupType.Default, GroupTagParser.Parse(null));
            Assert.Throws<ArgumentException>(() => GroupTagParser.Parse("Turbo"));
        }

        [Fact]
        public void ExeGroupStoreKeepsGroupsAcrossReload()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string path = Path.Combine(dir, "exe_groups.json");
            try
            {
                var store = new ExeGroupStore(path);
                store.Set(@"C:\Games\a.exe", GQosGroupType.Group3);
                store.Set(@"C:\Games\b.exe", GQosGroupType.Group2);
                // Setting a.exe again replaces its Group3 with Group6 rather than adding a second
                // entry.
                store.Set(@"C:\Games\a.exe", GQosGroupType.Group6);

                // A second store on the same path sees only what the first one wrote to the file.
                var reloaded = new ExeGroupStore(path);
                Assert.True(reloaded.TryGet(@"C:\Games\a.exe", out var a));
                Assert.Equal(GQosGroupType.Group6, a);
                Assert.True(reloaded.TryGet(@"C:\Games\b.exe", out var b));
                Assert.Equal(GQosGroupType.Group2, b);
                Assert.False(reloaded.TryGet(@"C:\Games\c.exe", out _));
            }
            finally
            {
                // Directory.Delete throws if the folder is absent, so this step also relies on the
                // store having created it.
                Directory.Delete(dir, true);
            }
        }
    }
}
