namespace App.Controls
{
    /// <summary>
    /// The alert settings (AlertConfig.AlertSettings).
    /// </summary>
    public class AlertSettings
    {
    }
}
