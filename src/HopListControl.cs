using System.Windows.Controls;
using App.Controls;

/// <summary>
/// The hops of a trace route, each with its state and address.
/// </summary>
public class HopListControl : UserControl
{
    public void Clear()
    {
    }

    public void Add(TraceHopInfo hop)
    {
    }
}
