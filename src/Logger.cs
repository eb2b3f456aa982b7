using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace App.Controls
{
    /// <summary>
    /// Writes the program's log file under AppDataPath.
    /// </summary>
    public static class Logger
    {
        private static readonly object sync = new object();

        public static void E(string message, string category, string caption)
        {
            string folder = Path.Combine(AppPaths.AppDataPath, "BririNor");
            lock (sync)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "BririNor.log"),
                    $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {LogLevel.Error} [{category}] {caption}: {message}{Environment.NewLine}");
            }
        }
    }

    public static class ImageSources
    {
        /// <summary>
        /// Loads an image shipped as a resource of the program, e.g. images/warning.png.
        /// </summary>
        public static ImageSource Load(string path)
        {
            return new BitmapImage(new Uri("pack://application:,,,/" + path.Replace('\\', '/')));
        }
    }

    /// <summary>
    /// Fades in the window being loaded and releases the animation when it unloads.
    /// </summary>
    public class WindowAnimation
    {
        public static WindowAnimation StaticWindowAnimation { get; } = new WindowAnimation();

        private Window window;

        public void Load()
        {
            // The window being loaded is the newest open window of the program.
            window = Application.Current.Windows.OfType<Window>().LastOrDefault();
            window?.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(200)));
        }

        public void Unload()
        {
            window?.BeginAnimation(UIElement.OpacityProperty, null);
            window = null;
        }
    }
}
