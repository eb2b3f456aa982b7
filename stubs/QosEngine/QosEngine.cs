// Stand-in for the QoS engine host (the driver that applies QoS groups to processes and counts
// their traffic), which can't be had here. It only lets the program's code run: modules are plain
// objects and the traffic counters count nothing until something adds to them.
using System;
using System.Collections.Concurrent;

namespace GTBStudio.Network.Global
{
    /// <summary>
    /// The engine's global state.
    /// </summary>
    public class GNetGlobal
    {
    }

    /// <summary>
    /// Traffic counters of one group, application, adapter or the whole machine.
    /// </summary>
    public class TrafficCounters
    {
    }
}

namespace GTBStudio.Network.Modules
{
    using GTBStudio.Network.Global;

    /// <summary>
    /// The engine's network interface module.
    /// </summary>
    public class GNetInterface
    {
        public GNetGlobal Global { get; } = new GNetGlobal();
    }

    /// <summary>
    /// Hands out one instance per module type.
    /// </summary>
    public static class GNetModule
    {
        private static readonly ConcurrentDictionary<Type, object> modules = new ConcurrentDictionary<Type, object>();

        public static T Get<T>() where T : new()
        {
            return (T)modules.GetOrAdd(typeof(T), _ => new T());
        }
    }
}
