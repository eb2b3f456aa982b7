using System;

namespace App.Controls
{
    public class LicenseInfo
    {
        public string id { get; set; }
    }

    public static class LicenseProvider
    {
        public static LicenseInfo GetCurrentLicense()
        {
            throw new NotImplementedException();
        }
    }

    public static class clsHost
    {
        public static string HostSignature => throw new NotImplementedException();
    }

    public class SupporterMgr
    {
        public void UnlockSupporter()
        {
            throw new NotImplementedException();
        }
    }
}
