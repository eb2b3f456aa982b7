using System;
using System.Windows;

namespace App.Controls
{
    /// <summary>
    /// Makes the settings view a tab's Tag names.
    /// </summary>
    public static class akn
    {
        public static UIElement ghf(object tag)
        {
            throw new NotImplementedException();
        }
    }
}
