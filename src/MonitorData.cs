using System;

namespace App.Controls
{
    /// <summary>
    /// Records the MonitorService samples into the database.
    /// </summary>
    public class MonitorData
    {
        public uint CommitInterval { get; set; }

        public void StartMonitoring()
        {
            throw new NotImplementedException();
        }

        public void StopMonitoring()
        {
            throw new NotImplementedException();
        }

        public void bpb()
        {
            throw new NotImplementedException();
        }
    }
}
