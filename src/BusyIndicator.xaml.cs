using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace App.Controls
{
    /// <summary>
    /// Used for a loading spinner control.
    /// </summary>
    public partial class BusyIndicator : UserControl
    {
        /// <summary>
        /// This guards against restarting the storyboard when ShowControl is called repeatedly.
        /// </summary>
        private bool isShown;

        public BusyIndicator()
        {
            this.DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// Shows this instance and performs storyboard animation.
        /// </summary>
        public void ShowControl()
        {
            if (isShown) { return; }
            isShown = true;
            this.Visibility = Visibility.Visible;
            contentGrid.Visibility = Visibility.Visible;
            Storyboard story = (Storyboard)(this.FindResource("AnimationStory"));
            story.Begin(this, true);
        }

        /// <summary>
        /// Hides this instance and stops any storyboard animation.
        /// </summary>
        public void HideControl()
        {
            // Stopping the storyboard resets the rotation. Calling this while the indicator is
            // already hidden is harmless.
            Storyboard story = (Storyboard)(FindResource("AnimationStory"));
            story.Stop(this);
            contentGrid.Visibility = Visibility.Collapsed;
            this.Visibility = Visibility.Collapsed;
            isShown = false;
        }
    }
}
