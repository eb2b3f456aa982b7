/*
 * A page whose code only loads its XAML layout.
 */
using System.Windows.Controls;

namespace App.Controls;

/// <summary>
/// StartupPage.xaml 的交互逻辑
/// </summary>
public partial class StartupPage : Page
{
    public StartupPage()
    {
        InitializeComponent();
    }
}
