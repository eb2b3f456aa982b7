/*
 * A UserControl that lets its user choose how UI Automation sees it: control type, whether it
 * counts as a control or content element, and whether its children are exposed. A paired peer
 * class reads these settings whenever the automation framework queries it. OnCreateAutomationPeer
 * creates that peer once and caches it, so the visibility handler can raise IsControlElement and
 * IsContentElement change events through the same peer. Before any peer exists, visibility changes
 * raise nothing.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace App.Controls
{
    public class AccessibleControl : UserControl
    {
        private bool _narratorFocusable;
        private bool _isChildrenExported;
        private AutomationControlType _controlType;
        /// <summary>
        /// Null makes the peer defer to the base UserControlAutomationPeer answer, true reports the
        /// element only while visible, and false hides it.
        /// </summary>
        private bool? _isControlElement;
        private bool? _isContentElement;
        /// <summary>
        /// Created lazily by OnCreateAutomationPeer and reused afterwards; stays null until
        /// automation first asks for a peer.
        /// </summary>
        private AccessibleControlPeer _peer;

        /// <summary>
        /// Initializes the CustomControl
        /// </summary>
        public AccessibleControl()
        {
            _narratorFocusable = false;
            _controlType = AutomationControlType.Custom;
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(IsVisibleChangedHandler);
        }

        /// <summary>
        /// Determines whether the narrator is able to access the CustomControl.
        /// </summary>
        public bool NarratorFocusable
        {
            get { return _narratorFocusable; }
            set { _narratorFocusable = value; }
        }

        /// <summary>
        /// Determines whether the children of the CustomControl are accessible through Narrator. This property is used by AutomationPeer
        /// </summary>
        public bool IsChildrenExported
        {
            get { return _isChildrenExported; }
            set { _isChildrenExported = value; }
        }

        /// <summary>
        /// Determines the ControlType of the CustomControl. This property is used by AutomationPeer
        /// </summary>
        public AutomationControlType ControlType
        {
            get { return _controlType; }
            set { _controlType = value; }
        }

        public bool? IsControlElement
        {
            get { return _isControlElement; }
            set { _isControlElement = value; }
        }

        public bool? IsContentElement
        {
            get { return _isContentElement; }
            set { _isContentElement = value; }
        }

        private AccessibleControlPeer Peer
        {
            get { return _peer; }
            set { _peer = value; }
        }

        private void IsVisibleChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Peer != null)
            {
                // Passes the old and new IsVisible booleans as the property values, which matches
                // what the peer reports when the matching flag is true.
                Peer.RaisePropertyChangedEvent(AutomationElementIdentifiers.IsControlElementProperty, e.OldValue, e.NewValue);
                Peer.RaisePropertyChangedEvent(AutomationElementIdentifiers.IsContentElementProperty, e.OldValue, e.NewValue);
            }
        }

        /// <summary>
        /// Creates the automation peer for the CustomControl
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Caching lets IsVisibleChangedHandler raise events on the same peer instance returned
            // here.
            if (Peer == null)
                Peer = new AccessibleControlPeer(this);
            return Peer;
        }
    }

    public class AccessibleControlPeer : UserControlAutomationPeer
    {
        private AccessibleControl _customControl;

        public AccessibleControlPeer(AccessibleControl owner) : base(owner)
        {
            // Kept typed so the overrides can read the owner's settings without casting Owner.
            CustomControl = owner;
        }

        private AccessibleControl CustomControl
        {
            get { return _customControl; }
            set { _customControl = value; }
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return CustomControl.ControlType;
        }

        protected override string GetLocalizedControlTypeCore()
        {
            return base.GetLocalizedControlTypeCore();
        }

        protected override bool IsControlElementCore()
        {
            // Example: with IsControlElement true and the control collapsed this returns false,
            // and it returns true again once the control is visible.
            if (CustomControl.IsControlElement != null)
            {
                if ((bool)CustomControl.IsControlElement)
                    return ((UIElement)Owner).IsVisible;
                return false;
            }

            return base.IsControlElementCore();
        }

        protected override bool IsContentElementCore()
        {
            if (CustomControl.IsContentElement != null)
            {
                if ((bool)CustomControl.IsContentElement)
                    return ((UIElement)Owner).IsVisible;
                return false;
            }

            return base.IsContentElementCore();
        }

        protected override System.Collections.Generic.List<AutomationPeer> GetChildrenCore()
        {
            // Children stay hidden unless exported, which is off by default, and also while the
            // control is not visible.
            if (CustomControl.IsChildrenExported == false)
                return new System.Collections.Generic.List<AutomationPeer>();

            if (CustomControl.IsVisible)
                return base.GetChildrenCore();
            else
                return new System.Collections.Generic.List<AutomationPeer>();
        }
    }
}
