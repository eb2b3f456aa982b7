/*
 * Switches contentFrame between two cached monitor pages using two buttons.
 * ConfigHolder.Current.ViewIndex selects SystemMonitorPage2 when 0 and SystemMonitorPage when 1,
 * and every switch writes the choice back. Hover and click handlers are attached only to the
 * inactive button. A click detaches them from that button, and the view method it calls attaches
 * them to the other one.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using BririNor;
using GTBStudio.Lib;

namespace App.Controls
{
    public partial class ViewSwitcherPage
    {
        public ViewSwitcherPage()
        {
            this.InitializeComponent();
            // A ViewIndex value that is not defined in ProfileType is replaced with 0. Any other
            // nonzero value opens the overview page.
            if(!Enum.IsDefined(typeof(ProfileType), ConfigHolder.Current.ViewIndex))
            {
                ConfigHolder.Current.ViewIndex = 0;
            }
            if (ConfigHolder.Current.ViewIndex == 0)
            {
                this.SoftwareEnvironment();
            }
            else
            {
                this.OperationHome();
            }
        }

        void SoftwareEnvironment()
        {//软件环境
            // Each view method navigates, sets the active button white and the other gray, wires
            // hover and click handlers only on the inactive button, and stores the choice in ViewIndex.
            this.contentFrame.Navigate(GHelper<PageCache>.Instance.Get<SystemMonitorPage2>());
            this.firstViewButton.Foreground = Brushes.White;
            this.secondViewButton.Foreground = Brushes.Gray;
            this.Operation(this.secondViewButton);
            ConfigHolder.Current.ViewIndex = 0;
        }

        void OperationHome()
        {//运行总览 
            this.contentFrame.Navigate(GHelper<PageCache>.Instance.Get<SystemMonitorPage>());
            this.firstViewButton.Foreground = Brushes.Gray;
            this.secondViewButton.Foreground = Brushes.White;
            this.Operation(this.firstViewButton);
            ConfigHolder.Current.ViewIndex = 1;
        }

        /// <summary>
        /// Each call adds another subscription, so handlers pile up unless every wiring is undone
        /// by CancelOperation before the same button is wired again.
        /// </summary>
        void Operation(Button _this)
        {
            _this.MouseEnter += new MouseEventHandler(this.view_MouseEnter);
            _this.MouseLeave += new MouseEventHandler(this.view_MouseLeave);
            _this.Click += new RoutedEventHandler(this.view_MouseLeftButtonUp);
        }

        void CancelOperation(Button _this)
        {
            // Removing with freshly created delegates works because delegates compare equal by
            // target and method.
            _this.MouseEnter -= new MouseEventHandler(this.view_MouseEnter);
            _this.MouseLeave -= new MouseEventHandler(this.view_MouseLeave);
            _this.Click -= new RoutedEventHandler(this.view_MouseLeftButtonUp);
        }

        #region view_MouseLeftButtonUp
        void view_MouseLeftButtonUp(object sender, RoutedEventArgs e)
        {
            // Marking the event handled stops it from routing further up the tree.
            e.Handled = true;
            var _this = sender as Button;
            this.CancelOperation(_this);
            // Names other than the two view buttons fall through and do nothing, and that button
            // stays unwired.
            switch (_this.Name)
            {
                case nameof(firstViewButton):
                    this.SoftwareEnvironment();
                    break;
                case nameof(secondViewButton):
                    this.OperationHome();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region view_MouseEnter
        /// <summary>
        /// These handlers preview the hover state on the inactive button, white while the pointer
        /// is over it and gray when it leaves.
        /// </summary>
        void view_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as Button).Foreground = Brushes.White;
        }
        #endregion

        #region view_MouseLeave
        void view_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Button).Foreground = Brushes.Gray;
        }
        #endregion 
    }
}
