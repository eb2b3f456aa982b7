/*
 * Automation peer for a ToggleBox that reports a fixed name, class name and control type, each
 * taken from lookup tables. Whether it appears in the control and content views, and whether it
 * has children, follows the control's IsVisible value.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace App.Controls
{
    public class ImageControlAutomationPeer : UserControlAutomationPeer
    {
        private ToggleBox imageControl;
        public ImageControlAutomationPeer(ToggleBox control): base(control)
        {
            ImageControl = control;
        }

        private ToggleBox ImageControl
        {
            get { return imageControl; }
            set { imageControl = value; }
        }

        protected override string GetNameCore()
        {
            return StringTable.Get(45475);
        }

        protected override string GetClassNameCore()
        {
            return StringTable.Get(45484);
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            // The looked-up integer is cast straight to the enum, and the cast does not check the
            // value's range.
            return (AutomationControlType) AutomationValueLookup.GetInt(24058);
        }

        protected override bool IsControlElementCore()
        {
            // IsVisible is also false when an ancestor is hidden or the control is not yet
            // displayed. In those cases the peer leaves both views.
            return ImageControl.IsVisible;
        }

        protected override bool IsContentElementCore()
        {
            return ImageControl.IsVisible;
        }

        protected override System.Collections.Generic.List<AutomationPeer> GetChildrenCore()
        {
            // Children are reported only while the control is visible. Otherwise, each call
            // returns a new empty list.
            if (ImageControl.IsVisible)
            {
                return base.GetChildrenCore();
            }
            else
            {
                return new System.Collections.Generic.List<AutomationPeer>();
            }
        }
    }
}
