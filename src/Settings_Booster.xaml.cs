/*
 * Edits booster options held in ConfigHolder.Current and a gaming-mode flag held in LicenseState.
 * UserControl_Loaded copies the stored values into the checkboxes. save_Button_Click asks for
 * confirmation, writes the values back and calls Save. Messages from the SaveFailed event are
 * passed to the UI thread and shown in StatusTextBox.
 */
using BririNor;
using GTB;
using System;
using System.Windows;
using System.Windows.Controls;

namespace App.Controls
{
    /// <summary>Booster Settings</summary>
    [System.ComponentModel.Description("Booster Settings")]
    public partial class BoosterSettingsControl : UserControl
    {
        public BoosterSettingsControl()
        {
            InitializeComponent();
            this.StatusTextBox.Visibility = Visibility.Hidden;
            // The gaming mode box is collapsed when LicenseState.IsAllowed is false. Its checked
            // state is still loaded and saved.
            if (!LicenseState.IsAllowed)
            {
                this.GamingModeBox.Visibility = Visibility.Collapsed;
            }
            // OnConfigMessage handles SaveFailed by sending its message through the control's
            // Dispatcher.
            ConfigHolder.Current.SaveFailed += OnConfigMessage;
            // Default error text stating the range 25 to 256 goes into the status box. The box
            // stays hidden until a message arrives, and ShowMessage then overwrites this text.
            this.StatusTextBox.ErrMsg = string.Format(CultureUtil.G("并发数最小值:{0} 最大值:{1}"), 25, 256);
        }

        private void save_Button_Click(object sender, RoutedEventArgs e)
        {
            if (!MessageBoxWindow.ConfirmMessage(CultureUtil.G("此操作可能影响到正在使用的功能\n\n确认后需要重新启动所选Profile下的正在使用此功能的网络\n\n请保存你的工作后操作\n\n你确认吗?"), AccessRights.Empty))
            {
                return;
            }
            ConfigHolder.Current.AutoStart = this.AutoStartBox.IsChecked;
            ConfigHolder.Current.CpuBoost = this.CpuBoostBox.IsChecked;
            ConfigHolder.Current.NetworkBoost = this.NetworkBoostBox.IsChecked;
            // The checkbox maps to two stored values: checked gives 128 * 4 = 512 and unchecked
            // gives 128 * 3 = 384.
            ConfigHolder.Current.FrequencyBoost = (this.FrequencyBoostBox.IsChecked) ? (128 * 4) : (128 * 3);
            ConfigHolder.Current.GpuBoost = this.GpuBoostBox.IsChecked;
            LicenseState.got = this.GamingModeBox.IsChecked;
            // Save runs only after every field above is assigned.
            ConfigHolder.Current.Save();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.AutoStartBox.IsChecked = ConfigHolder.Current.AutoStart;
            this.CpuBoostBox.IsChecked = ConfigHolder.Current.CpuBoost;
            this.NetworkBoostBox.IsChecked = ConfigHolder.Current.NetworkBoost;
            // Only a stored value of exactly 512 shows as checked, so any other value, including
            // one not written by this control, shows as unchecked.
            this.FrequencyBoostBox.IsChecked = ConfigHolder.Current.FrequencyBoost == (128 * 4);
            // The raw stored frequency value is passed through ObjectSerializer.Round with
            // argument 9 before it is shown as text.
            this.StatusTextBox.BoxText = ObjectSerializer.Round(ConfigHolder.Current.FrequencyBoost, 9).ToString();
            this.GpuBoostBox.IsChecked = ConfigHolder.Current.GpuBoost;
            this.GamingModeBox.IsChecked = LicenseState.got;
        }

        private void OnConfigMessage(object sender, string message, object value)
        {
            // DispatchState carries the owner and the message into the delegate that runs on the
            // UI thread.
            DispatchState state = new DispatchState();
            state.Owner = this;
            state.Message = message;
            // Dispatcher.Invoke runs state.ShowMessage on the UI thread and blocks the caller until
            // it finishes.
            this.Dispatcher.Invoke(new Action(state.ShowMessage));
        }

        private sealed partial class DispatchState
        {
            public string Message;
            public BoosterSettingsControl Owner;

            /// <summary>
            /// Shows the message in the owner's status box.
            /// </summary>
            public void ShowMessage()
            {
                Owner.StatusTextBox.ErrMsg = Message;
                Owner.StatusTextBox.Visibility = Visibility.Visible;
            }
        }
    }
}
