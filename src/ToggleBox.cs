using System;
using System.Windows.Controls;

namespace App.Controls
{
    /// <summary>
    /// An on/off switch.
    /// </summary>
    public class ToggleBox : UserControl
    {
        public bool IsChecked { get; set; }

        public event EventHandler Changed;
    }
}
