/*
 * A menu that starts hidden, is shown over a GameItem by Open and hides again as soon as the mouse
 * leaves it; subclasses place and focus it through the two virtual hooks, which do nothing here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Controls
{
    /// <summary>
    /// A menu that follows the hovered GameItem (CurrentItem).
    /// </summary>
    public class MenuBase : UserControl
    {
        public MenuBase()
        {
            Visibility = Visibility.Hidden;
            MouseLeave += MenuMouseLeave;
        }

        protected GameItem CurrentItem { get; set; }

        /// <summary>
        /// Shows the menu at the hovered item.
        /// </summary>
        public void Open(GameItem item)
        {
            // Set before the hooks run, so overrides of FollowIcon and FocusCurrentGroup can read
            // CurrentItem.
            CurrentItem = item;
            Visibility = Visibility.Visible;
            FollowIcon(item, EventArgs.Empty);
            FocusCurrentGroup();
        }

        protected virtual void FocusCurrentGroup()
        {
        }

        /// <summary>
        /// Has an event handler's shape; Open calls it with the item as sender.
        /// </summary>
        protected virtual void FollowIcon(object sender, EventArgs e)
        {
        }

        protected void MenuMouseLeave(object sender, MouseEventArgs e)
        {
            Visibility = Visibility.Hidden;
        }
    }
}
