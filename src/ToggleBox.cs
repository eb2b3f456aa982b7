/*
 * Wraps a check box as an on/off switch whose IsChecked reads and writes the box and whose Changed
 * event reports each flip.
 */
using System;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace App.Controls
{
    /// <summary>
    /// An on/off switch.
    /// </summary>
    public class ToggleBox : UserControl
    {
        private readonly CheckBox box = new CheckBox();

        public ToggleBox()
        {
            // Both directions raise the one Changed event, including flips made through the
            // IsChecked setter.
            box.Checked += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            box.Unchecked += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            Content = box;
        }

        public bool IsChecked
        {
            // A box in its undetermined state reads as off.
            get { return box.IsChecked == true; }
            set { box.IsChecked = value; }
        }

        public event EventHandler Changed;

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new ImageControlAutomationPeer(this);
        }
    }
}
