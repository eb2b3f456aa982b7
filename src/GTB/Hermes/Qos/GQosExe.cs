using System;
using System.Diagnostics;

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

        public FileVersionInfo GetFileInfo()
        {
            throw new NotImplementedException();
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
