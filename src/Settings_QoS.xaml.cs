/*
 * Shows and edits per-group QoS settings for the profile chosen in ProfileSelector. The
 * constructor caches each QosGroupView in GroupPanel by its GroupType. profiles_SelectionChanged
 * loads the profile's settings from GraphReset into those views, and it also runs on load and
 * after a reset. Saving writes one QosGroupSetting per view back through GraphReset and reapplies
 * the profile when it is the running one. Each handler reads the profile from the selected item's
 * Tag and does nothing when no ComboBoxItem is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GTB;
using GTB.Hermes.Qos;
using GTBStudio.Lib;
using BririNor;

namespace App.Controls
{
    /// <summary>QosProfilesControl</summary>
    public partial class QosProfilesControl : UserControl
    {
        // 缓存QoS组件引用
        private Dictionary<GQosGroupType, QosGroupView> groupViews = new Dictionary<GQosGroupType, QosGroupView>();

        public QosProfilesControl()
        {
            InitializeComponent();
            this.ProfileSelector.SelectionChanged += profiles_SelectionChanged;
            foreach (var item in this.GroupPanel.Children.OfType<QosGroupView>())
            {
                // Dictionary.Add throws ArgumentException if two views in the panel share a
                // GroupType, so each group type may appear only once.
                this.groupViews.Add(item.GroupType, item);
            }
        }

        private void profiles_SelectionChanged(object sender, EventArgs e)
        {
            ProfileSelector combobox = sender as ProfileSelector;
            ComboBoxItem item;
            // The assignment inside the condition sets item only when the sender is a
            // ProfileSelector. A null sender, or a selection that is not a ComboBoxItem, ends the
            // handler.
            if (null == combobox || null == (item = combobox.SelectedItem as ComboBoxItem))
            {
                return;
            }
            // The Tag must hold a value that unboxes to ProfileType, or this cast throws
            // InvalidCastException.
            BririNor.ProfileType ptype = (BririNor.ProfileType)item.Tag;
            foreach (var item2 in GraphReset.GetSettings(ptype))
            {
                GTB.Hermes.Qos.GQosGroupType gtype = item2.GroupType;
                // Only groups accepted by IsActive are filled in. Each one needs a cached view, or the
                // dictionary indexer throws KeyNotFoundException.
                if (GraphReset.IsActive(gtype))
                {
                    QosGroupView view = this.groupViews[gtype];
                    view.typeSelector.SelectedType = ObjectSerializer.ToSelectorType(item2.PolicyType, item2.PriorityType);
                    view.limitToggle.IsChecked = item2.LimitEnabled;
                    // The upload limit is shifted left by 3 and the download limit by 2.
                    view.primaryError.BoxText = ObjectSerializer.ToMega(item2.UploadLimit << 3, 6).ToString();
                    // For example, a stored download limit of 5 becomes 5 << 2 = 20 before ToMega
                    // is called with argument 13. An upload limit of 5 becomes 40.
                    view.secondaryError.BoxText = ObjectSerializer.ToMega(item2.DownloadLimit << 2, 13).ToString();
                }
            }
            // FirstGroup returns a nullable group type, and the loop below tests it for null.
            var setting = PolicyLookup.FirstGroup(ptype);
            // xml_set holds the enum's default value, the one group type whose IsText depends on
            // the profile.
            GTB.Hermes.Qos.GQosGroupType xml_set = default(GTB.Hermes.Qos.GQosGroupType);
            foreach (var item3 in this.GroupPanel.Children.OfType<QosGroupView>())
            {
                // Only the view whose GroupType equals the profile's first group gets an enabled
                // type box. When FirstGroup returns null, every box is disabled, even the default
                // type that GetValueOrDefault would match.
                item3.typeSelector.TypeBox.IsEnabled = item3.GroupType == setting.GetValueOrDefault() && setting != null;
                // IsText is true for every group except the default type, which is true only when
                // the profile's numeric value is 2.
                item3.IsText = (item3.GroupType != xml_set) ? true : ((int)ptype == 2);
            }
        }

        private void save_Button_Click(object sender, RoutedEventArgs e)
        {
            if (!MessageBoxWindow.ConfirmMessage(CultureUtil.G("此操作可能影响到正在使用的功能\n\n确认后需要重新启动所选Profile下的正在使用此功能的网络\n\n请保存你的工作后操作\n\n你确认吗?"), AccessRights.Empty))
            {
                return;
            }
            ProfileSelector combobox = this.ProfileSelector;
            ComboBoxItem item;
            if (null == combobox || null == (item = combobox.SelectedItem as ComboBoxItem))
            {
                return;
            }
            BririNor.ProfileType ptype = (BririNor.ProfileType)item.Tag;
            foreach (QosGroupView item2 in this.GroupPanel.Children.OfType<QosGroupView>())
            {
                GTB.Hermes.Qos.GQosGroupType gtype = item2.GroupType;
                // For example, text 2048 gives (int)(2048 * 1024) = 2,097,152, and shifting right
                // by 20 stores 2. Any value below 1024 stores 0.
                double upload;
                GDouble.TryParse(item2.primaryError.BoxText, out upload);
                double download;
                GDouble.TryParse(item2.secondaryError.BoxText, out download);
                // One setting is written per group view. The upload and download values
                // (value * 1024) are shifted right by 20.
                GraphReset.SaveSetting(new QosGroupSetting
                {
                    ProfileType = ptype,
                    GroupType = gtype,
                    PolicyType = ObjectSerializer.ToPolicyType(item2.typeSelector.SelectedType),
                    PriorityType = ObjectSerializer.ToPriorityType(item2.typeSelector.SelectedType),
                    PriorityEnabled = false,
                    LimitEnabled = item2.limitToggle.IsChecked,
                    UploadLimit = (int)(upload * 1024) >> 20,
                    DownloadLimit = (int)(download * 1024) >> 20,
                    BlockEnabled = item2.limitToggle.IsChecked
                });
            }
            // The saved settings take effect at once only when this profile is the running one and
            // is not None.
            if (ptype == ConfigHolder.Current.RunningProfile && ptype != ProfileType.None)
            {
                GraphReset.ApplyProfile(ptype);
            }
        }

        private void reset_Button_Click(object sender, RoutedEventArgs e)
        {
            if (!MessageBoxWindow.ConfirmMessage(CultureUtil.G("此操作可能影响到正在使用的功能\n\n确认后需要重新启动所选Profile下的正在使用此功能的网络\n\n请保存你的工作后操作\n\n你确认吗?"), AccessRights.Empty))
            {
                return;
            }
            ProfileSelector combobox = this.ProfileSelector;
            ComboBoxItem item;
            if (null == combobox || null == (item = combobox.SelectedItem as ComboBoxItem))
            {
                return;
            }
            GraphReset.ResetProfile((BririNor.ProfileType)item.Tag);
            // Calling the selection handler directly refreshes the views with the reset values,
            // because the selection itself has not changed.
            this.profiles_SelectionChanged(combobox, new EventArgs());
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Load uses the same path as a selection change and leaves the views untouched when
            // nothing is selected yet.
            this.profiles_SelectionChanged(this.ProfileSelector, new EventArgs());
        }
    }
}
