/*
 * A StackPanel whose automation peer reports Button as its control type and counts as a control
 * and content element only while the panel is visible. It exposes its children only when
 * IsChildrenExported is true and the panel is visible. The panel creates its peer once on demand
 * and keeps it, so its IsVisibleChanged handler can raise change events for both flags; visibility
 * changes before that point raise nothing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
namespace App.Controls;
public class AccessibleStackPanel : StackPanel
{
    private StackPanelAutomationPeer Peer
    {
        get;
        set;
    }

    /// <summary>
    /// 当前 StackPanel 中的子元素是否存在于自动化树中。
    /// </summary>
    public bool IsChildrenExported
    {
        get;
        set;
    }

    public AccessibleStackPanel()
    {
        IsVisibleChanged += IsVisibleChangedHandler;
    }

    /// <summary>
    /// Without a stored peer there is no listener to notify, so nothing is raised. The two flag
    /// events carry the IsVisible transition as their old and new values.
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
        // Lazy creation with reuse means the peer the visibility handler raises events on is the
        // same one returned to automation.
        return Peer ?? (Peer = new StackPanelAutomationPeer(this));
    }
}

public class StackPanelAutomationPeer : FrameworkElementAutomationPeer
{
    private AccessibleStackPanel StackPanelControl
    {
        get;
        set;
    }

    public StackPanelAutomationPeer(AccessibleStackPanel p) : base(p)
    {
        StackPanelControl = p;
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
        return StackPanelControl.IsVisible;
    }

    protected override bool IsContentElementCore()
    {
        return StackPanelControl.IsVisible;
    }

    /// <summary>
    /// Each failing condition returns a new empty list. Export is checked first, then visibility,
    /// and only a panel that passes both delegates to the base child collection.
    /// </summary>
    protected override List<AutomationPeer> GetChildrenCore()
    {
        if (!StackPanelControl.IsChildrenExported)
        {
            return new List<AutomationPeer>();
        }

        if (!StackPanelControl.IsVisible)
        {
            return new List<AutomationPeer>();
        }

        return base.GetChildrenCore();
    }
}
