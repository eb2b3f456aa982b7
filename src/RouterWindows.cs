using System.Windows;

namespace App.Controls
{
    public class GameboostWindow : Window
    {
        public GameboostWindow(GatewayInfo routerInfo)
        {
        }
    }

    public class GeforceNowWindow : Window
    {
        public GeforceNowWindow(GatewayInfo routerInfo)
        {
        }
    }
}
