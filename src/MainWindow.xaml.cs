using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace App.Controls
{
    /// <summary>
    /// The main window: a title bar, one button per top-level view and the frame that shows it.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// One instance per view, so a view's own frame keeps the page it already hosts.
        /// </summary>
        private readonly Dictionary<string, object> views = new Dictionary<string, object>();

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Nav_Click(object sender, RoutedEventArgs e)
        {
            string tag = (string)((Button)sender).Tag;
            if (!views.TryGetValue(tag, out object view))
            {
                views[tag] = view = Application.LoadComponent(new Uri(tag, UriKind.Relative));
            }
            contentFrame.Navigate(view);
        }

        private void TitleBar_CloseClicked(object sender, EventArgs e)
        {
            Close();
        }
    }
}
