/*
 * Fetches product and license details asynchronously when the control loads and lists them as
 * labelled rows in ItemsPanel while StatusIndicator is shown. UserControl_Loaded clears the panel,
 * shows the indicator and hides the panel, then awaits ServiceProbe.cbx and adds six key-value
 * rows. The finally block hides the indicator and reveals the panel whether the fetch succeeded or
 * threw. If an exception occurs partway, rows already added stay and the rest are skipped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using GTB;
using GTBStudio.Lib;
using BririNor;

namespace App.Controls
{
    /// <summary>ProductInfoControl</summary>
    public partial class ProductInfoControl : UserControl
    {
        public ProductInfoControl()
        {
            InitializeComponent();
            // The indicator starts hidden, and UserControl_Loaded shows it only while the fetch
            // runs.
            this.StatusIndicator.Visibility = Visibility.Hidden;
        }

        private async void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // WPF raises Loaded each time the control re-enters the visual tree, so clearing first
            // rebuilds the list instead of appending a second set of rows.
            this.ItemsPanel.Children.Clear();
            this.StatusIndicator.ShowControl();
            this.StatusIndicator.Visibility = Visibility.Visible;
            this.ItemsPanel.Visibility = Visibility.Collapsed;
            try
            {
                // Awaiting keeps the UI thread free while the probe runs. Each row label is the
                // localized text from CultureUtil.G joined with a colon.
                var info = await ServiceProbe.cbx();
                this.ItemsPanel.Children.Add(new KeyValuePanel { Key = PropertyRowFactory.Concat(CultureUtil.G("产品名称"), ":"), Val = info.prod_name });
                this.ItemsPanel.Children.Add(new KeyValuePanel { Key = PropertyRowFactory.Concat(CultureUtil.G("产品型号"), ":"), Val = info.prod_model });
                this.ItemsPanel.Children.Add(new KeyValuePanel { Key = PropertyRowFactory.Concat(CultureUtil.G("产品描述"), ":"), Val = info.prod_desc });
                this.ItemsPanel.Children.Add(new KeyValuePanel { Key = PropertyRowFactory.Concat(CultureUtil.G("账号"), ":"), Val = info.lic_ac });
                // Both dates arrive as Unix times, are converted by GTime.UnixTimeToDate, and are
                // shown as year-month-day with a 24-hour clock.
                this.ItemsPanel.Children.Add(new KeyValuePanel { Key = PropertyRowFactory.Concat(CultureUtil.G("注册日期"), ":"), Val = GTime.UnixTimeToDate(info.lic_reg_date).ToString("yyyy-MM-dd HH:mm:ss") });
                this.ItemsPanel.Children.Add(new KeyValuePanel { Key = PropertyRowFactory.Concat(CultureUtil.G("使用期限"), ":"), Val = GTime.UnixTimeToDate(info.lic_exp_date).ToString("yyyy-MM-dd HH:mm:ss") });
            }
            catch (Exception)
            {
            }
            finally
            {
                this.StatusIndicator.Visibility = Visibility.Hidden;
                this.StatusIndicator.HideControl();
                this.ItemsPanel.Visibility = Visibility.Visible;
            }
        }
    }
}
