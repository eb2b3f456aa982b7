using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace App.Controls
{
    /// <summary>
    /// User control that represents an application title bar containing a close link.
    /// </summary>
    public partial class TitleBarControl : UserControl
    {
        /// <summary>
        /// DataContext is set to the control itself before InitializeComponent, so the XAML binding
        /// {Binding Title} resolves to this control's Title property.
        /// </summary>
        public TitleBarControl()
        {
            this.DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// Dependency property used to show or hide the application icon on the title bar.
        /// </summary>
        public static readonly DependencyProperty IconVisibilityProperty =
            DependencyProperty.Register("IconVisibility", typeof(Visibility), typeof(TitleBarControl));
        /// <summary>
        /// Dependency property used to set the application title to be displayed on the title bar.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(TitleBarControl));
        /// <summary>
        /// Dependency property used to show or hide the link used for closing the application.
        /// </summary>
        public static readonly DependencyProperty CloseVisibilityProperty =
            DependencyProperty.Register("CloseVisibility", typeof(Visibility), typeof(TitleBarControl));

        /// <summary>
        /// Gets or sets the IconVisibility property for this instance.
        /// </summary>
        public Visibility IconVisibility
        {
            get { return (Visibility)GetValue(IconVisibilityProperty); }
            set { SetValue(IconVisibilityProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Title property for this instance.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        /// <summary>
        /// Gets or sets the CloseVisibility property for this instance.
        /// </summary>
        public Visibility CloseVisibility
        {
            get { return (Visibility)GetValue(CloseVisibilityProperty); }
            set { SetValue(CloseVisibilityProperty, value); }
        }

        /// <summary>
        /// Provides notification that the close button has been clicked on the titlebar.
        /// </summary>
        public event EventHandler CloseClicked;
        /// <summary>
        /// The handler is copied to a local so a concurrent unsubscribe cannot null it between the
        /// check and the call.
        /// </summary>
        protected virtual void OnCloseClicked(EventArgs e)
        {
            var handler = CloseClicked;
            if (handler == null)
            {
                return;
            }
            handler(this, e);
        }
        private void close_Click(object sender, EventArgs e)
        {
            OnCloseClicked(EventArgs.Empty);
        }

        /// <summary>
        /// The close link follows the control's own Visibility only while someone is subscribed to
        /// CloseClicked. This is re-evaluated on every render pass.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            if (CloseClicked != null)
            {
                closeLink.Visibility = this.Visibility;
            }
        }
    }
}
