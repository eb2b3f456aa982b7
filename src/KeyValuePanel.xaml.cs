/*
 * Shows a key and a value, each property reading and writing the Text of its own text element
 * directly, with no separate copy.
 */
using System.Windows;
using System.Windows.Controls;

namespace App.Controls
{
	public partial class KeyValuePanel : UserControl
	{
		public KeyValuePanel()
		{
			this.InitializeComponent();
		}

		public string Key
		{
			get
			{
				return this.keyText.Text;
			}
			set
			{
				this.keyText.Text = value;
			}
		}

		public string Val
		{
			get
			{
				return this.valueText.Text;
			}
			set
			{
				this.valueText.Text = value;
			}
		}
	}
}
