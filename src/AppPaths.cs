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

        public static bool IsRunning { get; set; }

        public static bool IsMonitoringEnabled { get; set; }

        public static bool IsWifiMonitorEnabled { get; set; }

        public static bool gpc { get; set; }

        public static string gpe => clsHost.HostSignature;

        public static string gph => CurrentVersion;

        public static T GetGlobalValue<T>(string key)
        {
            throw new NotImplementedException();
        }

        public static T bru<T>(string path)
        {
            throw new NotImplementedException();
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

        public static void brv(string arguments)
        {
            throw new NotImplementedException();
        }
    }
}
