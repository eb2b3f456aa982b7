/*
 * Shows one tile per level as a drop-target overlay while a GameItem is dragged, and reports which
 * level the item was dropped on. The constructor pairs each LevelType value with the LevelTile
 * whose Tag matches it, registers those tiles with the C1 drag manager and hooks its drag events.
 * When a drag starts, the handler records the item's level in sourceLevel, checks that level's
 * tile, shows the panel and puts the item's icon under the pointer. Entering a tile highlights it,
 * a drop raises DropTarget, and releasing the left button on the drag canvas raises End and hides
 * the panel.
 */
using System;
using System.Linq;

namespace App.Controls;

public partial class LevelDropPanel : System.Windows.Controls.UserControl
{
    private class LevelSlot
    {
        public BririNor.LevelType Level { get; set; }
        public LevelTile border { get; set; }
    }

    public delegate void BeginHandler();

    public delegate void EndHandler();

    public delegate void DropHandler(GameItem src, BririNor.LevelType level_type);

    private bool isOverTarget;

    private BririNor.LevelType sourceLevel;

    private double markerSize;

    private readonly LevelSlot[] slots;

    private readonly C1.WPF.C1DragDropManager dragManager;

    public LevelDropPanel()
    {
        markerSize = 32.0;
        // Slots are indexed by (int)level, so the LevelType values must run from 0 to Length-1
        // with no gaps.
        slots = new LevelSlot[Enum.GetValues(typeof(BririNor.LevelType)).Length];
        dragManager = new C1.WPF.C1DragDropManager();
        InitializeComponent();
        foreach (var m in Enum.GetValues(typeof(BririNor.LevelType)).Cast<BririNor.LevelType>())
        {
            // Each slot takes the first LevelTile in LevelPanel whose Tag converts to the same
            // integer as the level, so every level needs a tile with a matching Tag.
            slots[(int)m] = new LevelSlot()
            {
                Level = m,
                border = LevelPanel.Children.OfType<LevelTile>().Where((LevelTile v) => (int)v.Tag == (int)m).First()
            };
            if (slots[(int)m].border != null)
            {
                DragManager.RegisterDropTarget(slots[(int)m].border, false);
            }
        }
        DragManager.SourceMarker.BorderThickness = new System.Windows.Thickness(1.0);
        DragManager.SourceMarker.Background = System.Windows.Media.Brushes.Transparent;
        DragManager.DragStart += DdmDragStart;
        DragManager.DragDrop += DdmDragDrop;
        DragManager.DragEnter += DdmDragEnter;
        DragManager.DragLeave += DdmDragLeave;
        DragManager.Canvas.MouseLeftButtonUp += Canvas_MouseLeftButtonUp;
    }

    public event BeginHandler Begin;

    public event EndHandler End;

    public event DropHandler DropTarget;

    public C1.WPF.C1DragDropManager DragManager => dragManager;

    private void DdmDragStart(object source, C1.WPF.DragDropEventArgs e)
    {
        GameItem vSource = e.DragSource as GameItem;
        // PowerSave is used when the drag source is not a GameItem.
        sourceLevel = BririNor.LevelType.PowerSave;
        if (vSource != null)
        {
            sourceLevel = vSource.LevelType;
        }
        NotifyDropTarget();
        Visibility = System.Windows.Visibility.Visible;
        System.Windows.Point sPos = e.GetPosition(vSource);
        DragManager.TargetMarker.BorderThickness = new System.Windows.Thickness(1.0);
        DragManager.TargetMarker.Height = markerSize;
        DragManager.TargetMarker.Width = markerSize;
        DragManager.TargetMarker.Background = System.Windows.Media.Brushes.Transparent;
        // The margin centers the marker on the pointer position relative to the source; with
        // markerSize 32 and a pointer at (50, 20), the margin is (34, 4).
        DragManager.TargetMarker.Margin = new System.Windows.Thickness(sPos.X - markerSize / 2.0, sPos.Y - markerSize / 2.0, 0.0, 0.0);
        DragManager.TargetMarker.Child = new System.Windows.Controls.Image
        {
            Source = vSource?.ProcessIcon
        };
        Begin?.Invoke();
    }

    private void DdmDragEnter(object source, C1.WPF.DragDropEventArgs e)
    {
        isOverTarget = true;
        LevelTile vTarget = e.DropTarget as LevelTile;
        if (vTarget != null)
        {
            NotifyDropTarget((BririNor.LevelType)vTarget.Tag);
        }
    }

    private void DdmDragLeave(object source, C1.WPF.DragDropEventArgs e)
    {
        // Highlights are reset here only while isOverTarget is false; DdmDragEnter sets it and
        // only DdmDragDrop clears it.
        if (!isOverTarget)
        {
            NotifyDropTarget();
        }
    }

    private void DdmDragDrop(object source, C1.WPF.DragDropEventArgs e)
    {
        isOverTarget = false;
        LevelTile vTarget = e.DropTarget as LevelTile;
        GameItem vSource = e.DragSource as GameItem;
        if (vSource != null && vTarget != null)
        {
            // The tile's Tag is cast back to the level that subscribers receive.
            DropTarget?.Invoke(vSource, (BririNor.LevelType)vTarget.Tag);
        }
    }

    /// <summary>
    /// Clears the check mark and background of every tile, then checks the tile for the dragged
    /// item's own level.
    /// </summary>
    private void NotifyDropTarget()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].border.IsChecked = false;
            slots[i].border.Background = System.Windows.Media.Brushes.Transparent;
        }
        slots[(int)sourceLevel].border.IsChecked = true;
    }

    private void NotifyDropTarget(BririNor.LevelType level)
    {
        NotifyDropTarget();
        // The reset runs first, so only one tile is purple at a time.
        slots[(int)level].border.Background = System.Windows.Media.Brushes.Purple;
    }

    private void Canvas_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        End?.Invoke();
        Visibility = System.Windows.Visibility.Collapsed;
    }
}
