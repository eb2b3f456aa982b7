using System.Threading.Tasks;

namespace App.Controls
{
    public partial class ServiceProbe
    {
        /// <summary>
        /// FetchConfigAsync under another name; a reply naming a licence account confirms that licence.
        /// </summary>
        public static async Task<ConfigResponse> cbx()
        {
            ConfigResponse info = await FetchConfigAsync();
            LicenseProvider.Confirm(info);
            return info;
        }

        /// <summary>
        /// Turns a version text ("1.2.3") into a number that orders versions: four parts of 16 bits,
        /// missing or non-numeric parts counting as 0.
        /// </summary>
        public static long VersionNumber(string version)
        {
            string[] parts = version.Split('.');
            long number = 0;
            for (int i = 0; i < 4; i++)
            {
                number = number * 65536 + (i < parts.Length && int.TryParse(parts[i], out int part) ? part : 0);
            }
            return number;
        }
    }
}
