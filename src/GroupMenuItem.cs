using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace App.Controls
{
    /// <summary>
    /// One QoS group of the group menu, with its icon and name.
    /// </summary>
    public class GroupMenuItem : UserControl
    {
        public ImageSource IconSource { get; set; }
        public ImageSource Icon_Hover { get; set; }
        public Orientation ContentOrientation { get; set; }
        public FontWeight TextFontWeight_Hover { get; set; }
        public FontWeight TextFontWeight_Unchecked { get; set; }
        public Thickness IconMargin { get; set; }
        public bool CheckEnabled { get; set; }
        public Brush TextForeground_Checked { get; set; }
        public Brush TextForeground_Unchecked { get; set; }
        public Brush TextForeground_Hover { get; set; }
        public Brush Background_Unchecked { get; set; }
        public Brush Background_Hover { get; set; }
        public TextBlock dir { get; } = new TextBlock();

        public event EventHandler GClick;
    }
}
