using System;
using System.Globalization;
using BririNor;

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
        public event ConfigMessageHandler gqk;

        public bool gqa { get; set; }
        public bool gqh { get; set; }
        public bool gqi { get; set; }
        public int gqf { get; set; }
        public bool gqb { get; set; }
        public int gqg { get; set; }
        public int gqj { get; set; }
        public ProfileType RunningProfile { get; set; }
        public ProfileType gpu { get; set; }
        public bool gqe { get; set; }
        public bool gpr { get; set; }
        public MainWindowCloseMode gps { get; set; }
        public bool gpw { get; set; }
        public CultureInfo gpt { get; set; }
        public bool gpm { get; set; }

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
            return new Config();
        }

        public void bsu()
        {
            throw new NotImplementedException();
        }

        public void bsv()
        {
            throw new NotImplementedException();
        }
    }
}
