/*
 * Builds a drop-down that lists every ProfileType except None in enum order and starts on the
 * first of them; SelectedType maps between the selection and its enum through each item's Tag.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using BririNor;

namespace App.Controls
{
    /// <summary>
    /// Chooses a profile; each item is a ComboBoxItem whose Tag is its ProfileType.
    /// </summary>
    public class ProfileSelector : ComboBox
    {
        public ProfileSelector()
        {
            foreach (ProfileType profile in Enum.GetValues(typeof(ProfileType)))
            {
                if (profile != ProfileType.None) Items.Add(new ComboBoxItem { Content = profile.ToString(), Tag = profile });
            }
            SelectedIndex = 0;
        }

        public ProfileType SelectedType
        {
            // With no selection this reads as None.
            get { return SelectedItem is ComboBoxItem item ? (ProfileType)item.Tag : ProfileType.None; }
            // A value that has no item, None included, finds null here and so clears the
            // selection.
            set { SelectedItem = Items.OfType<ComboBoxItem>().FirstOrDefault(item => (ProfileType)item.Tag == value); }
        }
    }
}
