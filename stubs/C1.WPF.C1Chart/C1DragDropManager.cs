// Stand-in for the commercial ComponentOne drag-and-drop manager (namespace C1.WPF), which no registry serves.
// Written from the program's callers only. A drag starts when the mouse moves with the left button pressed
// over a registered source; the markers then ride on Canvas, laid over the source's window, and the target
// marker follows the pointer. Entering and leaving a registered target raise DragEnter and DragLeave; the
// release raises DragDrop (DropTarget is the target under the pointer, or null).
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF
{
    public delegate void DragDropEventHandler(object source, DragDropEventArgs e);

    public class DragDropEventArgs : System.EventArgs
    {
        private readonly MouseEventArgs mouse;

        public DragDropEventArgs(UIElement dragSource, UIElement dropTarget, MouseEventArgs mouse)
        {
            DragSource = dragSource;
            DropTarget = dropTarget;
            this.mouse = mouse;
        }

        public UIElement DragSource { get; }
        public UIElement DropTarget { get; }

        public Point GetPosition(UIElement relativeTo) => mouse.GetPosition(relativeTo);
    }

    public class C1DragDropManager
    {
        private readonly List<UIElement> targets = new List<UIElement>();
        private UIElement source;
        private UIElement target;
        private UIElement root;
        private Overlay overlay;
        private Point start;
        private Point origin;

        public C1DragDropManager()
        {
            Canvas.Background = Brushes.Transparent;
            Canvas.Children.Add(SourceMarker);
            Canvas.Children.Add(TargetMarker);
            Canvas.MouseMove += Canvas_MouseMove;
            Canvas.MouseLeftButtonUp += Canvas_MouseLeftButtonUp;
        }

        public Border SourceMarker { get; } = new Border();
        public Border TargetMarker { get; } = new Border();
        public Canvas Canvas { get; } = new Canvas();

        public event DragDropEventHandler DragStart;
        public event DragDropEventHandler DragDrop;
        public event DragDropEventHandler DragEnter;
        public event DragDropEventHandler DragLeave;

        /// <summary>
        /// The flag's meaning is not visible from the callers; either value registers the target.
        /// </summary>
        public void RegisterDropTarget(UIElement target, bool flag)
        {
            targets.Add(target);
        }

        public void RegisterDragSource(UIElement source)
        {
            source.MouseMove += Source_MouseMove;
        }

        private void Source_MouseMove(object sender, MouseEventArgs e)
        {
            if (source != null || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            UIElement item = (UIElement)sender;
            root = Window.GetWindow(item)?.Content as UIElement;
            if (root == null)
            {
                return;
            }
            source = item;
            start = e.GetPosition(root);
            origin = item.TranslatePoint(new Point(), root);
            Place(SourceMarker, origin);
            SourceMarker.Width = item.RenderSize.Width;
            SourceMarker.Height = item.RenderSize.Height;
            Place(TargetMarker, origin);
            overlay = new Overlay(root, Canvas);
            Canvas.CaptureMouse();
            DragStart?.Invoke(this, new DragDropEventArgs(source, null, e));
        }

        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (source == null)
            {
                return;
            }
            Place(TargetMarker, origin + (e.GetPosition(root) - start));
            UIElement over = targets.FirstOrDefault(t => t.IsVisible && new Rect(t.RenderSize).Contains(e.GetPosition(t)));
            if (over == target)
            {
                return;
            }
            if (target != null)
            {
                DragLeave?.Invoke(this, new DragDropEventArgs(source, target, e));
            }
            target = over;
            if (target != null)
            {
                DragEnter?.Invoke(this, new DragDropEventArgs(source, target, e));
            }
        }

        private void Canvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (source == null)
            {
                return;
            }
            DragDrop?.Invoke(this, new DragDropEventArgs(source, target, e));
            Canvas.ReleaseMouseCapture();
            overlay.Close();
            source = null;
            target = null;
        }

        private static void Place(UIElement marker, Point at)
        {
            Canvas.SetLeft(marker, at.X);
            Canvas.SetTop(marker, at.Y);
        }

        /// <summary>
        /// Lays the canvas over the whole window content.
        /// </summary>
        private sealed class Overlay : Adorner
        {
            private readonly UIElement child;

            public Overlay(UIElement adorned, UIElement child) : base(adorned)
            {
                this.child = child;
                AddVisualChild(child);
                AdornerLayer.GetAdornerLayer(adorned).Add(this);
            }

            public void Close()
            {
                AdornerLayer.GetAdornerLayer(AdornedElement).Remove(this);
                RemoveVisualChild(child);
            }

            protected override int VisualChildrenCount => 1;

            protected override Visual GetVisualChild(int index) => child;

            protected override Size ArrangeOverride(Size finalSize)
            {
                child.Arrange(new Rect(finalSize));
                return finalSize;
            }
        }
    }
}
