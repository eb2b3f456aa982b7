/*
 * Names the kinds of network link: wired, wireless, hybrid or unknown.
 */
namespace App.Controls
{
    public enum ConnectionKind
    {
        Wired, Wireless, Hybrid, Unknown,
    }
}
