using System.Windows.Controls;
using App.Controls;

namespace BririNor.Controls.BriveriaRouterControl
{
    /// <summary>
    /// The list of routers found at this machine's gateways.
    /// </summary>
    public class BriveriaRouter : UserControl
    {
        public event ChangeEventHandler Click;
    }
}
