using GTB.Hermes.Qos;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;

namespace App.Controls
{
    /// <summary>
    /// DropTargeting.xaml 的交互逻辑
    /// </summary>
    public class GroupMenu : MenuBase, System.Windows.Markup.IComponentConnector
    {
        // 定义 ViewModel 绑定的属性
        public static readonly DependencyProperty ItemBackgroundNormalProperty =
            DependencyProperty.Register(MSG.BririNor_19base, typeof(Brush), typeof(GroupMenu));
        public static readonly DependencyProperty ItemBackgroundSelectedProperty =
            DependencyProperty.Register(MSG.BririNor_menubase, typeof(Brush), typeof(GroupMenu));
        public static readonly DependencyProperty ItemForegroundNormalProperty =
            DependencyProperty.Register(MSG.BririNor_19wordnrm, typeof(Brush), typeof(GroupMenu));
        public static readonly DependencyProperty ItemForegroundSelectedProperty =
            DependencyProperty.Register(MSG.BririNor_menuword, typeof(Brush), typeof(GroupMenu));

        internal System.Windows.Controls.Border borderHost;
        internal System.Windows.Controls.StackPanel itemPanel;

        public GroupMenu()
        {
            InitializeComponent();
            Loaded += UserControl_Loaded;

            //****************** 主菜单悬浮样式加载 ****************
            foreach (GroupMenuItem item in itemPanel.Children.OfType<GroupMenuItem>())
            {

                GQosGroupType type = GroupTagParser.Parse(item.Tag);
                item.IconSource = GraphReset.GroupIcon(type, MSG.icon);
                item.Icon_Hover = GraphReset.GroupIcon(type, MSG.icon_select);
                item.ContentOrientation = Orientation.Horizontal;//素材按钮横向
                item.TextFontWeight_Hover = FontWeights.Bold;//字体粗体
                item.TextFontWeight_Unchecked = FontWeights.Normal;//文字正常宽度
                item.IconMargin = new Thickness(0, 0, 5, 0);//素材所有边界
                item.CheckEnabled = true; // 启用选中（悬浮）模式
                item.GClick += Menu_SelectionChanged;//启用素材切换

            }

        }



        #region 传给QOS_MenuItem的属性Attached属性

        // 公共属性包装器
        public Brush ItemBackgroundNormal
        {
            get => (Brush)GetValue(ItemBackgroundNormalProperty);
            set => SetValue(ItemBackgroundNormalProperty, value);
        }
        public Brush ItemBackgroundSelected
        {
            get => (Brush)GetValue(ItemBackgroundSelectedProperty);
            set => SetValue(ItemBackgroundSelectedProperty, value);
        }
        public Brush ItemForegroundNormal
        {
            get => (Brush)GetValue(ItemForegroundNormalProperty);
            set => SetValue(ItemForegroundNormalProperty, value);
        }
        public Brush ItemForegroundSelected
        {
            get => (Brush)GetValue(ItemForegroundSelectedProperty);
            set => SetValue(ItemForegroundSelectedProperty, value);
        }

        #endregion

        protected override void FocusCurrentGroup()
        {
            GQosGroupType groupType = CurrentItem.GroupType;//临时保存当前素材的分组

            foreach (GroupMenuItem item in ((StackPanel)borderHost.Child).Children.OfType<GroupMenuItem>())
            {
                if (GroupTagParser.Parse(item.Tag) == groupType)
                {
                    item.Focus();
                    break;
                }
            }
        }

