/*
 * Exercises system monitoring and the local database behind the history pages. It covers live
 * readings from MonitorService, recorded sessions through MonitorData, raw queries through
 * JWTDatabase, and status tags parsed by name or number. The recording test writes real sessions
 * to the program's database. PageRows then reads them back the way the chart page selects a
 * session's rows. The other database tests either create and drop their own table or query shipped
 * tables with filters that match nothing.
 */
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
            var service = new MonitorService();
            service.Start();
            service.SetInterval(100);
            try
            {
                Thread.Sleep(500);
                // Memory in use comes from the performance counters: 0 where there are none.
                double memory = service.GetValue(SystemStatusType.MEM_USAGE);
                if (OperatingSystem.IsWindows())
                    Assert.InRange(memory, 1 << 20, GC.GetGCMemoryInfo().TotalAvailableMemoryBytes);
                else
                    Assert.Equal(0, memory);
                foreach (var type in new[] { SystemStatusType.NETWORK_UPLOAD, SystemStatusType.NETWORK_DOWNLOAD })
                    Assert.InRange(service.GetValue(type), 0, 1e11);
            }
            finally
            {
                // Stop runs in finally so the service's sampling ends even when an assertion
                // fails.
                service.Stop();
            }
        }

        /// <summary>
        /// StatusChartPage2's selection: the newest session, the option's row and the session's
        /// first row, then the LAST rows of the option's range.
        /// </summary>
        private static (Dictionary<string, dynamic> Option, List<Dictionary<string, dynamic>> Rows) PageRows(string text)
        {
            long sessionId = (long)JWTDatabase.Default.Select("SESSIONTIME", null, "*", "ROWID DESC")[0]["SESSION"];
            Dictionary<string, dynamic> range = JWTDatabase.Default.First("SESSIONTIME", $"SESSION = '{sessionId}' AND NAME = '{text}'", "*", "ROWID DESC");
            Dictionary<string, dynamic> first = JWTDatabase.Default.First("SESSIONTIME", $"SESSION = '{sessionId}'", "*", null);
            if (text == "LAST")
                range = first;
            // The divisor comes from the first row's ENDTIME. Both indices count whole divisor
            // steps from the first row's STARTTIME and add its UNIXTIMESTAMP.
            long secondsPerSample = (long)first["ENDTIME"];
            long firstIndex = (long)(first["UNIXTIMESTAMP"] + (range["STARTTIME"] - first["STARTTIME"]) / secondsPerSample);
            // Example: UNIXTIMESTAMP 1000, divisor 1, range STARTTIME equal to the first STARTTIME
            // and range TIME 4 later give indices 1000 to 1003. The -1 leaves the range's end
            // second out, and the query's >= and <= include both indices.
            long lastIndex = (long)(first["UNIXTIMESTAMP"] + (range["TIME"] - first["STARTTIME"]) / secondsPerSample - 1);
            return (range, JWTDatabase.Default.Select("LAST", $"SESSION = '{sessionId}' AND TIME >= '{firstIndex}' AND TIME <= '{lastIndex}'", "*", "TIME ASC"));
        }

        [Fact]
        public void EachRecordingRunReadsBackOneSamplePerSecondFromItsStart()
        {
            var data = GHelper<MonitorData>.Instance;
            // CommitInterval 0 is set once for both runs; the reads right after StopMonitoring
            // need the recorded rows to be in the table already.
            data.CommitInterval = 0;
            for (int run = 0; run < 2; run++)
            {
                // Record, leave History, wait, then record again.
                data.StartMonitoring();
                Thread.Sleep(3500);
                data.StopMonitoring();
                // The newest session row gives the name of the run just recorded. Each run is
                // checked through the LAST option and through that name.
                string name = JWTDatabase.Default.Select("SESSIONTIME", null, "*", "ROWID DESC")[0]["NAME"];
                foreach (string option in new[] { "LAST", name })
                {
                    var (range, rows) = PageRows(option);
                    var times = rows.Select(r => (long)r["TIME"]).Distinct().ToList();
                    // 3.5 s of recording should give three to five distinct seconds, consecutive
                    // from the range's STARTTIME, with 7 rows for each second.
                    Assert.InRange(times.Count, 3, 5);
                    Assert.Equal(Enumerable.Range(0, times.Count).Select(i => (long)range["STARTTIME"] + i), times);
                    Assert.All(times, t => Assert.Equal(7, rows.Count(r => (long)r["TIME"] == t)));
                }
                Thread.Sleep(1500);
            }
        }

        [Fact]
        public void SelectAndFirstReadRowsAsColumnValues()
        {
            string table = "T" + Guid.NewGuid().ToString("N");
            JWTDatabase.Default.Execute($"CREATE TABLE {table} (Name TEXT, N INTEGER, V REAL)", new object[0]);
            try
            {
                // Each object array after the SQL is one row bound to @p0..@p2, so this inserts
                // three rows. The apostrophe and the null are passed as parameters.
                JWTDatabase.Default.Execute($"INSERT INTO {table} VALUES (@p0, @p1, @p2)",
                    new object[] { "a'b", 1, 0.5 }, new object[] { null, 2, 2.5 }, new object[] { "c", 3, 1.5 });

                var rows = JWTDatabase.Default.Select(table, "N >= 2", "Name, N", "N DESC");
                // Keys follow the requested column list; SQLite integers come back as long and SQL
                // NULL as null.
                Assert.Equal(new[] { "Name", "N" }, rows[0].Keys);
                Assert.Equal("c", (string)rows[0]["Name"]);
                Assert.Null(rows[1]["Name"]);
                Assert.Equal(2L, (long)rows[1]["N"]);

                // In a hand-written where clause the apostrophe must be doubled. First returns
                // null when no row matches.
                Assert.Equal("a'b", (string)JWTDatabase.Default.First(table, "Name = 'a''b'", "*", null)["Name"]);
                Assert.Null(JWTDatabase.Default.First(table, "N > 100", "*", null));

                // The game page's order forms: columns become "*", both terms order the rows.
                Dictionary<string, dynamic> newest = JWTDatabase.Default.First(table, null, "OrderByDesc:N", null);
                Assert.Equal(3L, (long)newest["N"]);
                Assert.Equal(3, newest.Count);
                // V descending gives 2.5, 1.5, 0.5; the N term only breaks ties, and there are
                // none here.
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
            // These queries only need to run against the shipped tables; the filters match no
            // rows, so null and empty results are expected.
            Assert.NotNull(DB.Orm.Select("Select", null, "GameName", null));
            Assert.Null(DB.Sqlite.First("Select", "GameName = 'none'", "OrderByDesc:Start", null));
            Assert.Empty(DB.Sqlite.Select("Select", "GUID = 'none'", "OrderByDesc:Start", null));
            Assert.Null(DB.Sqlite.First("Select", "TimeTemp = -1", "OrderByDesc:Start", null));
            Assert.Empty(DB.Sqlite.Select("Select", "Time >= 1 AND Time <= 0", "OrderByDesc:Start", "OrderByAsc:Systime"));
        }

        [Fact]
        public void StatusTagsParseByNameValueOrNumber()
        {
            Assert.Equal(SystemStatusType.DISK_USAGE, StatusTagParser.Parse("DISK_USAGE"));
            // GetStatus works on a boxed value, and strToIntEnum takes the enum's number as text:
            // "4" maps to MEM_USAGE.
            Assert.Equal(SystemStatusType.GPU_CLOCK, ((object)SystemStatusType.GPU_CLOCK).GetStatus());
            Assert.Equal(SystemStatusType.MEM_USAGE, Converter.strToIntEnum<SystemStatusType>("4"));
            Assert.Throws<ArgumentException>(() => StatusTagParser.Parse("NO_SUCH_STATUS"));
        }
    }
}
