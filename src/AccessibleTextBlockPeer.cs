/*
 * Automation peer for AccessibleTextBlock. Its control-element and content-element answers come
 * from numeric lookups instead of the base class. It hides its children from automation clients
 * while the text block is not visible.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace App.Controls
{
    public class AccessibleTextBlockPeer : TextBlockAutomationPeer
    {
        private AccessibleTextBlock textBlockControl;
        public AccessibleTextBlockPeer(AccessibleTextBlock control): base(control)
        {
            TextBlockControl = control;
        }

        private AccessibleTextBlock TextBlockControl
        {
            get { return textBlockControl; }
            set { textBlockControl = value; }
        }

        protected override string GetLocalizedControlTypeCore()
        {
            return base.GetLocalizedControlTypeCore();
        }

        protected override bool IsControlElementCore()
        {
            // Any nonzero looked-up value counts as true, and zero counts as false.
            return AutomationValueLookup.GetInt(24062) != 0;
        }

        protected override bool IsContentElementCore()
        {
            return AutomationValueLookup.GetInt(24066) != 0;
        }

        protected override System.Collections.Generic.List<AutomationPeer> GetChildrenCore()
        {
            // Hidden and Collapsed both return an empty list instead of the base children.
            if (TextBlockControl.Visibility == Visibility.Visible)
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
