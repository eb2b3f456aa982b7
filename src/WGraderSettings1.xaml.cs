/*
 * A user control whose code only loads its XAML layout.
 */
using System.Windows.Controls;

namespace App.Controls;

public partial class ItemsPanel : UserControl
{
    public ItemsPanel()
    {
        InitializeComponent();
    }
}
