using System;
using System.IO;

namespace App.Controls
{
    /// <summary>
    /// The program's paths and process-wide flags.
    /// </summary>
    public static class AppPaths
    {
        public static string AppDataPath => Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        public static string ExePath => AppContext.BaseDirectory;

        public static string CurrentVersion => typeof(AppPaths).Assembly.GetName().Version?.ToString(3);

        public static string ProductCode => typeof(AppPaths).Assembly.GetName().Name;

        public static bool IsLite { get; set; }

        public static bool IsRunning { get; set; } = true;

        public static bool IsMonitoringEnabled { get; set; } = true;

        public static bool IsWifiMonitorEnabled { get; set; } = true;

        public static bool IsSystemMonitorEnabled { get; set; } = true;

        /// <summary>
        /// A process-wide value kept in the application's Properties; default when unset.
        /// </summary>
        public static T GetGlobalValue<T>(string key)
        {
            return System.Windows.Application.Current?.Properties[key] is T value ? value : default;
        }

        /// <summary>
        /// The application resource named by the image path (App.xaml).
        /// </summary>
        public static T FindResource<T>(string path)
        {
            return (T)System.Windows.Application.Current.FindResource(path);
        }

        public static object FindResource(string key)
        {
            return System.Windows.Application.Current.FindResource(key);
        }

        public static void LogError(Exception exception, string message, string source, int code)
        {
            Logger.E($"{message} ({code}): {exception}", source, exception.GetType().Name);
        }

        /// <summary>
        /// Restarts the program with the given arguments.
        /// </summary>
        public static void Restart(string arguments)
        {
            System.Diagnostics.Process.Start(Environment.ProcessPath, arguments);
            System.Windows.Application.Current.Shutdown();
        }
    }
}
