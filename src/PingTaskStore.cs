/*
 * Static list of GPingReply tasks, null until a list is assigned.
 */
using GTBStudio.Network;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Controls
{
    internal sealed class PingTaskStore { internal static List<Task<GPingReply>> PingTasks; }
}
