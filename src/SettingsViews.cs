/*
 * Maps a tab's Tag text to a new settings view on every call; a tag that is not one of the four
 * known strings, or is not a string at all, gives null.
 */
using System.Windows;

namespace App.Controls
{
    /// <summary>
    /// Makes the settings view a tab's Tag names.
    /// </summary>
    public static class SettingsViews
    {
        public static UIElement Create(object tag)
        {
            switch (tag as string)
            {
                case "general": return new GeneralSettingsPanel();
                case "booster": return new BoosterSettingsControl();
                case "qos": return new QosProfilesControl();
                case "about": return new ProductInfoControl();
                default: return null;
            }
        }
    }
}