        #region 改BUG
        protected override void FollowIcon(object sender, EventArgs e)
        {

            GameItem current = CurrentItem;//临时保存当前素材
            if (current == null)
            {
                return;//防空
            }

            // 隐藏时直接收起
            if (current.Visibility == Visibility.Hidden)
            {
                MenuMouseLeave(null, MouseArgsHolder.LastMouseArgs);
                return;
            }

            // 按 Item 的 Group_Type 计算纵向偏移
            int offsetY = 30;
            foreach (GroupMenuItem item in ((StackPanel)borderHost.Child).Children.OfType<GroupMenuItem>())
            {
                if (GroupTagParser.Parse(item.Tag) == current.Exe.GroupType)
                {
                    break;
                }
                offsetY += 45;
            }

            // 设置位置 =======================================
            System.Windows.Point iconCenter = current.IconElement.TranslatePoint(new Point(0.5, 0.5), this);
            Thickness thick = Margin;
            thick.Left += iconCenter.X * 2 - 20;  // 由于 Pin 本身是没有边距的，所以在父窗口中不用 + 21
            thick.Top += (iconCenter.Y - 20) * 2 - offsetY;
            Margin = thick;

        }
        #endregion
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            double max_item_len = 55;  // 55 是经过试验后得出的最小值
            foreach (GroupMenuItem item in itemPanel.Children.OfType<GroupMenuItem>())
            {
                item.TextForeground_Checked = ItemForegroundSelected;
                item.TextForeground_Unchecked = ItemForegroundNormal;
                item.TextForeground_Hover = ItemForegroundSelected;
                item.Background_Unchecked = ItemBackgroundNormal;
                item.Background_Hover = ItemBackgroundSelected;
                item.Background = ItemBackgroundNormal;
                item.TextLabel.Foreground = ItemForegroundNormal;

                // 在这里定义 TextLabel 的 ForeGround 可以解决样式不生效的问题


                // 计算每个 GroupMenuItem 的最大宽度
                TextBlock label = item.TextLabel;
                var ft = new FormattedText(
                    label.Text, CultureUtil.CurrentCulture, FlowDirection.LeftToRight, new Typeface(
                        label.FontFamily, label.FontStyle, label.FontWeight, label.FontStretch),
                    label.FontSize, Brushes.Black, new NumberSubstitution(), 1
                );
                if (ft.Width > max_item_len)
                {
                    max_item_len = ft.Width;
                }
            }

            max_item_len += 15;

            if (max_item_len < 70)
            {
                max_item_len = 70;  // 经试验后得出的较好最小值
            }

            // 把所有 Item 的宽度设为 max_item_len
            foreach (GroupMenuItem item in itemPanel.Children.OfType<GroupMenuItem>())
            {
                item.Width = max_item_len;
            }

            // 给两个 Panel 定宽 (Panel.Width 这里会有 4px 误差)
            Width = borderHost.Width = max_item_len + 4;
            itemPanel.Width = max_item_len;
        }
        #region 将初始化组件的操作提取到一个新方法中
        private bool _contentLoaded = false;
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("dialogues/Draggable/DT.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate CreateEventDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.borderHost = ((System.Windows.Controls.Border)(target));
                    return;
                case 2:
                    this.itemPanel = ((System.Windows.Controls.StackPanel)(target));
                    return;
                default:
                    this._contentLoaded = true;
                    return;
            }
        }
        #endregion
        //在这里添加子菜单按钮点击事件
        void Menu_SelectionChanged(object s, EventArgs e)//EventArgs e 事件参数（这里是空事件）
        {
            GQosExe exe = CurrentItem.Exe;
            GQosGroupType group_type = GroupTagParser.Parse(((GroupMenuItem)s).Tag);  // s是素材类型

            // 判断：与原来的 GroupType 相同，则直接退出
            if (exe.GroupType == group_type)//如果先前模式与当前相同则会直接退出
            {
                return;
            }

            // 改变 exe 的 Level
            Task.Run(async () =>
            {
                await ServiceProbe.ReportGroupTypeAsync(exe, group_type);
            });
            // 再改变 内部模式
            ProfileReset.SetGroup(exe, group_type);
            GTBStudio.Lib.GHelper<ExeGroupApplier>.Instance.Apply(exe);

            MenuMouseLeave(null, MouseArgsHolder.LastMouseArgs);  // 收起图标窗口
        }
    }
}
