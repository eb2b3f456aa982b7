/*
 * A TextBlock that creates its automation peer on first request and keeps that instance. When its
 * visibility changes, the same peer raises change events for the control-element and
 * content-element properties.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace App.Controls
{
    public class AccessibleTextBlock : TextBlock
    {
        private AccessibleTextBlockPeer peer;
        public AccessibleTextBlock()
        {
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(IsVisibleChangedHandler);
        }

        private AccessibleTextBlockPeer Peer
        {
            get { return peer; }
            set { peer = value; }
        }

        private void IsVisibleChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Peer != null)
            {
                // The old and new visibility booleans are passed as the old and new property
                // values. Before any peer has been requested, nothing is raised.
                Peer.RaisePropertyChangedEvent(AutomationElementIdentifiers.IsControlElementProperty, e.OldValue, e.NewValue);
                Peer.RaisePropertyChangedEvent(AutomationElementIdentifiers.IsContentElementProperty, e.OldValue, e.NewValue);
            }
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Reusing one peer means the events raised in the visibility handler come from the
            // instance that clients already hold.
            if (Peer == null) { Peer = new AccessibleTextBlockPeer(this); }
            return Peer;
        }
    }
}
