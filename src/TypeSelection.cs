/*
 * A WPF login panel for a gateway, held in the RouterInfo dependency property. Typing in the
 * account and password boxes writes into that object, and pressing Enter in either box or clicking
 * the login button copies both values over. The login then runs on a BackgroundWorker while a busy
 * indicator replaces the button. When it finishes, OnLoginCompleted shows any refusal in a modal
 * box, restores the button and re-evaluates the feature buttons. TypeSelection is a small holder
 * for a WifiPageEvent value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using BririNor.Controls;
using BririNor.Helpers;

namespace App.Controls
{
    public partial class LoginPanel : UserControl
    {
        /// <summary>
        /// Registered without default metadata, so RouterInfo is null until set, and every handler
        /// below dereferences it without checking, so it must be assigned before the control loads
        /// or receives input.
        /// </summary>
        public static readonly DependencyProperty RouterInfoProperty = DependencyProperty.Register(StringTable.Get(49990), typeof(GatewayInfo), typeof(LoginPanel));

        /// <summary>
        /// A new worker replaces this field on each login, and nothing cancels the previous one.
        /// </summary>
        private BackgroundWorker loginWorker;

        public LoginPanel()
        {
            // This is set before InitializeComponent so markup bindings without an explicit source
            // resolve against this control's own properties, such as RouterInfo.
            this.DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// Only wifi_Click raises this event, passing RouterEvent.Wifi and the current RouterInfo.
        /// </summary>
        public event ChangeEventHandler Click;

        public GatewayInfo RouterInfo
        {
            get { return (GatewayInfo)this.GetValue(RouterInfoProperty); }
            set { this.SetValue(RouterInfoProperty, value); }
        }

        protected virtual void OnClick(ChangeEventArgs e)
        {
            // Copying to a local means a handler removed between the null check and the call
            // cannot cause a null invocation.
            ChangeEventHandler handler = this.Click;
            if (handler == null)
            {
                return;
            }
            handler(this, e);
        }

        private void account_TextChanged(object sender, TextChangedEventArgs e)
        {
            RouterInfo._Account = accountTextBox.Text;
        }

        /// <summary>
        /// Keeps what is typed in RouterInfo.Password, which Loaded and OnRender put back in the box.
        /// </summary>
        private void password_PasswordChanged(object sender, RoutedEventArgs e)
        {
            RouterInfo.Password = passwordBox.Password;
        }

        private void account_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // An empty password moves focus instead of logging in; the login handler ignores
                // its event args, so passing null is harmless.
                if (passwordBox.Password == "")
                {
                    passwordBox.Focus();
                    return;
                }
                login_button_Click(loginButton, null);
            }
        }

        private void password_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // This mirrors account_KeyUp: an empty account sends focus back to the account
                // box.
                if (accountTextBox.Text == "")
                {
                    accountTextBox.Focus();
                    return;
                }
                login_button_Click(loginButton, null);
            }
        }

        private void webadmin_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A string-table format is filled with RouterInfo.ip and handed to the shell, which
            // opens it with the system's default handler.
            Process.Start(new ProcessStartInfo(string.Format(StringTable.Get(49726), RouterInfo.ip)) { UseShellExecute = true });
        }

        private void webadmin_MouseEnter(object sender, MouseEventArgs e)
        {
            // OverrideCursor is application-wide; MouseLeave clears it to null again.
            Mouse.OverrideCursor = Cursors.Hand;
        }

        private void webadmin_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded restores the stored password into the box, then sets button states from the
            // current RouterInfo.
            passwordBox.Password = RouterInfo.Password;
            this.RefreshButtons();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // This runs on every render pass; assigning Password raises PasswordChanged, which
            // writes the same value back into RouterInfo.
            passwordBox.Password = RouterInfo.Password;
        }

        private void RefreshButtons()
        {
            // Tooltip texts are looked up afresh on each refresh, through CultureUtil.
            string connectedTip = CultureUtil.GetString(StringTable.Get(49747));
            string wifiUnsupportedTip = CultureUtil.GetString(StringTable.Get(49780));
            string gameboostUnsupportedTip = CultureUtil.GetString(StringTable.Get(49821));

            // Only On makes the button clickable; the tooltip on a disabled but supported
            // button depends on IsConnected, while Unsupported always shows its own tip.
            wifiButton.IsEnabled = RouterInfo.WifiVisibility == ToggleState.On;
            if (RouterInfo.WifiVisibility != ToggleState.Unsupported)
            {
                wifiButton.ToolTip = RouterInfo.IsConnected ? connectedTip : null;
            }
            else
            {
                wifiButton.ToolTip = wifiUnsupportedTip;
            }

            gameboostButton.IsEnabled = RouterInfo.GameboostVisibility == ToggleState.On;
            if (RouterInfo.GameboostVisibility != ToggleState.Unsupported)
            {
                gameboostButton.ToolTip = RouterInfo.IsConnected ? connectedTip : null;
            }
            else
            {
                gameboostButton.ToolTip = gameboostUnsupportedTip;
            }

            // GeForce Now depends only on IsGeforceNowReady and gets no tooltip.
            geforceNowButton.IsEnabled = RouterInfo.IsGeforceNowReady;
        }

        private void gameboost_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks this handler until the window closes.
            GameboostWindow window = new GameboostWindow(RouterInfo);
            window.ShowDialog();
        }

        private void wifi_Click(object sender, RoutedEventArgs e)
        {
            this.OnClick(new ChangeEventArgs { Type = RouterEvent.Wifi, RouterInfo = RouterInfo });
        }

        private void login_button_Click(object sender, RoutedEventArgs e)
        {
            // The worker reads these underscored fields from the GatewayInfo object itself, passed
            // as its argument.
            RouterInfo._Account = accountTextBox.Text;
            RouterInfo._Password = passwordBox.Password;
            loginWorker = new BackgroundWorker();
            loginWorker.DoWork += (workSender, args) =>
            {
                GatewayInfo info = (GatewayInfo)args.Argument;
                ((GatewayInfo)args.Argument).Login(info._Account, info._Password);
                // Passes the same GatewayInfo back as Result so OnLoginCompleted can read
                // Authorization; if Login throws, the completed handler reads the error instead.
                args.Result = args.Argument;
            };
            loginWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnLoginCompleted);
            loginWorker.RunWorkerAsync(RouterInfo);
            // Hiding the button stops a second login from starting until OnLoginCompleted shows it
            // again.
            loginButton.Visibility = Visibility.Collapsed;
            busyIndicator.ShowControl();
        }

        private void geforenow_Click(object sender, RoutedEventArgs e)
        {
            new GeforceNowWindow(RouterInfo).ShowDialog();
        }

        private void OnLoginCompleted(object asyncSender, RunWorkerCompletedEventArgs args)
        {
            // RunWorkerCompletedEventArgs.Result rethrows when Error is set, so a failed run falls
            // back to RouterInfo instead.
            GatewayInfo info = args.Error == null ? args.Result as GatewayInfo : RouterInfo;
            if (info == null)
            {
                return;
            }
            // A login that threw counts as refused, with the error's message.
            if (args.Error != null)
            {
                info.Authorization = new BriveriaRouterAuthorization { Result = -1, ResultMsg = args.Error.Message };
            }
            if (info.Authorization != null)
            {
                // Result 0 counts as success. Any other value shows ResultMsg in an error box with
                // one OK button; for example, a thrown exception becomes -1 and shows the
                // exception message.
                if (info.Authorization.Result != 0)
                {
                    string message = info.Authorization.ResultMsg;
                    GMessageBoxControl.GMessageBoxButton[] buttons = new GMessageBoxControl.GMessageBoxButton[1];
                    buttons[0] = GMessageBoxControl.GMessageBoxButton.OK;
                    MessageBoxWindow.ShowModal(null, null, message, buttons, GMessageBoxControl.GMessageBoxIcon.Error);
                }
            }
            // The button and indicator are restored whatever the outcome, and RefreshButtons
            // re-evaluates enabled states and tooltips from the post-login RouterInfo.
            loginButton.Visibility = Visibility.Visible;
            busyIndicator.HideControl();
            this.RefreshButtons();
        }
    }

    /// <summary>
    /// TypeSelection is a mutable holder for a single WifiPageEvent, read and written through Type.
    /// </summary>
    public class TypeSelection
    {
        private WifiPageEvent type;
        public WifiPageEvent Type { get { return this.type; } set { this.type = value; } }
    }
}
