using System.Windows;

namespace BririNor
{
    /// <summary>
    /// The program's Application; it opens MainWindow.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Set before a language change restarts the program.
        /// </summary>
        public bool ArgsMinimize { get; set; }
    }
}
