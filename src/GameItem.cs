using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BririNor;
using GTB.Hermes.Qos;

namespace App.Controls
{
    /// <summary>
    /// A running program of the QoS engine, shown with its icon.
    /// </summary>
    public class GameItem : UserControl
    {
        public GQosExe Exe { get; set; }

        public GQosGroupType GroupType => Exe.GroupType;

        public LevelType LevelType { get; set; }

        public ImageSource ProcessIcon { get; set; }

        public UIElement cya => this;
    }
}
