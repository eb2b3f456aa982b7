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
        public static Config Current { get; } = Config.Load();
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
        public event ConfigMessageHandler SaveFailed;

        [JsonProperty("gqa")]
        public bool AutoStart { get; set; }
        [JsonProperty("gqh")]
        public bool CpuBoost { get; set; }
        [JsonProperty("gqi")]
        public bool NetworkBoost { get; set; }
        [JsonProperty("gqf")]
        public int FrequencyBoost { get; set; } = 384;
        [JsonProperty("gqb")]
        public bool GpuBoost { get; set; }
        public int gqg { get; set; }
        [JsonProperty("gqj")]
        public int ViewIndex { get; set; }
        [JsonProperty("gpu")]
        public ProfileType RunningProfile { get; set; }
        [JsonProperty("gqe")]
        public bool RunAtStartup { get; set; }
        [JsonProperty("gpr")]
        public bool HidePanel { get; set; }
        [JsonProperty("gps")]
        public MainWindowCloseMode CloseMode { get; set; }
        [JsonProperty("gpw")]
        public bool ShowDetails { get; set; }
        private CultureInfo language = CultureCodes.ShippedCulture(CultureInfo.CurrentUICulture);

        /// <summary>
        /// The program's language, always the shipped culture's shared instance (see CultureCodes.ShippedCulture).
        /// </summary>
        [JsonProperty("gpt")]
        public CultureInfo Language
        {
            get { return language; }
            set { language = CultureCodes.ShippedCulture(value); }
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

        public void Save()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                SaveFailed?.Invoke(this, e.Message, FilePath);
            }
        }

        /// <summary>
        /// Resets every setting but the service addresses to its default; Save stores the result.
        /// </summary>
        public void Reset()
        {
            Config defaults = new Config { ServerUrl = ServerUrl, RouterAddress = RouterAddress };
            foreach (var property in typeof(Config).GetProperties())
            {
                if (property.CanWrite) property.SetValue(this, property.GetValue(defaults));
            }
        }
    }
}
