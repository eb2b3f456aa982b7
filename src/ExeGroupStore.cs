/*
 * Keeps a map from program file path to QoS group in memory, loaded once from JSON at
 * construction; TryGet reads only memory, and each Set updates the map and rewrites the whole
 * file.
 */
using System.Collections.Generic;
using System.IO;
using GTB.Hermes.Qos;
using Newtonsoft.Json;

namespace App.Controls
{
    /// <summary>
    /// The QoS group chosen for each program (by file path), kept as JSON in the program's folder.
    /// </summary>
    public class ExeGroupStore
    {
        public static ExeGroupStore Default { get; } = new ExeGroupStore(Path.Combine(AppPaths.AppDataPath, "BririNor", "exe_groups.json"));

        private readonly string path;
        private readonly Dictionary<string, GQosGroupType> groups;

        public ExeGroupStore(string path)
        {
            this.path = path;
            // A missing file gives an empty map; the file is read only here, so later outside
            // edits go unseen.
            groups = File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, GQosGroupType>>(File.ReadAllText(path))
                : new Dictionary<string, GQosGroupType>();
        }

        public bool TryGet(string filePath, out GQosGroupType group)
        {
            return groups.TryGetValue(filePath, out group);
        }

        public void Set(string filePath, GQosGroupType group)
        {
            // Setting a path already stored replaces its group rather than adding a second entry.
            groups[filePath] = group;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(groups));
        }
    }
}
