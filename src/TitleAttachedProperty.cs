using System.Windows;

namespace App.Controls
{
    /// <summary>
    /// Use this class to define properties for any UIElement class.
    /// <para>When defined, applications can access these properties at design time or through the binding markup extension.</para>
    /// </summary>
    public class TitleAttachedProperty : DependencyObject
    {
        /// <summary>
        /// The attached property has no default title (null) and no change callback.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.RegisterAttached(
                "Title",
                typeof(string),
                typeof(TitleAttachedProperty),
                new PropertyMetadata(null));

        /// <summary>
        /// The element must be non-null, because GetValue is called on it directly.
        /// </summary>
        public static string GetTitle(DependencyObject element)
        {
            return (string)element.GetValue(TitleProperty);
        }

        public static void SetTitle(DependencyObject element, string value)
        {
            element.SetValue(TitleProperty, value);
        }      
    }
}
