/*
 * Shows a running program as its icon: a single Image is the control's whole content, ProcessIcon
 * reads and writes that image's source, and the QoS group is taken from the Exe it wraps.
 */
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
        private readonly Image icon = new Image();

        public GameItem()
        {
            Content = icon;
        }

        public GQosExe Exe { get; set; }

        /// <summary>
        /// Read through Exe on every access rather than stored, so Exe must be set before this is
        /// used.
        /// </summary>
        public GQosGroupType GroupType => Exe.GroupType;

        public LevelType LevelType { get; set; }

        public ImageSource ProcessIcon
        {
            get => icon.Source;
            set => icon.Source = value;
        }

        public UIElement IconElement => icon;
    }
}
