using System.Collections.Generic;
using System.Globalization;

namespace App.Controls
{
    /// <summary>
    /// Translates the program's texts for the current culture.
    /// </summary>
    public static class CultureUtil
    {
        /// <summary>
        /// The language the program's texts are written in; it needs no table.
        /// </summary>
        internal const string SourceCulture = "zh-CN";

        /// <summary>
        /// The shipped string tables by culture: source text or key to text. Only the texts and keys the
        /// code names are here; the hidden StringTable texts are not.
        /// </summary>
        internal static readonly Dictionary<string, Dictionary<string, string>> Tables = new Dictionary<string, Dictionary<string, string>>
        {
            ["en"] = new Dictionary<string, string>
            {
                ["范围：{0}-{1}"] = "Range: {0}-{1}",
                ["此操作可能影响到正在使用的功能\n\n确认后需要重新启动所选Profile下的正在使用此功能的网络\n\n请保存你的工作后操作\n\n你确认吗?"] =
                    "This may affect features in use.\n\nAfterwards the networks using this feature under the selected profile must restart.\n\nPlease save your work first.\n\nDo you want to continue?",
                ["是否要现在应用这些设置？"] = "Apply these settings now?",
                ["并发数最小值:{0} 最大值:{1}"] = "Concurrency minimum: {0} maximum: {1}",
                ["产品名称"] = "Product name",
                ["产品型号"] = "Product model",
                ["产品描述"] = "Product description",
                ["账号"] = "Account",
                ["注册日期"] = "Registered",
                ["使用期限"] = "Expires",
                ["容量"] = "Capacity",
                ["频率"] = "Frequency",
                ["{0}级"] = "Level {0}",
                ["表格"] = "Grid",
                ["报告"] = "Report",
                ["消息"] = "Message",
                ["FAN"] = "Fan",
                ["PERCENT"] = "Percent",
                ["USAGE"] = "Usage",
                ["SPEED"] = "Speed",
                ["RUNNING_TIME"] = "Running time",
                ["CPU"] = "CPU",
                ["GPU"] = "GPU",
                ["MEMORY"] = "Memory",
                ["FREQ"] = "Frequency",
                ["UPLOAD"] = "Upload",
                ["DOWNLOAD"] = "Download",
                ["READ"] = "Read",
                ["WRITE"] = "Write",
                ["TRACEROUTING"] = "Tracing the route to {0}...",
                ["FINISH_TRACEROUTING"] = "Trace route to {0} complete",
                ["FAILED_TRACEROUTING"] = "Trace route to {0} failed",
            },
        };

        /// <summary>
        /// Chosen once from the stored language (or the system's) among the shipped cultures; a
        /// changed language takes effect when the program restarts.
        /// </summary>
        public static CultureInfo CurrentCulture => CultureHolder.CurrentCulture ??= CultureCodes.ShippedCulture(ConfigHolder.Current.Language ?? CultureInfo.CurrentUICulture);

        public static string G(string text)
        {
            return text != null && Tables.TryGetValue(CurrentCulture.Name, out var table) && table.TryGetValue(text, out var translated) ? translated : text;
        }

        public static string GetString(string key)
        {
            return G(key);
        }

        public static string Translate(string key)
        {
            return GetString(key);
        }

        public static string R(string format, params object[] args)
        {
            return string.Format(CurrentCulture, G(format), args);
        }
    }
}
