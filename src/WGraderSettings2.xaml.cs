/*
 * Shows one QoS group and lets the user set an optional rate limit for it. The control is its own
 * DataContext, so its XAML binds to these dependency properties. Choosing the value-limit type
 * shows the limit toggle. Checking the toggle fades the limit grid in over 200 ms, and unchecking
 * fades it out, then collapses it. IsText swaps the icon for a text block. Each render rebuilds
 * GroupName from GroupType and re-syncs the limit grid, and load picks the group icon from
 * GroupType.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using GTB.Hermes.Qos;

namespace App.Controls;

/// <summary>
/// WGraderSettings2.xaml 的交互逻辑
/// </summary>
public partial class QosGroupView : UserControl
{
    public GQosGroup group { get; set; }

    public static readonly DependencyProperty GroupTypeProperty = DependencyProperty.Register("GroupType", typeof(GQosGroupType), typeof(QosGroupView));
    public static readonly DependencyProperty GroupNameProperty = DependencyProperty.Register("GroupName", typeof(string), typeof(QosGroupView));
    /// <summary>
    /// The default is false, so OnIsTextChanged runs only when IsText actually changes, for example
    /// when it is first set to true.
    /// </summary>
    public static readonly DependencyProperty IsTextProperty = DependencyProperty.Register("IsText", typeof(bool), typeof(QosGroupView), new PropertyMetadata(false, OnIsTextChanged));
    private static PropertyMetadata IsTextPropertyMetadata = new PropertyMetadata(false, OnIsTextChanged);

    public GQosGroupType GroupType
    {
        get { return (GQosGroupType)GetValue(GroupTypeProperty); }
        set { SetValue(GroupTypeProperty, value); }
    }

    public string GroupName
    {
        get { return (string)GetValue(GroupNameProperty); }
        set { SetValue(GroupNameProperty, value); }
    }

    public bool IsText
    {
        get { return (bool)GetValue(IsTextProperty); }
        set { SetValue(IsTextProperty, value); }
    }

    private DoubleAnimation FadeIn { get; set; }

    private DoubleAnimation FadeOut { get; set; }

    public QosGroupView()
    {
        // XAML bindings that have no explicit source resolve against this control's own
        // properties.
        DataContext = this;
        // 初始化动画，动画持续0.2秒
        FadeIn = new DoubleAnimation(0, 1, new Duration(TimeSpan.FromMilliseconds(200)));
        FadeOut = new DoubleAnimation(1, 0, new Duration(TimeSpan.FromMilliseconds(200)));

        InitializeComponent();

        // 类型选择发生改变
        typeSelector.Changed += (s,e) =>
        {
            // When the toggle is collapsed, the next render also collapses limitGrid, whatever the
            // toggle's checked state.
            if (typeSelector.SelectedType == GStaticEnums.EnumQosLimitNumberType.Value)
                limitToggle.Visibility = Visibility.Visible;
            else
                limitToggle.Visibility = Visibility.Collapsed;
        };

        // 默认隐藏
        iconPanel.Visibility = Visibility.Collapsed;
        // Both stay collapsed until IsText changes from its default. Setting it to false at the
        // start therefore leaves both hidden.
        textBlock.Visibility = Visibility.Collapsed;

        // 完成后，设置可见性为隐藏
        FadeOut.Completed += (s, a) => 
        { 
            // Collapsing only after the fade lets the grid visibly fade instead of vanishing at
            // once.
            limitGrid.Visibility = Visibility.Collapsed; 
        };

        // 设置错误消息
        primaryError.ErrMsg = string.Format(CultureUtil.G("范围：{0}-{1}"), 1, 99999);
        // Both inputs accept the same range, 1 to 99999.
        secondaryError.ErrMsg = string.Format(CultureUtil.G("范围：{0}-{1}"), 1, 99999);
    }

    /// <summary>
    /// 文本模式改变
    /// </summary>
    private static void OnIsTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not QosGroupView page)
            return;

        // Hidden, unlike Collapsed, keeps the swapped-out element's layout space, so switching
        // modes does not resize the control.
        if ((bool)e.NewValue)
        {
            page.iconPanel.Visibility = Visibility.Hidden;
            page.textBlock.Visibility = Visibility.Visible;
        }
        else
        {
            page.iconPanel.Visibility = Visibility.Visible;
            page.textBlock.Visibility = Visibility.Hidden;
        }
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
        // The name is recomputed on each render, so a GroupType change shows up in GroupName only
        // after the next render.
        GroupName = CultureUtil.R("{0}级", (int)GroupType);
        // The grid is shown only when the toggle is both checked and visible. A checked toggle
        // under a non-value type gives Collapsed.
        limitGrid.Visibility = limitToggle.IsChecked && limitToggle.Visibility == Visibility.Visible ? Visibility.Visible : Visibility.Collapsed;
        base.OnRender(drawingContext);
    }

    /// <summary>
    /// IP 速率限制
    /// </summary>
    private void limit_enable_Changed(object sender, EventArgs e)
    {
        if (sender is not LimitToggle c)
            return;

        if(c.IsChecked)
        {
            // 需要显示，先显示，再播放动画
            limitGrid.Visibility = Visibility.Visible;
            limitGrid.BeginAnimation(OpacityProperty, FadeIn);
        }
        else
        {
            // 需要隐藏，先播放动画，再隐藏
            limitGrid.BeginAnimation(OpacityProperty, FadeOut);
        }
    }

    /// <summary>
    /// 加载
    /// </summary>
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        // The icon is taken from GroupType only at load, so a later change of GroupType does not
        // refresh the image here.
        groupImage.Source = GraphReset.GroupIcon(GroupType, "icon");
    }
}
