/*
 * A DockPanel whose UI Automation peer reports it as a Group, as a control and content element
 * only while it is visible, and with no children unless IsChildrenExported is set. The panel
 * creates its peer lazily and keeps it, so its visibility handler can raise change events for both
 * element flags on that same peer. Visibility changes that happen before any peer has been
 * requested raise nothing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
namespace App.Controls;
public class AccessibleDockPanel : DockPanel
{
    private DockPanelAutomationPeer Peer
    {
        get;
        set;
    }

    /// <summary>
    /// 当前 Dock 面板中的子元素是否存在于自动化树中。
    /// </summary>
    public bool IsChildrenExported
    {
        get;
        set;
    }

    public AccessibleDockPanel()
    {
        IsVisibleChanged += IsVisibleChangedHandler;
    }

    /// <summary>
    /// IsVisibleChanged supplies the old and new IsVisible booleans. They are passed as the old and
    /// new values of both flags because the peer's IsControlElementCore and IsContentElementCore
    /// simply return IsVisible.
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
        // The peer is built on the first request and reused afterwards, so later visibility events
        // reach the instance that automation clients already hold.
        return Peer ?? (Peer = new DockPanelAutomationPeer(this));
    }
}

public class DockPanelAutomationPeer : FrameworkElementAutomationPeer
{
    private AccessibleDockPanel GDockPanelControl
    {
        get;
        set;
    }

    public DockPanelAutomationPeer(AccessibleDockPanel p) : base(p)
    {
        GDockPanelControl = p;
    }

    protected override AutomationControlType GetAutomationControlTypeCore()
    {
        return AutomationControlType.Group;
    }

    protected override string GetLocalizedControlTypeCore()
    {
        return base.GetLocalizedControlTypeCore();
    }

    protected override bool IsControlElementCore()
    {
        return GDockPanelControl.IsVisible;
    }

    protected override bool IsContentElementCore()
    {
        return GDockPanelControl.IsVisible;
    }

    protected override List<AutomationPeer> GetChildrenCore()
    {
        // Children are withheld unless they are exported and the panel is visible. Each refusal
        // returns a fresh empty list; otherwise the base peer gathers the child peers.
        if (!GDockPanelControl.IsChildrenExported)
        {
            return new List<AutomationPeer>();
        }

        if (!GDockPanelControl.IsVisible)
        {
            return new List<AutomationPeer>();
        }

        return base.GetChildrenCore();
    }
}
