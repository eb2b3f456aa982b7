/*
 * The private constructor builds the per-group counters once, one for each active group type. The
 * application and adapter maps start empty and use concurrent dictionaries. The network global
 * object is fetched from the GNetInterface module when the instance is created.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

using GTB.Hermes.Qos;

using GTBStudio.Lib;
using GTBStudio.Network.Global;
using GTBStudio.Network.Modules;

namespace App.Controls {
  /// <summary>
  /// Keeps traffic history per group, per application name, per adapter index and overall, each in
  /// its own TrafficCounters instance.
  /// </summary>
  internal class TrafficHistory : GHelper<TrafficHistory> {
    private readonly Dictionary<GQosGroupType, TrafficCounters> groupHistory = new Dictionary<GQosGroupType, TrafficCounters>();
    private readonly ConcurrentDictionary<string, TrafficCounters> appHistory = new ConcurrentDictionary<string, TrafficCounters>();
    private readonly ConcurrentDictionary<int, TrafficCounters> nicHistory = new ConcurrentDictionary<int, TrafficCounters>();
    private readonly TrafficCounters globalHistory = new TrafficCounters();

    /// <summary>
    /// Field initializers run before the constructor body, so this module lookup happens first
    /// during construction.
    /// </summary>
    private readonly GNetGlobal netGlobal = GNetModule.Get<GNetInterface>().Global;

    private TrafficHistory() {
      // Dictionary.Add throws ArgumentException if ActiveGroupTypes yields the same group type
      // twice.
      foreach (var tmpType in GraphReset.ActiveGroupTypes) {
        GroupHistory.Add(tmpType, new TrafficCounters());
      }
    }

    private Dictionary<GQosGroupType, TrafficCounters> GroupHistory {
      get => groupHistory;
    }
    private ConcurrentDictionary<string, TrafficCounters> AppHistory {
      get => appHistory;
    }

    private ConcurrentDictionary<int, TrafficCounters> NicHistory {
      get => nicHistory;
    }

    private TrafficCounters GlobalHistory {
      get => globalHistory;
    }
    private GNetGlobal Global {
      get => netGlobal;
    }
  }
}
