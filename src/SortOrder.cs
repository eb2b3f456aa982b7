/*
 * Six sort keys numbered 0 to 5; ByName is the default.
 */
namespace App.Controls
{
    public enum SortOrder
    {
        ByName, ByAddress, ByLatency, ByStatus, ByKind, ByLastSeen
    }
}
