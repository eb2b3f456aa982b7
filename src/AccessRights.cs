namespace App.Controls
{
    public static class AccessRights
    {
        public static string frx => throw new System.NotImplementedException();
    }
}
