using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace App.Controls
{
    public class LicenseInfo
    {
        public string id { get; set; }
    }

    /// <summary>
    /// The licence the licence service confirmed in this run; none until it does.
    /// </summary>
    public static class LicenseProvider
    {
        private static LicenseInfo current;

        public static LicenseInfo GetCurrentLicense()
        {
            return current;
        }

        internal static void Confirm(ConfigResponse info)
        {
            if (!string.IsNullOrEmpty(info?.lic_ac))
            {
                current = new LicenseInfo { id = info.lic_ac };
            }
        }
    }

    public static class clsHost
    {
        /// <summary>
        /// A stable identifier of this machine: a hash of the system's machine id (Windows'
        /// MachineGuid), or of the machine name where there is none.
        /// </summary>
        public static string HostSignature { get; } = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(
            (OperatingSystem.IsWindows() ? Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography", "MachineGuid", null) as string : null) ?? Environment.MachineName)));
    }

    public class SupporterMgr
    {
        /// <summary>
        /// Asks the licence service for this machine's licence; supporter features open once it confirms one.
        /// </summary>
        public async void UnlockSupporter()
        {
            try
            {
                await ServiceProbe.cbx();
            }
            catch (Exception)
            {
            }
        }
    }
}
