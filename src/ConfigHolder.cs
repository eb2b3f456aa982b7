using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BririNor;
using Newtonsoft.Json;

namespace App.Controls
{
    /// <summary>
    /// Handler of a config message: its text and the value it concerns.
    /// </summary>
    public delegate void ConfigMessageHandler(object sender, string message, object value);

    /// <summary>
    /// Holds the program's settings object.
    /// </summary>
    public static class ConfigHolder
    {
        public static Config gpk { get; } = Config.Load();
    }

    /// <summary>
    /// The program's settings, kept as JSON in the program's folder under AppDataPath.
    /// </summary>
    public class Config
    {
        private static string FilePath => Path.Combine(AppPaths.AppDataPath, "BririNor", "settings.json");

        /// <summary>
        /// Raised when the settings cannot be saved, with the error and the file.
        /// </summary>
        public event ConfigMessageHandler gqk;

        public bool gqa { get; set; }
        public bool gqh { get; set; }
        public bool gqi { get; set; }
        public int gqf { get; set; } = 384;
        public bool gqb { get; set; }
        public int gqg { get; set; }
        public int gqj { get; set; }
        [JsonIgnore]
        public ProfileType RunningProfile => gpu;
        public ProfileType gpu { get; set; }
        public bool gqe { get; set; }
        public bool gpr { get; set; }
        public MainWindowCloseMode gps { get; set; }
        public bool gpw { get; set; }
        private CultureInfo language = CultureCodes.gjb(CultureInfo.CurrentUICulture);

        /// <summary>
        /// The program's language, always the shipped culture's shared instance (see CultureCodes.gjb).
        /// </summary>
        public CultureInfo gpt
        {
            get { return language; }
            set { language = CultureCodes.gjb(value); }
        }
        public bool gpm { get; set; }

        /// <summary>
        /// The stored QoS group settings of every profile (see GraphReset).
        /// </summary>
        public List<QosGroupSetting> QosGroups { get; set; } = new List<QosGroupSetting>();

        /// <summary>
        /// The address of the program's web service (ApiClient).
        /// </summary>
        public string ServerUrl { get; set; }

        /// <summary>
        /// The router's address when it is not this machine's gateway.
        /// </summary>
        public string RouterAddress { get; set; }

        public static Config Load()
        {
            return File.Exists(FilePath) ? JsonConvert.DeserializeObject<Config>(File.ReadAllText(FilePath)) : new Config();
        }

        public void bsu()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                gqk?.Invoke(this, e.Message, FilePath);
            }
        }

        /// <summary>
        /// Resets every setting but the service addresses to its default; bsu stores the result.
        /// </summary>
        public void bsv()
        {
            Config defaults = new Config { ServerUrl = ServerUrl, RouterAddress = RouterAddress };
            foreach (var property in typeof(Config).GetProperties())
            {
                if (property.CanWrite) property.SetValue(this, property.GetValue(defaults));
            }
        }
    }
}
