using System.Windows.Controls;

namespace App.Controls
{
    /// <summary>
    /// Chooses the program's language among the cultures whose string tables ship.
    /// </summary>
    public class LanguageSelector : ComboBox
    {
        public LanguageSelector()
        {
            DisplayMemberPath = "NativeName";
            ItemsSource = CultureCodes.Shipped;
        }
    }
}
