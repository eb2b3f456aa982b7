using System.Diagnostics;
using System.IO;

namespace GTB.Hermes.Qos
{
    /// <summary>
    /// A program known to the QoS engine.
    /// </summary>
    public class GQosExe
    {
        public string FilePath { get; set; }

        public GQosPackage Package { get; set; }

        public GQosGroupType GroupType { get; set; }

        /// <summary>
        /// The file's version information, or null when the file is not there.
        /// </summary>
        public FileVersionInfo GetFileInfo()
        {
            return File.Exists(FilePath) ? FileVersionInfo.GetVersionInfo(FilePath) : null;
        }
    }

    /// <summary>
    /// The app package a program belongs to.
    /// </summary>
    public class GQosPackage
    {
        public string DisplayName { get; set; }
    }
}
