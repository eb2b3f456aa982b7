using System;
using System.Windows.Controls;

namespace App.Controls
{
    public class ActionButton : UserControl
    {
        public event EventHandler Click;
    }
}
