using System;
using System.Diagnostics;

namespace GTB.Studio.Lib
{
    public static class GProcess
    {
        /// <summary>
        /// Starts the program at path with the given arguments.
        /// </summary>
        public static Process Execute(string path, string arguments)
        {
            throw new NotImplementedException();
        }
    }
}
