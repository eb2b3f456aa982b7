/*
 * Event handler signatures for item events and for WPF navigation events.
 */
using System.Windows.Navigation;

namespace App.Controls
{
    public delegate void ItemEventHandler(object sender, ItemEventArgs e);
    public delegate void NavigationEventHandler(object sender, NavigationEventArgs e);
}
