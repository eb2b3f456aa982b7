/*
 * Makes a user control clickable: releasing the left mouse button over it raises Click.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Controls
{
    /// <summary>
    /// A clickable text (its Content).
    /// </summary>
    public class ActionButton : UserControl
    {
        public ActionButton()
        {
            Cursor = Cursors.Hand;
            // Click fires on button release, not press, and carries empty event data.
            MouseLeftButtonUp += (s, e) => Click?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Click;
    }
}
