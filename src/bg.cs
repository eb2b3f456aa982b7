namespace App.Controls
{
    /// <summary>
    /// The alert settings (AlertConfig.AlertSettings).
    /// </summary>
    public class bg
    {
    }

    public static class ani
    {
        public static ulong[] gkj(int length) => new ulong[length];
    }
}
