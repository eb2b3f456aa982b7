/*
 * Exposes one AlertSettings instance, created with the object and never replaced, through a
 * read-only property.
 */
using GTBStudio.Lib;

namespace App.Controls
{
    internal class AlertConfig : GHelper<AlertConfig>
    {
        private readonly AlertSettings alertSettings = new AlertSettings();

        public AlertSettings AlertSettings
        {
            get { return alertSettings; }
        }
    }
}
