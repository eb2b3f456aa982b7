using System.Windows;

namespace App.Controls
{
    /// <summary>
    /// Shows the product and licence information (ProductInfoControl), titled after its mode or,
    /// when opened from the subscription link, "Subscription".
    /// </summary>
    public class InfoDialog : Window
    {
        public enum DialogMode
        {
            Info,
        }

        public enum DialogPlacement
        {
            Default, Subscription,
        }

        public InfoDialog(DialogMode mode, DialogPlacement placement)
        {
            this.Title = placement == DialogPlacement.Subscription ? placement.ToString() : mode.ToString();
            this.Owner = Application.Current?.MainWindow;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.SizeToContent = SizeToContent.WidthAndHeight;
            this.ResizeMode = ResizeMode.NoResize;
            this.Content = new ProductInfoControl();
        }
    }
}
