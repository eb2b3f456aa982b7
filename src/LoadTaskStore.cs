/*
 * Static slot for a pending PingResult task, null before assignment.
 */
using System.Threading.Tasks;

namespace App.Controls
{
    internal sealed class LoadTaskStore { internal static Task<PingResult> LoadTask; }
}
