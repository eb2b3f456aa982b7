/*
 * One untyped static IEnumerable, null until some code assigns it.
 */
using System.Collections;

namespace App.Controls
{
    internal sealed class EnumerableHolder { internal static IEnumerable Items; }
}
