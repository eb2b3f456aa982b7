using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Controls
{
    /// <summary>
    /// A menu that follows the hovered GameItem (czd).
    /// </summary>
    public class MenuBase : UserControl
    {
        protected GameItem czd { get; set; }

        protected virtual void R()
        {
        }

        protected virtual void FollowIcon(object sender, EventArgs e)
        {
        }

        protected void MenuMouseLeave(object sender, MouseEventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
