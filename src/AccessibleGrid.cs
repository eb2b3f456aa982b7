/*
 * A Grid whose automation peer reports Button as its control type and takes its name from
 * CultureUtil.G with Name.Grid. It counts as a control and content element only while the grid is
 * visible, and it hides its children unless IsChildrenExported is true. The grid creates one peer
 * lazily and keeps it, so its IsVisibleChanged handler can raise change events for both element
 * flags; changes made before any peer exists raise nothing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using BririNor;
namespace App.Controls;
public class AccessibleGrid : Grid
{
    private GridAutomationPeer Peer
    {
        get;
        set;
    }

    /// <summary>
    /// 当前 Grid 中的子元素是否存在于自动化树中。
    /// </summary>
    public bool IsChildrenExported
    {
        get;
        set;
    }

    public AccessibleGrid()
    {
        IsVisibleChanged += IsVisibleChangedHandler;
    }

    /// <summary>
    /// The old and new IsVisible values serve as the old and new values of both flags, because the
    /// peer computes each flag directly from IsVisible.
    /// </summary>
    private void IsVisibleChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (Peer != null)
        {
            Peer.RaisePropertyChangedEvent(AutomationElementIdentifiers.IsControlElementProperty, e.OldValue, e.NewValue);
            Peer.RaisePropertyChangedEvent(AutomationElementIdentifiers.IsContentElementProperty, e.OldValue, e.NewValue);
        }
    }

    protected override AutomationPeer OnCreateAutomationPeer()
    {
        // The peer is created once and then returned on every later call, which keeps the
        // reference the visibility handler uses.
        return Peer ?? (Peer = new GridAutomationPeer(this));
    }
}

public class GridAutomationPeer : FrameworkElementAutomationPeer
{
    private AccessibleGrid GridControl
    {
        get;
        set;
    }

    public GridAutomationPeer(AccessibleGrid p) : base(p)
    {
        GridControl = p;
    }

    /// <summary>
    /// The name does not come from the grid's own Name or content. It is always the value
    /// CultureUtil.G returns for Name.Grid.
    /// </summary>
    protected override string GetNameCore()
    {
        return CultureUtil.G(Name.Grid);
    }

    protected override AutomationControlType GetAutomationControlTypeCore()
    {
        return AutomationControlType.Button;
    }

    protected override string GetLocalizedControlTypeCore()
    {
        return base.GetLocalizedControlTypeCore();
    }

    protected override bool IsControlElementCore()
    {
        return GridControl.IsVisible;
    }

    protected override bool IsContentElementCore()
    {
        return GridControl.IsVisible;
    }

    /// <summary>
    /// Either failing condition, not exported or not visible, yields a new empty list, so no child
    /// peers are built. Only when both conditions pass does the base implementation collect them.
    /// </summary>
    protected override List<AutomationPeer> GetChildrenCore()
    {
        if (!GridControl.IsChildrenExported)
        {
            return new List<AutomationPeer>();
        }

        if (!GridControl.IsVisible)
        {
            return new List<AutomationPeer>();
        }

        return base.GetChildrenCore();
    }
}
