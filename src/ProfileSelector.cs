using System.Windows.Controls;
using BririNor;

namespace App.Controls
{
    /// <summary>
    /// Chooses a profile; each item is a ComboBoxItem whose Tag is its ProfileType.
    /// </summary>
    public class ProfileSelector : ComboBox
    {
        public ProfileType SelectedType { get; set; }
    }
}
