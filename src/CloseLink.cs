using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace App.Controls
{
    /// <summary>
    /// A link-styled toggle button showing its Content, underlined while checked or hovered. A click
    /// toggles it; links of one GroupName in one panel act as tabs: a click only checks, and
    /// checking one unchecks the others.
    /// </summary>
    public class CloseLink : UserControl
    {
        private bool isChecked;

        public CloseLink()
        {
            Cursor = Cursors.Hand;
            Background = Brushes.Transparent;
            BorderThickness = new Thickness(0, 0, 0, 2);
            BorderBrush = Brushes.Transparent;
            MouseEnter += (s, e) => BorderBrush = ButtonBorderBrush_Checked;
            MouseLeave += GButton_MouseLeave;
            MouseLeftButtonUp += (s, e) =>
            {
                Click?.Invoke(this, EventArgs.Empty);
                IsChecked = GroupName != null || !IsChecked;
            };
        }

        public string GroupName { get; set; }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                GButton_MouseLeave(this, null);
                if (!value)
                {
                    Unchecked?.Invoke(this, EventArgs.Empty);
                    return;
                }
                if (GroupName != null && Parent is Panel panel)
                {
                    foreach (var other in panel.Children.OfType<CloseLink>().Where(o => o != this && o.GroupName == GroupName))
                    {
                        other.IsChecked = false;
                    }
                }
                Checked?.Invoke(this, EventArgs.Empty);
            }
        }

        public Brush ButtonBorderBrush_Checked { get; set; } = Brushes.SteelBlue;

        public event EventHandler Checked;

        public event EventHandler Unchecked;

        public event EventHandler Click;

        /// <summary>
        /// Shows the checked state again once the pointer has left.
        /// </summary>
        public void GButton_MouseLeave(object sender, MouseEventArgs e)
        {
            BorderBrush = IsChecked ? ButtonBorderBrush_Checked : Brushes.Transparent;
        }
    }
}
