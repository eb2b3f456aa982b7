/*
 * A focusable menu entry that stacks an icon over or beside its text and restyles them on load,
 * hover and focus. The look is only recomputed on those events, so setting the brush, weight or
 * icon properties alone does not repaint it. A left-button release raises GClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace App.Controls
{
    /// <summary>
    /// One QoS group of the group menu, with its icon and name. Hover (with CheckEnabled) and
    /// focus show the hover icon, weight and colours.
    /// </summary>
    public class GroupMenuItem : UserControl
    {
        private readonly Image icon = new Image();
        private readonly StackPanel panel = new StackPanel();

        public GroupMenuItem()
        {
            Focusable = true;
            panel.Children.Add(icon);
            // TextLabel is created by its property initializer, which runs before this constructor
            // body, so it already exists here.
            panel.Children.Add(TextLabel);
            Content = panel;
            // Applies the configured unchecked look once the control is shown, before any mouse or
            // focus event has fired.
            Loaded += (s, e) => Refresh();
            MouseEnter += (s, e) => Refresh();
            MouseLeave += (s, e) => Refresh();
            GotFocus += (s, e) => Refresh();
            LostFocus += (s, e) => Refresh();
            MouseLeftButtonUp += (s, e) => GClick?.Invoke(this, EventArgs.Empty);
        }

        public string Text
        {
            get => TextLabel.Text;
            set => TextLabel.Text = value;
        }
        public ImageSource IconSource { get; set; }
        public ImageSource Icon_Hover { get; set; }
        public Orientation ContentOrientation
        {
            get => panel.Orientation;
            set => panel.Orientation = value;
        }
        public FontWeight TextFontWeight_Hover { get; set; }
        public FontWeight TextFontWeight_Unchecked { get; set; }
        public Thickness IconMargin
        {
            get => icon.Margin;
            set => icon.Margin = value;
        }
        public bool CheckEnabled { get; set; }
        public Brush TextForeground_Checked { get; set; }
        public Brush TextForeground_Unchecked { get; set; }
        public Brush TextForeground_Hover { get; set; }
        public Brush Background_Unchecked { get; set; }
        public Brush Background_Hover { get; set; }
        public TextBlock TextLabel { get; } = new TextBlock { VerticalAlignment = VerticalAlignment.Center };

        public event EventHandler GClick;

        private void Refresh()
        {
            // Both hover and check need CheckEnabled; with it false, every state keeps IconSource,
            // the unchecked weight, foreground and background.
            bool hover = CheckEnabled && IsMouseOver;
            bool check = CheckEnabled && IsFocused;
            icon.Source = hover || check ? Icon_Hover : IconSource;
            TextLabel.FontWeight = hover || check ? TextFontWeight_Hover : TextFontWeight_Unchecked;
            // Hover outranks focus for the text colour: a focused item under the mouse takes
            // TextForeground_Hover, while a focused item without the mouse takes
            // TextForeground_Checked.
            TextLabel.Foreground = hover ? TextForeground_Hover : check ? TextForeground_Checked : TextForeground_Unchecked;
            Background = hover || check ? Background_Hover : Background_Unchecked;
        }
    }
}
