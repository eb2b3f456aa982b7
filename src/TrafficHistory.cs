using System.Collections.Concurrent;
using System.Collections.Generic;

using GTB.Hermes.Qos;

using GTBStudio.Lib;
using GTBStudio.Network.Global;
using GTBStudio.Network.Modules;

namespace App.Controls {
  /// <summary>
  /// Keeps traffic history per group, per application name, per adapter index and overall, each in
  /// its own aw instance.
  /// </summary>
  internal class TrafficHistory : GHelper<TrafficHistory> {
    /// <summary>
    /// A plain Dictionary, filled once in the constructor; only the app and adapter maps are
    /// concurrent.
    /// </summary>
    private readonly Dictionary<GQosGroupType, aw> groupHistory = new Dictionary<GQosGroupType, aw>();
    private readonly ConcurrentDictionary<string, aw> appHistory = new ConcurrentDictionary<string, aw>();
    private readonly ConcurrentDictionary<int, aw> nicHistory = new ConcurrentDictionary<int, aw>();
    private readonly aw globalHistory = new aw();

    private readonly GNetGlobal netGlobal = GNetModule.Get<GNetInterface>().Global;

    private TrafficHistory() {
      // Only the group types in GraphReset.ActiveGroupTypes get an entry, so a lookup by any other
      // type finds no key.
      foreach (var tmpType in GraphReset.ActiveGroupTypes) {
        GroupHistory.Add(tmpType, new aw());
      }
    }

    private Dictionary<GQosGroupType, aw> GroupHistory {
      get => groupHistory;
    }
    private ConcurrentDictionary<string, aw> AppHistory {
      get => appHistory;
    }

    private ConcurrentDictionary<int, aw> NicHistory {
      get => nicHistory;
    }

    private aw GlobalHistory {
      get => globalHistory;
    }
    private GNetGlobal Global {
      get => netGlobal;
    }
  }
}
