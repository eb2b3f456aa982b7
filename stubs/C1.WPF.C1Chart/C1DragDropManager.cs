// Stand-in for the commercial ComponentOne drag-and-drop manager (namespace C1.WPF), which no registry serves.
// Written from the program's callers only.
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF
{
    public delegate void DragDropEventHandler(object source, DragDropEventArgs e);

    public class DragDropEventArgs : System.EventArgs
    {
        public UIElement DragSource { get; set; }
        public UIElement DropTarget { get; set; }

        public Point GetPosition(UIElement relativeTo) => default;
    }

    public class C1DragDropManager
    {
        public Border SourceMarker { get; } = new Border();
        public Border TargetMarker { get; } = new Border();
        public Canvas Canvas { get; } = new Canvas();

        public event DragDropEventHandler DragStart;
        public event DragDropEventHandler DragDrop;
        public event DragDropEventHandler DragEnter;
        public event DragDropEventHandler DragLeave;

        public void RegisterDropTarget(UIElement target, bool register)
        {
        }
    }
}
