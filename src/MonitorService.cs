using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using BririNor;

namespace App.Controls
{
    /// <summary>
    /// Samples this machine's system status: network through .NET, CPU, memory and disk
    /// through the Windows performance counters (0 on other systems). Figures are per second
    /// for the byte counts, percent for usage, bytes in use for memory.
    /// </summary>
    public class MonitorService
    {
        private readonly object sync = new object();
        private readonly object sampling = new object();
        private readonly Timer timer;
        private readonly Dictionary<SystemStatusType, double> values = new Dictionary<SystemStatusType, double>();
        private Action<Dictionary<SystemStatusType, double>> readCounters;
        private int interval = 1000;
        private int users;
        private bool armed;
        private long lastTicks;
        private long lastSent;
        private long lastReceived;

        public MonitorService()
        {
            timer = new Timer(_ => Sample());
        }

        public HardwareInfo Current { get; } = new HardwareInfo();

        public HardwareInfo Hardware => Current;

        /// <summary>
        /// Sampling runs from the first Start until every Start has had its Stop.
        /// </summary>
        public void Start()
        {
            lock (sync)
            {
                users++;
                Arm(0);
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                if (users > 0)
                    users--;
                if (users == 0)
                {
                    timer.Change(Timeout.Infinite, Timeout.Infinite);
                    armed = false;
                    // The next sample starts the rates afresh instead of averaging over the pause.
                    lastTicks = 0;
                }
            }
        }

        /// <summary>
        /// Samples every interval ms from now on; asking again for the running pace changes
        /// nothing, so a page may call it on every tick.
        /// </summary>
        public void SetInterval(int interval)
        {
            lock (sync)
            {
                if (armed && interval == this.interval)
                    return;
                this.interval = interval;
                Arm(interval);
            }
        }

        /// <summary>
        /// The latest sample. Sensors no .NET API reads (GPU, temperatures, clocks, battery and
        /// power) have no reading: 0, as the hardware stand-in reports.
        /// </summary>
        public double GetValue(SystemStatusType type)
        {
            lock (sync)
                return values.TryGetValue(type, out var value) ? value : 0;
        }

        private void Arm(int due)
        {
            armed = true;
            timer.Change(due, interval);
        }

        private void Sample()
        {
            lock (sampling)
            {
                if (readCounters == null && OperatingSystem.IsWindows())
                {
                    // Counters that cannot be opened (or a host without their assembly) leave
                    // their figures at 0.
                    try
                    {
                        readCounters = WindowsCounters();
                    }
                    catch (Exception)
                    {
                        readCounters = values => { };
                    }
                }
                long ticks = Environment.TickCount64, sent = 0, received = 0;
                foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback || nic.OperationalStatus != OperationalStatus.Up)
                        continue;
                    var statistics = nic.GetIPStatistics();
                    sent += statistics.BytesSent;
                    received += statistics.BytesReceived;
                }
                lock (sync)
                {
                    double seconds = (ticks - lastTicks) / 1000.0;
                    if (lastTicks != 0 && seconds > 0)
                    {
                        values[SystemStatusType.NETWORK_UPLOAD] = Math.Max(0, sent - lastSent) / seconds;
                        values[SystemStatusType.NETWORK_DOWNLOAD] = Math.Max(0, received - lastReceived) / seconds;
                    }
                    lastTicks = ticks;
                    lastSent = sent;
                    lastReceived = received;
                    readCounters?.Invoke(values);
                }
            }
        }

        /// <summary>
        /// CPU, memory and disk figures only the performance counters hold. Kept out of Sample so
        /// that other systems never load the counter assembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Action<Dictionary<SystemStatusType, double>> WindowsCounters()
        {
            var cpu = new PerformanceCounter("Processor", "% Processor Time", "_Total");
            var idle = new PerformanceCounter("PhysicalDisk", "% Idle Time", "_Total");
            var read = new PerformanceCounter("PhysicalDisk", "Disk Read Bytes/sec", "_Total");
            var write = new PerformanceCounter("PhysicalDisk", "Disk Write Bytes/sec", "_Total");
            var available = new PerformanceCounter("Memory", "Available Bytes");
            return values =>
            {
                values[SystemStatusType.CPU_USAGE] = cpu.NextValue();
                values[SystemStatusType.DISK_USAGE] = Math.Max(0, 100 - idle.NextValue());
                values[SystemStatusType.DISK_READ] = read.NextValue();
                values[SystemStatusType.DISK_WRITE] = write.NextValue();
                values[SystemStatusType.MEM_USAGE] = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes - available.NextValue();
            };
        }
    }

    /// <summary>
    /// Stand-in for the hardware sensors no .NET API reads (GPU load and clocks, temperatures,
    /// battery power, fans): it finds no external GPU and gives no reading.
    /// </summary>
    public class HardwareInfo
    {
        public bool HasExternalGpu => false;

        /// <summary>
        /// 1 while a monitoring page is in front; the stand-in has no sensor to poll faster.
        /// </summary>
        public int Front { get; private set; }

        public void SetFront(int front)
        {
            Front = front;
        }
    }
}
