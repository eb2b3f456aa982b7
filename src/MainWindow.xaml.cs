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
        /// Every view is created anew on each visit, except ViewSwitcherPage: its inner frame hosts
        /// the pages that PageCache caches, so it is kept and shown again rather than handing them to a
        /// second frame.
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
                view = Application.LoadComponent(new Uri(tag, UriKind.Relative));
                if (view is ViewSwitcherPage)
                    views[tag] = view;
            }
            contentFrame.Navigate(view);
        }

        private void TitleBar_CloseClicked(object sender, EventArgs e)
        {
            Close();
        }
    }
}
