using C1.WPF;
using BririNor;
using GTB.Hermes.Qos;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace App.Controls
{

    public class QosGroupPanel : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {

        // 事件委托声明
        public delegate void StartedHandler();
        public event StartedHandler Begin;
        public delegate void FinishedHandler();
        public event FinishedHandler End;
        public delegate void DropHandler(GameItem src, GQosGroupType group_type);
        public event DropHandler DropTarget;

        // 字段声明
        bool isIn;  // 鼠标是否在泡泡内
        GQosGroupType src_type;

        private double siz;
        private Dictionary<GQosGroupType, GroupEntry> DropItems;

        private readonly C1.WPF.C1DragDropManager ddm;

        internal System.Windows.Controls.StackPanel groupPanel;

        public QosGroupPanel()
        {

            siz = 125;  // 转移图标的大小

            DropItems = new Dictionary<GQosGroupType, GroupEntry>();

            ddm = new C1.WPF.C1DragDropManager();

            InitializeComponent();

            foreach (GroupBorder Border in groupPanel.Children.OfType<GroupBorder>())
            {

                // 创建一个 GroupEntry 实例
                GQosGroupType type = GroupTagParser.Parse(Border.Tag);
                GroupEntry DropItem = new GroupEntry();
                DropItem.GroupType = type;
                DropItem.border = Border;

                // 添加到 DropItems 字典中
                try
                {
                    DropItems.Add(type, DropItem);
                }
                catch (Exception ex)
                {
                    AppPaths.LogError(ex, MSG.Item_is_already_registered, "Border.Tag", AutomationValueLookup.GetInt(19537));
                    continue;
                }
                finally
                {
                    ddm.RegisterDropTarget(Border, true);
                }

            }

            // 各个事件，主要是为了解决 MouseLeave 事件无法及时触发的问题
            ddm.SourceMarker.BorderThickness = new Thickness(0);  // 拖动的时候隐藏源
            ddm.SourceMarker.Background = Brushes.Transparent;  // 拖动的时候隐藏源
            ddm.DragStart += this.DdmDragStart;
            ddm.DragDrop += this.DdmDragDrop;
            ddm.DragEnter += this.DdmDragEnter;
            ddm.DragLeave += this.DdmDragLeave;
            ddm.Canvas.MouseLeftButtonUp += cb_canvasMouseLeftButtonUp;

        }



        public void RefreshLevels()
        {

            foreach (GroupEntry DropItem in DropItems.Values)
            {

                // 修改说明
                LevelType level = GraphReset.GetLevel(DropItem.GroupType);
                DropItem.border.Info = CultureUtil.R(MSG.Program_2, (int)level);

                // 设置文字颜色
                DropItem.border.ContentFontWeight = FontWeights.Normal;
                DropItem.border.ContentBrush = (SolidColorBrush)AppPaths.FindResource(MSG.qos_turbo_textcolor);
                switch (level)
                {
                    case LevelType.EXTREME:
                        DropItem.border.ContentBrush = (SolidColorBrush)new BrushConverter().ConvertFrom(MSG.QOS_EXTREME);
                        DropItem.border.ContentFontWeight = FontWeights.Bold;
                        break;
                    case LevelType.HIGH:
                        break;
                    case LevelType.MEDIUM:
                        break;
                    case LevelType.LOW:
                        break;
                    default:
                        DropItem.border.Info = "";
                        break;
                }

            }

        }

        public C1DragDropManager DragManager
        {
            get
            {
                return ddm;
            }
        }

        void DdmDragStart(object source, DragDropEventArgs e)
        {

            // 取出 拖动源，以便获取 Process_Icon 和 Group_Type
            GameItem src = e.DragSource as GameItem;

            // 取得原始图层
            src_type = (src == null) ? 0 : src.GroupType;

            // 刷新颜色
            RefreshBackgrounds();

            // 显示弹窗
            this.Visibility = Visibility.Visible;

            // 设置移动时的显示 Finally! The whole point ===========================================

            // 找到鼠标在哪里
            System.Windows.Point mouse = e.GetPosition(src);

            // 得到标记 border，以便捕捉 位置和图标
            ddm.TargetMarker.BorderThickness = new Thickness(0);
            ddm.TargetMarker.Height = siz;
            ddm.TargetMarker.Width = siz;
            ddm.TargetMarker.Background = Brushes.Transparent;
            ddm.TargetMarker.Margin = new Thickness(mouse.X - (siz / 2), mouse.Y - (siz / 2), 0, 0);
            ddm.TargetMarker.Child = new Image() { Source = src?.ProcessIcon };

            // 开始事件
            Begin?.Invoke(); // C# 6.0 及更高版本支持

        }

        void DdmDragEnter(object source, DragDropEventArgs e)
        {

            // 用于判断 DdmDragLeave 是否已拖动
            isIn = true;

            // 截取 目标类型
            GroupBorder border = e.DropTarget as GroupBorder;
            if (border == null)
            {
                return;  // 鼠标在画布上的任一位置时都会触发，直接退出
            }

            // 改变背景颜色
            RefreshBackground(GroupTagParser.Parse(border.Tag));

        }
        void DdmDragLeave(object source, DragDropEventArgs e)
        {
            if (isIn == true)
            {
                return;  // 当鼠标移动到所有 Draggable 中时都会触发，直接退出
            }

            RefreshBackgrounds();
        }

        void DdmDragDrop(object source, DragDropEventArgs e)
        {

            // !! 先 遍历一次清除骚扰
            isIn = false;

            // 截取 目标类型 和 来源
            GroupBorder border = e.DropTarget as GroupBorder;
            GameItem src = e.DragSource as GameItem;
            if (src == null || border == null)
            {
                return;  // 当鼠标移动到所有 Draggable 中时都会触发，直接退出
            }

            // 改变模式
            DropTarget?.Invoke(src, GroupTagParser.Parse(border.Tag));
        }







        /// <summary>
        /// 将当前背景颜色刷新成 (默认)
        /// </summary>
        void RefreshBackgrounds()
        {

            foreach (GQosGroupType type in DropItems.Keys)
            {
                DropItems[type].border.IsChecked = false;
                DropItems[type].border.Background = (SolidColorBrush)AppPaths.FindResource(MSG.nova_default);
            }
            DropItems[src_type].border.IsChecked = true;

        }

        /// <summary>
        /// 刷新一个背景的颜色： 高亮
        /// </summary>
        /// <param name="group_type"></param>
        void RefreshBackground(GQosGroupType group_type)
        {
            RefreshBackgrounds();
            DropItems[group_type].border.Background = (SolidColorBrush)AppPaths.FindResource(MSG.g_lit);
        }


        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(MSG.BririNor_Dialog_Draggable, System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate CreateEventDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        /// <summary>
        /// Connect
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 2:
                    this.groupPanel = (System.Windows.Controls.StackPanel)target;
                    return;
                default:
                    this._contentLoaded = true;
                    return;
            }
        }





        class GroupEntry
        {
            private GQosGroupType f_type;
            private GroupBorder f_border;
            public GQosGroupType GroupType
            {
                get { return f_type; }
                set { f_type = value; }
            }
            public GroupBorder border
            {
                get { return f_border; }
                set { f_border = value; }
            }
        }

        private void cb_canvasMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            End?.Invoke();
            this.Visibility = Visibility.Hidden;
        }
    }
}
