using System;
using System.Windows.Controls;
using static GTB.Hermes.Qos.GStaticEnums;

/// <summary>
/// Chooses what a QoS group does with its traffic.
/// </summary>
public class GroupTypeSelector : UserControl
{
    public GroupTypeSelector()
    {
        dgc.ItemsSource = Enum.GetValues(typeof(EnumQosLimitNumberType));
        dgc.SelectedIndex = 0;
        dgc.SelectionChanged += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        Content = dgc;
    }

    public EnumQosLimitNumberType SelectedType
    {
        get { return (EnumQosLimitNumberType)dgc.SelectedItem; }
        set { dgc.SelectedItem = value; }
    }

    public event EventHandler Changed;

    public ComboBox dgc { get; } = new ComboBox();
}
