using System.Windows;

namespace BririNor
{
    /// <summary>
    /// The program's Application; it opens MainWindow.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Set when the program restarts itself, so it starts minimised.
        /// </summary>
        public bool ArgsMinimize { get; set; }
    }
}
