using System;
using System.Collections.Generic;
using System.Threading;
using BririNor;
using GTBStudio.Lib;

namespace App.Controls
{
    /// <summary>
    /// Records the MonitorService samples into the database, one per second, the first as
    /// recording starts. Each recording run is a session of its own: its SESSIONTIME rows "LAST"
    /// and one named after its start both span it, and its sample i is stored at TIME
    /// STARTTIME + i. STARTTIME and TIME are Unix seconds (TIME is the end, exclusive), ENDTIME
    /// the seconds per sample and UNIXTIMESTAMP the TIME of the first sample in LAST.
    /// </summary>
    public class MonitorData
    {
        private const string InsertRange = "INSERT INTO SESSIONTIME (SESSION, NAME, STARTTIME, TIME, ENDTIME, UNIXTIMESTAMP) VALUES (@p0, @p1, @p2, @p2, 1, @p2)";

        private static readonly SystemStatusType[] Recorded =
        {
            SystemStatusType.CPU_USAGE, SystemStatusType.MEM_USAGE, SystemStatusType.DISK_USAGE, SystemStatusType.DISK_READ,
            SystemStatusType.DISK_WRITE, SystemStatusType.NETWORK_UPLOAD, SystemStatusType.NETWORK_DOWNLOAD
        };

        private readonly object sync = new object();
        private readonly List<object[]> pending = new List<object[]>();
        private Timer timer;
        private long session;
        private string range;
        private long lastSample;
        private long lastCommit;

        /// <summary>
        /// Milliseconds between writes of the collected samples.
        /// </summary>
        public uint CommitInterval { get; set; } = 1000;

        private static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        public void StartMonitoring()
        {
            lock (sync)
            {
                if (timer != null)
                    return;
                GHelper<MonitorService>.Instance.Start();
                Open(Now);
                timer = new Timer(_ => Sample(), null, 0, 1000);
            }
        }

        public void StopMonitoring()
        {
            lock (sync)
            {
                if (timer == null)
                    return;
                timer.Dispose();
                timer = null;
                Commit();
                GHelper<MonitorService>.Instance.Stop();
            }
        }

        /// <summary>
        /// Deletes everything recorded; a running recording goes on in a new session.
        /// </summary>
        public void ClearHistory()
        {
            lock (sync)
            {
                JWTDatabase.Default.Execute("DELETE FROM LAST; DELETE FROM SESSIONTIME", new object[0]);
                pending.Clear();
                session = 0;
                if (timer != null)
                    Open(Now);
            }
        }

        private void Open(long now)
        {
            // A run started in the same second as the one before gets the next session number.
            session = Math.Max(now, session + 1);
            lastSample = now - 1;
            range = GTime.UnixTimeToDate(now).ToString("yyyy-MM-dd HH:mm:ss");
            JWTDatabase.Default.Execute(InsertRange, new object[] { session, "LAST", now }, new object[] { session, range, now });
        }

        private void Sample()
        {
            lock (sync)
            {
                if (timer == null)
                    return;
                lastSample++;
                foreach (var type in Recorded)
                    pending.Add(new object[] { session, lastSample, (int)type, GHelper<MonitorService>.Instance.GetValue(type) });
                if (Environment.TickCount64 - lastCommit >= CommitInterval)
                    Commit();
            }
        }

        private void Commit()
        {
            if (pending.Count == 0)
                return;
            JWTDatabase.Default.Execute("INSERT OR REPLACE INTO LAST (SESSION, TIME, SEQ, VALUE) VALUES (@p0, @p1, @p2, @p3)", pending.ToArray());
            JWTDatabase.Default.Execute("UPDATE SESSIONTIME SET TIME = @p0 WHERE SESSION = @p1 AND NAME IN ('LAST', @p2)", new object[] { lastSample + 1, session, range });
            pending.Clear();
            lastCommit = Environment.TickCount64;
        }
    }
}
