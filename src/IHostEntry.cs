/*
 * Contract for a host record with eight properties, each with a getter and a setter, so
 * implementations must support writes as well as reads.
 */
using System;

namespace App.Controls
{
    public interface IHostEntry
    {
        string Name { get; set; }
        string Address { get; set; }
        DateTime LastSeen { get; set; }
        bool IsOnline { get; set; }
        bool IsFavorite { get; set; }
        ConnectionKind Kind { get; set; }
        string Description { get; set; }
        string Notes { get; set; }
    }
}
