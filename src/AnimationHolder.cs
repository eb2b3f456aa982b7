/*
 * Shares one WPF animation timeline through a static field, initially null.
 */
using System.Windows.Media.Animation;

namespace App.Controls
{
    internal sealed class AnimationHolder { internal static AnimationTimeline CurrentAnimation; }
}
