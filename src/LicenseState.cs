namespace App.Controls
{
    /// <summary>
    /// Whether licence-gated features may run; closed unless the licence service confirmed a licence.
    /// </summary>
    public static class LicenseState
    {
        public static bool IsAllowed => LicenseProvider.GetCurrentLicense() != null;

        public static bool got { get; set; }
    }
}
