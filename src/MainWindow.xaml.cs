using System;
using System.Windows;
using System.Windows.Controls;

namespace App.Controls
{
    /// <summary>
    /// The main window: a title bar, one button per top-level view and the frame that shows it.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Nav_Click(object sender, RoutedEventArgs e)
        {
            contentFrame.Source = new Uri((string)((Button)sender).Tag, UriKind.Relative);
        }

        private void TitleBar_CloseClicked(object sender, EventArgs e)
        {
            Close();
        }
    }
}
