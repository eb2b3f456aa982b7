using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Controls
{
    /// <summary>
    /// A link-styled toggle button.
    /// </summary>
    public class CloseLink : UserControl
    {
        public bool IsChecked { get; set; }

        public Brush ButtonBorderBrush_Checked { get; set; }

        public event EventHandler Checked;

        public event EventHandler Unchecked;

        public event EventHandler Click;

        public void GButton_MouseLeave(object sender, MouseEventArgs e)
        {
        }
    }
}
