using System.Diagnostics;
using System.IO;

namespace GTB.Studio.Lib
{
    public static class GProcess
    {
        /// <summary>
        /// Starts the program at path with the given arguments; null when no program is there.
        /// </summary>
        public static Process Execute(string path, string arguments)
        {
            return File.Exists(path) ? Process.Start(path, arguments) : null;
        }
    }
}
