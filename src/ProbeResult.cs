/*
 * Probe outcomes numbered 0 to 3; Unknown is the default.
 */
namespace App.Controls
{
    public enum ProbeResult
    {
        Unknown, Reachable, Timeout, Refused
    }
}
