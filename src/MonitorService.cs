using System;
using BririNor;

namespace App.Controls
{
    /// <summary>
    /// Samples this machine's system status.
    /// </summary>
    public class MonitorService
    {
        public MonitorTimer goz { get; } = new MonitorTimer();

        public HardwareInfo Current { get; } = new HardwareInfo();

        public HardwareInfo Hardware => Current;

        public void Start()
        {
            throw new NotImplementedException();
        }

        public void Stop()
        {
            throw new NotImplementedException();
        }

        public double GetValue(SystemStatusType type)
        {
            throw new NotImplementedException();
        }

        public double bpy(SystemStatusType type) => GetValue(type);
    }

    public class MonitorTimer
    {
        public void atj(int interval)
        {
            throw new NotImplementedException();
        }
    }

    public class HardwareInfo
    {
        public bool HasExternalGpu { get; }

        public void SetFront(int front)
        {
            throw new NotImplementedException();
        }
    }
}
