/*
 * Shows a placeholder over one of two stacked inputs, a plain text box or a password box, with
 * only one of them visible at a time. IsPassword picks which input is shown and clears both inputs
 * whenever it changes. The change handlers show PlaceHolder in placeholderBox while the visible
 * input is empty and blank it otherwise. Edits in either input are forwarded through this
 * control's TextChanged event, with the inner box as sender.
 */
namespace App.Controls {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;


    /// <summary>
    /// PlaceholderPasswordBox.xaml 的交互逻辑
    /// </summary>
    public partial class PlaceholderPasswordBox : UserControl
    {
        public static readonly DependencyProperty PlaceHolderProperty =
            DependencyProperty.Register(
                nameof(PlaceHolder),
                typeof(string),
                typeof(PlaceholderPasswordBox),
                new PropertyMetadata(null, OnPlaceholderChanged)
            );

        /// <summary>
        /// Defaults to false, so the change callback does not run for the initial state; the
        /// constructor sets the matching visibility instead.
        /// </summary>
        public static readonly DependencyProperty IsPasswordProperty =
            DependencyProperty.Register(
                nameof(IsPassword),
                typeof(bool),
                typeof(PlaceholderPasswordBox),
                new PropertyMetadata(false, OnIsPasswordChanged)
            );

        public string PlaceHolder
        {
            get => (string)GetValue(PlaceHolderProperty);
            set => SetValue(PlaceHolderProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public event EventHandler TextChanged;

        public PlaceholderPasswordBox()
        {
            InitializeComponent();
            // The forwarded sender is the inner box, not this control, and the args are that box's
            // own event args.
            this.plainTextBox.TextChanged += (s, e) => TextChanged?.Invoke(s, e);
            this.passwordBox.PasswordChanged += (s, e) => TextChanged?.Invoke(s, e);
            this.plainTextBox.Visibility = Visibility.Visible;
            this.passwordBox.Visibility = Visibility.Hidden;
            

        }

        private static void OnPlaceholderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = d as PlaceholderPasswordBox;
            if (box == null) return;
            box.placeholderBox.Text = (string)e.NewValue;
        }

        private static void OnIsPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = d as PlaceholderPasswordBox;
            if (box == null) return;

            // Both branches clear both inputs, so switching modes discards whatever was typed;
            // only the visibility of the two inputs differs.
            bool isPassword = (bool)e.NewValue;
            if (isPassword)
            {
                box.plainTextBox.Text = ""; // 清空文本
                box.plainTextBox.Visibility = Visibility.Hidden;
                box.passwordBox.Password = ""; // 清空密码
                box.passwordBox.Visibility = Visibility.Visible;
            }
            else
            {
                box.plainTextBox.Text = ""; // 清空文本
                box.plainTextBox.Visibility = Visibility.Visible;
                box.passwordBox.Password = ""; // 清空密码
                box.passwordBox.Visibility = Visibility.Hidden;
            }
        }



        private void Me_Loaded(object sender, RoutedEventArgs e)
        {
            // Sizes are taken once from ActualHeight at load and are not updated on later resizes;
            // a 30-high control gives a 15-high placeholder and 24-high inputs.
            this.placeholderBox.Height = this.ActualHeight - 15;
            this.plainTextBox.Height = this.ActualHeight - 6;
            this.passwordBox.Height = this.ActualHeight - 6;
        }

        private void Input_TextChanged(object sender, TextChangedEventArgs e)
        {
            // An empty or null Text shows PlaceHolder again, and any typed character blanks it.
            this.placeholderBox.Text = string.IsNullOrEmpty(this.plainTextBox.Text) ? this.PlaceHolder : "";
        }

        private void Pass_PasswordChanged(object sender, RoutedEventArgs e)
        {
            this.placeholderBox.Text = string.IsNullOrEmpty(this.passwordBox.Password) ? this.PlaceHolder : "";
        }

    }
}
