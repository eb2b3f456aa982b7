using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using App.Controls;
using GTBStudio.Lib;
using Xunit;

namespace BririNor.Tests
{
    // One class: its tests share the program's database file and run one after another.
    public class MonitorTests
    {
        [Fact]
        public void ServiceReadsMemoryInUseAndNetworkRates()
        {
            // Memory in use is the machine's memory load at the last collection.
            GC.Collect();
            var service = new MonitorService();
            service.Start();
            service.goz.atj(100);
            try
            {
                Assert.True(SpinWait.SpinUntil(() => service.GetValue(SystemStatusType.MEM_USAGE) > 0, 5000));
                Thread.Sleep(300);
                double memory = service.GetValue(SystemStatusType.MEM_USAGE);
                Assert.InRange(memory, 1 << 20, GC.GetGCMemoryInfo().TotalAvailableMemoryBytes);
                foreach (var type in new[] { SystemStatusType.NETWORK_UPLOAD, SystemStatusType.NETWORK_DOWNLOAD })
                    Assert.InRange(service.bpy(type), 0, 1e11);
            }
            finally
            {
                service.Stop();
            }
        }

        [Fact]
        public void RecordedSessionReadsBackThroughTheHistoryPageQueries()
        {
            var data = GHelper<MonitorData>.Instance;
            data.CommitInterval = 0;
            data.StartMonitoring();
            List<Dictionary<string, dynamic>> samples = null;
            long sessionId = 0;
            try
            {
                // StatusChartPage2: newest session, its first row, then the LAST rows of its range.
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    Thread.Sleep(100);
                    sessionId = (long)JWTDatabase.Default.Select("SESSIONTIME", null, "*", "ROWID DESC")[0]["SESSION"];
                    Dictionary<string, dynamic> dictionary = JWTDatabase.Default.First("SESSIONTIME", $"SESSION = '{sessionId}' AND NAME = 'LAST'", "*", "ROWID DESC");
                    Dictionary<string, dynamic> dictionary2 = JWTDatabase.Default.First("SESSIONTIME", $"SESSION = '{sessionId}'", "*", null);
                    long num = (long)dictionary2["ENDTIME"];
                    long num2 = (long)(dictionary2["UNIXTIMESTAMP"] + (dictionary["STARTTIME"] - dictionary2["STARTTIME"]) / num);
                    long num3 = (long)(dictionary2["UNIXTIMESTAMP"] + (dictionary["TIME"] - dictionary2["STARTTIME"]) / num - 1);
                    samples = JWTDatabase.Default.Select("LAST", $"SESSION = '{sessionId}' AND TIME >= '{num2}' AND TIME <= '{num3}'", "*", "TIME ASC");
                    return samples.Count > 0;
                }, 10000));
            }
            finally
            {
                data.StopMonitoring();
            }
            Assert.All(samples, r => Assert.Equal(sessionId, (long)r["SESSION"]));
            Assert.Contains(samples, r => (SystemStatusType)r["SEQ"] == SystemStatusType.MEM_USAGE && (double)r["VALUE"] >= 0);
            var names = JWTDatabase.Default.Select("SESSIONTIME", $"SESSION = '{sessionId}'", "NAME", null).Select(r => (string)r["NAME"]).ToList();
            Assert.Equal("LAST", names[0]);
            Assert.True(names.Count >= 2);

            // A new recording run in the same session adds a named range.
            data.StartMonitoring();
            data.StopMonitoring();
            Assert.Equal(sessionId, (long)JWTDatabase.Default.Select("SESSIONTIME", null, "*", "ROWID DESC")[0]["SESSION"]);
            Assert.Equal(names.Count + 1, JWTDatabase.Default.Select("SESSIONTIME", $"SESSION = '{sessionId}'", "NAME", null).Count);
        }

        [Fact]
        public void SelectAndFirstReadRowsAsColumnValues()
        {
            string table = "T" + Guid.NewGuid().ToString("N");
            JWTDatabase.Default.Execute($"CREATE TABLE {table} (Name TEXT, N INTEGER, V REAL)", new object[0]);
            try
            {
                JWTDatabase.Default.Execute($"INSERT INTO {table} VALUES (@p0, @p1, @p2)",
                    new object[] { "a'b", 1, 0.5 }, new object[] { null, 2, 2.5 }, new object[] { "c", 3, 1.5 });

                var rows = JWTDatabase.Default.Select(table, "N >= 2", "Name, N", "N DESC");
                Assert.Equal(new[] { "Name", "N" }, rows[0].Keys);
                Assert.Equal("c", (string)rows[0]["Name"]);
                Assert.Null(rows[1]["Name"]);
                Assert.Equal(2L, (long)rows[1]["N"]);

                Assert.Equal("a'b", (string)JWTDatabase.Default.First(table, "Name = 'a''b'", "*", null)["Name"]);
                Assert.Null(JWTDatabase.Default.First(table, "N > 100", "*", null));

                // The game page's order forms: columns become "*", both terms order the rows.
                Dictionary<string, dynamic> newest = JWTDatabase.Default.First(table, null, "OrderByDesc:N", null);
                Assert.Equal(3L, (long)newest["N"]);
                Assert.Equal(3, newest.Count);
                Assert.Equal(new[] { 2.5, 1.5, 0.5 }, JWTDatabase.Default.Select(table, null, "OrderByDesc:V", "OrderByAsc:N").Select(r => (double)r["V"]));
            }
            finally
            {
                JWTDatabase.Default.Execute($"DROP TABLE {table}", new object[0]);
            }
        }

        [Fact]
        public void GamePageQueriesRunOnTheShippedSchema()
        {
            Assert.NotNull(DB.Orm.Select("Select", null, "GameName", null));
            Assert.Null(DB.Sqlite.First("Select", "GameName = 'none'", "OrderByDesc:Start", null));
            Assert.Empty(DB.Sqlite.Select("Select", "GUID = 'none'", "OrderByDesc:Start", null));
            Assert.Null(DB.Sqlite.First("Select", "TimeTemp = -1", "OrderByDesc:Start", null));
            Assert.Empty(DB.Sqlite.Select("Select", "Time >= 1 AND Time <= 0", "OrderByDesc:Start", "OrderByAsc:Systime"));
        }

        [Fact]
        public void StatusTagsParseByNameValueOrNumber()
        {
            Assert.Equal(SystemStatusType.DISK_USAGE, amy.gjy("DISK_USAGE"));
            Assert.Equal(SystemStatusType.GPU_CLOCK, ((object)SystemStatusType.GPU_CLOCK).GetStatus());
            Assert.Equal(SystemStatusType.MEM_USAGE, Converter.strToIntEnum<SystemStatusType>("4"));
            Assert.Throws<ArgumentException>(() => amy.gjy("NO_SUCH_STATUS"));
        }
    }
}
