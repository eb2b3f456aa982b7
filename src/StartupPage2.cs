/*
 * Tabbed configuration page. Checking one of its CloseLink navigation buttons builds a view from
 * the button's Tag and places it in contentHost. StartItem names the button to select. Before the
 * page has loaded, the name is only stored and Page_Loaded applies it. After loading, setting it
 * selects that button right away.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace App.Controls
{
	/// <summary>
	/// 配置页。选项卡界面
	/// </summary>
	public partial class StartupPage2
	{
		private const string DefaultStartItem = "boosterNavButton";
		public StartupPage2() {
			this.InitializeComponent();
			this.aboutNavButton.Visibility = System.Windows.Visibility.Collapsed;
		}
		private bool IsPageLoaded { get; set; }
		private string _StartItem = DefaultStartItem;

		public string StartItem {
			get { return _StartItem; }
			set {
				// A null or pre-load value is only stored. Page_Loaded later falls back to the
				// default when it finds null.
				if (value == null || !IsPageLoaded) {
					_StartItem = value;
					return;
				}
				// The name is resolved with FindName and is expected to refer to a CloseLink.
				// Replaying the last recorded mouse args through its leave handler refreshes how
				// it looks.
				var hidden = this.FindName(value) as CloseLink;
				hidden.IsChecked = true;
				hidden.GButton_MouseLeave(null, MouseArgsHolder.LastMouseArgs);
				_StartItem = AccessRights.Empty;
			}
		}

		/// <summary>
		/// 界面加载完毕后的事件处理
		/// </summary>
		private void Page_Loaded(object sender, System.Windows.RoutedEventArgs e) {
			string startItem = this.StartItem ?? DefaultStartItem;
			var hidden = this.FindName(startItem) as CloseLink;
			hidden.IsChecked = true;
			hidden.GButton_MouseLeave(null, MouseArgsHolder.LastMouseArgs);
			// IsPageLoaded is still false at this point, so the setter only stores the default. If
			// the flag were set first, the default button would be selected immediately, replacing
			// the item just applied.
			this.StartItem = DefaultStartItem;
			this.IsPageLoaded = true;
		}

		/// <summary>
		/// 界面卸载后的事件处理
		/// </summary>
		private void Page_Unloaded(object sender, System.Windows.RoutedEventArgs e) {
			this.IsPageLoaded = false;
		}

		protected override void OnRender(DrawingContext drawingContext) {
			 base.OnRender(drawingContext);
		}

		/// <summary>
		/// A sender that is not a CloseLink is ignored. Each check builds a new view from the Tag.
		/// </summary>
		private void Button_Checked(object sender, EventArgs e) {
			CloseLink _this = sender as CloseLink;
			if (_this == null) return;
			UIElement view = SettingsViews.Create(_this.Tag);
			this.contentHost.Child = view;
		}
	}
}
