namespace App.Controls
{
    public static class AccessRights
    {
        public static string frx => string.Empty;
    }
}
