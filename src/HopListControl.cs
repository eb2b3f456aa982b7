using System.Collections.ObjectModel;
using System.Windows.Controls;
using App.Controls;

/// <summary>
/// The hops of a trace route, each with its state and address.
/// </summary>
public partial class HopListControl : UserControl
{
    private readonly ObservableCollection<TraceHopInfo> hops = new ObservableCollection<TraceHopInfo>();

    public HopListControl()
    {
        InitializeComponent();
        hopList.ItemsSource = hops;
    }

    public void Clear()
    {
        hops.Clear();
    }

    public void Add(TraceHopInfo hop)
    {
        hops.Add(hop);
    }
}
