using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Controls
{
    /// <summary>
    /// A menu that follows the hovered GameItem (czd).
    /// </summary>
    public class MenuBase : UserControl
    {
        public MenuBase()
        {
            Visibility = Visibility.Hidden;
            MouseLeave += MenuMouseLeave;
        }

        protected GameItem czd { get; set; }

        /// <summary>
        /// Shows the menu at the hovered item.
        /// </summary>
        public void Open(GameItem item)
        {
            czd = item;
            Visibility = Visibility.Visible;
            FollowIcon(item, EventArgs.Empty);
            R();
        }

        protected virtual void R()
        {
        }

        protected virtual void FollowIcon(object sender, EventArgs e)
        {
        }

        protected void MenuMouseLeave(object sender, MouseEventArgs e)
        {
            Visibility = Visibility.Hidden;
        }
    }
}
