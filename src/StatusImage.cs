/*
 * Image that collapses itself when it has no source at load and reports itself to UI Automation
 * only while visible. OnCreateAutomationPeer caches its peer so that the visibility handler can
 * raise property-change events on it. Until a peer exists, visibility changes raise nothing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace App.Controls;

public class StatusImage : Image
{
    public StatusImage()
    {
        IsVisibleChanged += IsVisibleChangedHandler;
        Loaded += OnLoaded;
    }

    private ImageAutomationPeer? Peer { get; set; }

    private void IsVisibleChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (Peer == null) return;
        Peer.RaisePropertyChangedEvent(AutomationElementIdentifiers.IsControlElementProperty, e.OldValue, e.NewValue);
        Peer.RaisePropertyChangedEvent(AutomationElementIdentifiers.IsContentElementProperty, e.OldValue, e.NewValue);
    }

    protected override AutomationPeer OnCreateAutomationPeer()
    {
        // Every request returns the same cached peer, and the visibility handler relies on that.
        return Peer ??= new StatusImageAutomationPeer(this);
    }
    private void OnLoaded(object s, RoutedEventArgs e)
    {
        // Checked on Loaded; setting Source afterwards does not undo the collapse.
        if (Source == null)
            Visibility = Visibility.Collapsed;
    }
}

public class StatusImageAutomationPeer : ImageAutomationPeer
{
    public StatusImageAutomationPeer(StatusImage image) : base(image)
    {
        ImageControl = image;
    }

    private StatusImage ImageControl { get; set; }

    protected override AutomationControlType GetAutomationControlTypeCore()
    {
        return AutomationControlType.Image;
    }

    protected override bool IsControlElementCore()
    {
        return ImageControl.IsVisible;
    }

    protected override bool IsContentElementCore()
    {
        return ImageControl.IsVisible;
    }

    protected override List<AutomationPeer> GetChildrenCore()
    {
        // A hidden image reports no children, in line with IsControlElementCore and
        // IsContentElementCore.
        return ImageControl.IsVisible ? base.GetChildrenCore() : [];
    }
}
