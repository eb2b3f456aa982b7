/*
 * Fills a status bar on load with the version and a signature built once from license and host
 * ids; clicks open the supporter unlock or an info dialog.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using GTBStudio.Lib;

namespace App.Controls
{
	public partial class StatusPanel : UserControl
	{
		public StatusPanel()
		{
			this.InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			this.titleText.Text = "v" + AppPaths.CurrentVersion;
			AutomationProperties.SetName(this.titleText, string.Format("Version {0}", AppPaths.CurrentVersion));
			// The cached signature skips rebuilding on later loads; if neither id exists it stays
			// null and is retried on each load.
			if (this.signature == null)
			{
				LicenseInfo currentLicense = LicenseProvider.GetCurrentLicense();
				if (currentLicense != null)
				{
					if (currentLicense.id != null)
					{
						string id = currentLicense.id;
						// With product code P and an id ending ABCDE this gives [P#ABCDE.
						this.signature = string.Concat(new string[]
						{
							"[",
							AppPaths.ProductCode,
							"#",
							id.Substring(id.Length - 5)
						});
					}
				}
				string hostSignature = clsHost.HostSignature;
				if (hostSignature != null)
				{
					// Runs even without a license part, since null plus text yields just #XYZWV.
					this.signature = this.signature + "#" + hostSignature.Substring(hostSignature.Length - 5);
				}
				this.statusText.Text = this.signature;
			}
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			GHelper<SupporterMgr>.Instance.UnlockSupporter();
		}

		private void TextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			string tag = Convert.ToString(((TextBlock)sender).Tag);
			InfoDialog.DialogMode mode = InfoDialog.DialogMode.Info;
			InfoDialog.DialogPlacement placement;
			// Only the ePSub tag selects subscription placement; any other or missing tag uses the
			// default.
			if (tag != "ePSub")
			{
				placement = InfoDialog.DialogPlacement.Default;
			}
			else
			{
				placement = InfoDialog.DialogPlacement.Subscription;
			}
			InfoDialog infoDialog = new InfoDialog(mode, placement);
			infoDialog.ShowDialog();
		}

		private string signature;
	}
}
