/*
 * Shows and edits the general application settings kept in the shared ConfigHolder.Current object.
 * On load the controls are filled from that object, and saving copies them back and persists them.
 * Every action button first asks for confirmation and does nothing if it is declined. The reset
 * and preset handlers change configuration or app state and then call UserControl_Loaded with null
 * arguments so the controls match the configuration again. The details checkbox controls whether
 * the profile selector is visible, and the show-panel checkbox controls whether the hover panel is
 * visible.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using BririNor;
using GTBStudio.Lib;

namespace App.Controls
{
	[System.ComponentModel.Description("General Settings")]
	public partial class GeneralSettingsPanel
	{
		private string AppDataLocation;

		#region constructor
		public GeneralSettingsPanel() {
			AppDataLocation = System.IO.Path.Combine(AppPaths.AppDataPath, "BririNor");
			this.InitializeComponent();
			#region Lite版界面处理
			// In the Lite build the default button is collapsed, which removes the only route to
			// the monitor-history clear wired below.
			if(AppPaths.IsLite) { 
				defaultButton.Visibility = Visibility.Collapsed;
			}
            #endregion

            // Handlers are attached in code. Both reset buttons go to the multi-profile handlers
            // further down, and the apply button runs the full default reset.
            this.resetOneButton.Click += new EventHandler(backup_Click);
            this.resetTwoButton.Click += new EventHandler(recover_Click);
            this.presetButton.Click += new EventHandler(preset_Click);
            this.defaultButton.Click += (s, e) => {
				if (!MessageBoxWindow.ConfirmMessage(CultureUtil.G(StringTable.Get(53843)), AccessRights.Empty)) return;
                GHelper<MonitorData>.Instance.ClearHistory();
            };
            this.applyButton.Click += new EventHandler(default_Button_Click);
            // The profile selector is shown or hidden as soon as the box is toggled, with nothing
            // written to the configuration.
            this.detailsCheck.Changed += (s, e) => { 
                this.UpdateProfileSelector();
            };
            this.showPanelCheck.Changed += new EventHandler(ShowPanel_Change);
            // The hover highlight uses a brush resource while the pointer is over the panel and
            // goes back to transparent when it leaves.
            hoverPanel.MouseEnter += delegate//鼠标指针移入方法--start
            {
                hoverPanel.Background = AppPaths.FindResource<SolidColorBrush>("Images/Nav/backg33.png");
            };
            hoverPanel.MouseLeave += delegate//鼠标指针移出方法--start
            {
                hoverPanel.Background = Brushes.Transparent;
            };
        }
        #endregion
        #region UserControl_Loaded
        /// <summary>
        /// The sender and args parameters are not used, so the reset handlers can call this with
        /// nulls to refresh every control from ConfigHolder.Current.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.profileSelector.SelectedType = ConfigHolder.Current.RunningProfile;
            this.startupCheck.IsChecked = ConfigHolder.Current.RunAtStartup;
            this.showPanelCheck.IsChecked = !ConfigHolder.Current.HidePanel;
            // The saved close mode picks the radio: MINMIZE the first, any other mode the second.
            if(ConfigHolder.Current.CloseMode == MainWindowCloseMode.MINMIZE)
            {
                firstModeRadio.IsChecked = true;
            }
            else
            {
                secondModeRadio.IsChecked = true;
            }
            this.detailsCheck.IsChecked = ConfigHolder.Current.ShowDetails;

            // This call is explicit so the selector's visibility matches ShowDetails whether or
            // not the assignment above raised Changed.
            this.UpdateProfileSelector();
            // The selector shows the culture that is active now, not the stored Language value.
            this.languageSelector.SelectedItem = CultureUtil.CurrentCulture;
        }
        #endregion
        #region save_Button_Click
        private void save_Button_Click(object sender, RoutedEventArgs e) {
            if (!MessageBoxWindow.ConfirmMessage(CultureUtil.G("是否要现在应用这些设置？"), AccessRights.Empty)) return;

            // This must run before Language is overwritten further down, or the comparison would
            // always see equal values and the restart would never happen.
            bool languageChanged = ConfigHolder.Current.Language != CultureCodes.ShippedCulture(this.languageSelector.SelectedItem);
            ConfigHolder.Current.ShowDetails = this.detailsCheck.IsChecked;
            ConfigHolder.Current.RunningProfile = this.profileSelector.SelectedType;
            ConfigHolder.Current.RunAtStartup = this.startupCheck.IsChecked;
            ConfigHolder.Current.HidePanel = !this.showPanelCheck.IsChecked;
            // Anything but an explicit check on the second radio, including null, saves
            // MINMIZE.
            ConfigHolder.Current.CloseMode = this.secondModeRadio.IsChecked == true ? MainWindowCloseMode.Ask : MainWindowCloseMode.MINMIZE;
            ConfigHolder.Current.Language = CultureCodes.ShippedCulture(this.languageSelector.SelectedItem);
            // Everything is saved before the accelerator launch and the possible restart, so both
            // of those see the new values.
            ConfigHolder.Current.Save();
             
            if(ConfigHolder.Current.RunAtStartup) { 
                // Only a checked startup option triggers a launch of GTBAccelerator.exe from the
                // executable folder with a string-table argument. Clearing the option runs nothing
                // here.
                GTB.Studio.Lib.GProcess.Execute(Path.Combine(AppPaths.ExePath, "GTBAccelerator.exe"), StringTable.Get(28882));
            }
            // A changed language triggers the minimize flag and the Restart call after every other
            // setting has been stored.
            if(languageChanged) {
                ((BririNor.App)System.Windows.Application.Current).ArgsMinimize = true;
                AppPaths.Restart(AccessRights.Empty);
            }
        }
        #endregion
        #region reset_MouseEnter
        /// <summary>
        /// These two handlers switch the reset image between its hover and normal resource.
        /// </summary>
        private void reset_MouseEnter(object sender, MouseEventArgs e) {
            this.resetImage.Source = AppPaths.FindResource<ImageSource>("Images/Custom/enter-70.png");
        }
        #endregion
        #region reset_MouseLeave
        private void reset_MouseLeave(object sender, MouseEventArgs e) {
            this.resetImage.Source = AppPaths.FindResource<ImageSource>("Images/Custom/leave-70.png");
        }
        #endregion
        #region 多配置响应事件
        /// <summary>
        /// Wired to resetOneButton. After confirmation it resets all profiles and then reloads the
        /// controls from the configuration.
        /// </summary>
        private void backup_Click(object s, EventArgs e) {
            if(!MessageBoxWindow.ConfirmMessage(CultureUtil.G(StringTable.Get(29100)), AccessRights.Empty)) return;
            ProfileReset.ResetAll();
            UserControl_Loaded(null, null);
        }

        /// <summary>
        /// Wired to resetTwoButton. After confirmation it applies the running profile to the graphs
        /// and then reloads the controls.
        /// </summary>
        private void recover_Click(object s, EventArgs e) {
            if (!MessageBoxWindow.ConfirmMessage(CultureUtil.G(StringTable.Get(29175)), AccessRights.Empty)) return;
            GraphReset.ApplyRunningProfile();
            UserControl_Loaded(null, null);
        }

        /// <summary>
        /// Applies four defaults in memory: details off, ADAPTIVE_INTELLIGENCE profile, no startup
        /// run, panel shown. This handler makes no Save call and leaves close mode and language
        /// alone.
        /// </summary>
        private void preset_Click(object s, EventArgs e) {
            if (!MessageBoxWindow.ConfirmMessage(CultureUtil.G(StringTable.Get(29258)), AccessRights.Empty)) return;

            ConfigHolder.Current.ShowDetails = false;
            ConfigHolder.Current.RunningProfile = BririNor.ProfileType.ADAPTIVE_INTELLIGENCE;
            ConfigHolder.Current.RunAtStartup = false;
            ConfigHolder.Current.HidePanel = false;
            profileSelector.SelectedType = ConfigHolder.Current.RunningProfile;
            startupCheck.IsChecked = ConfigHolder.Current.RunAtStartup;
            showPanelCheck.IsChecked = !ConfigHolder.Current.HidePanel;
            detailsCheck.IsChecked = ConfigHolder.Current.ShowDetails;
            this.UpdateProfileSelector();
            // Reloading after the direct control assignments also refreshes the close-mode radios
            // and the language selector.
            UserControl_Loaded(null, null);
        }

        /// <summary>
        /// This is the fullest reset. It resets the configuration while keeping the language,
        /// applies the same four defaults as preset_Click, sets gpm, resets profiles and graphs,
        /// clears monitor history and reloads the controls.
        /// </summary>
        private void default_Button_Click(object s, EventArgs e) {
            if (!MessageBoxWindow.ConfirmMessage(CultureUtil.G(StringTable.Get(29341)), AccessRights.Empty)) return;

            // The language is saved before Reset and restored after it, so this reset keeps the
            // current language.
            System.Globalization.CultureInfo language = ConfigHolder.Current.Language;
            ConfigHolder.Current.Reset();
            ConfigHolder.Current.Language = language;
            ConfigHolder.Current.ShowDetails = false;
            ConfigHolder.Current.RunningProfile = BririNor.ProfileType.ADAPTIVE_INTELLIGENCE;
            ConfigHolder.Current.RunAtStartup = false;
            ConfigHolder.Current.HidePanel = false;
            ConfigHolder.Current.AutoStart = ConfigHolder.Current.AutoStart;
            ConfigHolder.Current.GpuBoost = ConfigHolder.Current.GpuBoost;
            ConfigHolder.Current.FrequencyBoost = ConfigHolder.Current.FrequencyBoost;
            ConfigHolder.Current.gqg = ConfigHolder.Current.gqg;
            profileSelector.SelectedType = ConfigHolder.Current.RunningProfile;
            startupCheck.IsChecked = ConfigHolder.Current.RunAtStartup;
            showPanelCheck.IsChecked = !ConfigHolder.Current.HidePanel;
            detailsCheck.IsChecked = ConfigHolder.Current.ShowDetails;
            this.UpdateProfileSelector();

            // gpm is set to true after the controls are synced and before the profile and graph
            // resets run.
            ConfigHolder.Current.gpm = true;
            ProfileReset.ResetAll();
            GraphReset.ApplyRunningProfile();
            GHelper<MonitorData>.Instance.ClearHistory();
            UserControl_Loaded(null, null);
        }
        #endregion
        #region 选项事件
        /// <summary>
        /// This handler only recomputes profile selector visibility from the details checkbox.
        /// </summary>
        private void Config_Change(object s, EventArgs e) {
            this.UpdateProfileSelector();
        }

        private void ShowPanel_Change(object s, EventArgs e) {
            // Driven by the same checkbox whose inverse is saved as HidePanel.
            this.hoverPanel.Visibility = this.showPanelCheck.IsChecked ? Visibility.Visible : Visibility.Collapsed;
        }

        private void UpdateProfileSelector() {
            // Shows or hides the profile selector according to the details checkbox.
            this.profileSelector.Visibility = this.detailsCheck.IsChecked ? Visibility.Visible : Visibility.Collapsed;
        }

        //添加按钮效果
        private void CloudSettings_MouseEnter(object s, MouseEventArgs e) {
            // These handlers apply the same hover background swap as the constructor lambdas.
            hoverPanel.Background = AppPaths.FindResource<SolidColorBrush>("Images/Nav/backg33.png");
        }

        private void CloudSettings_MouseLeave(object s, MouseEventArgs e) {
            hoverPanel.Background = Brushes.Transparent;
        }
        #endregion
    }
}
