/*
 * A clickable control that shows a priority level as a row of polygon segments, or as one polygon
 * in single mode, with a badge shown for LevelType.None. All visual changes happen inside the
 * IsSingle and Priority CLR setters, so values that reach the dependency properties through
 * SetValue alone, such as from bindings, change nothing on screen. UserControl_Loaded closes that
 * gap by re-running both setters with their current values once the named XAML parts exist.
 */
namespace App.Controls
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using BririNor;

    /// <summary>
    ///     PriorityIndicator.xaml 的交互逻辑
    /// </summary>
    public partial class PriorityIndicator : AccessibleControl
    {
        /// <summary>
        ///     画刷颜色
        /// </summary>
        private static Brush[] colors = {null, Brushes.DarkRed, Brushes.Orange, Brushes.YellowGreen, Brushes.Gray};
        /// <summary>
        /// Semi-transparent white (alpha 155) outline given to every segment that is not the
        /// selected level.
        /// </summary>
        private static SolidColorBrush stroke = new SolidColorBrush(Color.FromArgb(155, 255, 255, 255));

        /// <summary>
        ///     是否为单一模式
        /// </summary>
        public static readonly DependencyProperty IsSingleProperty = DependencyProperty.Register("IsSingle", typeof(bool),
            typeof(PriorityIndicator));

        /// <summary>
        ///     指示器选中等级
        /// </summary>
        public static readonly DependencyProperty PriorityProperty = DependencyProperty.Register("Priority", typeof(LevelType),
            typeof(PriorityIndicator));

        /// <summary>
        ///     初始化 <see cref="PriorityIndicator" /> 类的一个实例。
        /// </summary>
        public PriorityIndicator()
        {
            DataContext=this;
            InitializeComponent();
        }

        /// <summary>
        ///     是否为单一模式
        /// </summary>
        public bool IsSingle
        {
            get { return (bool)GetValue(IsSingleProperty); }
            set
            {
                SetValue(IsSingleProperty, value);
                // The defaults suit multi-segment mode. A true value swaps them, so only the
                // single "polygon" element stays visible.
                var hideWhenSingle = Visibility.Visible;
                var showWhenSingle = Visibility.Hidden;
                if (value)
                {
                    hideWhenSingle = Visibility.Hidden;
                    showWhenSingle = Visibility.Visible;
                }

                // Every LevelType value n needs a XAML element named "polygon" followed by n. If
                // one is missing, FindName returns null and the property assignment throws.
                foreach (LevelType type in Enum.GetValues(typeof(LevelType)).Cast<LevelType>())
                {
                    ((Polygon)FindName("polygon" + (int)type)).Visibility = hideWhenSingle;
                }

                ((Polygon)FindName("polygon")).Visibility = showWhenSingle;
            }
        }

        /// <summary>
        ///     指示器选中等级
        /// </summary>
        public LevelType Priority
        {
            get { return (LevelType)GetValue(PriorityProperty); }
            set
            {
                SetValue(PriorityProperty, value);
                // None has no colour or segment (polygon5 is empty), so only the badge is shown and
                // the five level segments are hidden.
                if (value == LevelType.None)
                {
                    Badge.Visibility = Visibility.Visible;
                    // This branch hides the five segments by direct reference and leaves the
                    // single "polygon" element's visibility untouched.
                    Polygon[] polygons = { polygon4, polygon0, polygon1, polygon2, polygon3 };
                    for (int i = 0; i < polygons.Length; i++)
                    {
                        polygons[i].Visibility = Visibility.Hidden;
                    }
                }

                else
                {
                    Badge.Visibility = Visibility.Hidden;
                    // Only the segment matching value keeps a colour; every other segment gets a
                    // transparent fill and the shared stroke, so at most one segment is
                    // highlighted.
                    foreach (LevelType type in Enum.GetValues(typeof(LevelType)).Cast<LevelType>())
                    {
                        Polygon p = (Polygon)FindName("polygon" + (int)type);
                        if (type != value)
                        {
                            p.Fill = Brushes.Transparent;
                            p.Stroke = stroke;
                        }

                        else
                        {
                            // Colours are picked by the level's integer value from {null, DarkRed,
                            // Orange, YellowGreen, Gray}, so a value of 2 paints the segment and
                            // the single polygon Orange.
                            p.Fill = colors[(int)value];
                            p.Stroke = colors[(int)value];
                            ((Polygon)FindName("polygon")).Fill = colors[(int)value];
                            ((Polygon)FindName("polygon")).Stroke = colors[(int)value];
                        }
                    }
                }

                // The tooltip is updated only in multi-segment mode, from CultureUtil.R with
                // L.LevelTips and the integer level. In single mode any earlier tooltip remains
                // unchanged.
                if (!IsSingle)
                {
                    ToolTip = CultureUtil.R(L.LevelTips, (int)value);
                }
            }
        }

        #region 交互

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // Mouse.OverrideCursor applies to the whole application, so the MouseLeave handler
            // must reset it to null or the hand cursor would remain.
            Mouse.OverrideCursor = Cursors.Hand;
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }

        #endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The self-assignments run the setters' side effects for values set before loading.
            // IsSingle comes first because the Priority setter reads IsSingle to decide whether to
            // set the tooltip.
            IsSingle = IsSingle;
            Priority = Priority;
        }
    }
}
