using System.Windows;

namespace App.Controls
{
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
        }
    }
}
