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

        public static string ProductCode => throw new NotImplementedException();

        public static bool IsLite { get; set; }

        public static bool IsRunning { get; set; }

        public static bool IsMonitoringEnabled { get; set; }

        public static bool IsWifiMonitorEnabled { get; set; }

        public static bool gpc { get; set; }

        public static string gpe => throw new NotImplementedException();

        public static string gph => throw new NotImplementedException();

        public static T GetGlobalValue<T>(string key)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The application resource named by the image path (App.xaml).
        /// </summary>
        public static T bru<T>(string path)
        {
            return (T)System.Windows.Application.Current.FindResource(path);
        }

        public static object bru(string key)
        {
            throw new NotImplementedException();
        }

        public static void bru(Exception exception, string message, string source, int code)
        {
            LogError(exception, message, source, code);
        }

        public static void LogError(Exception exception, string message, string source, int code)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Restarts the program with the given arguments.
        /// </summary>
        public static void brv(string arguments)
        {
            System.Diagnostics.Process.Start(Environment.ProcessPath, arguments);
            System.Windows.Application.Current.Shutdown();
        }
    }
}
