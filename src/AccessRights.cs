/*
 * Exposes one shared accessor, Empty, which returns string.Empty.
 */
namespace App.Controls
{
    public static class AccessRights
    {
        public static string Empty => string.Empty;
    }
}
