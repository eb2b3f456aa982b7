using System;
using System.Windows.Controls;
using static GTB.Hermes.Qos.GStaticEnums;

/// <summary>
/// Chooses what a QoS group does with its traffic.
/// </summary>
public class GroupTypeSelector : UserControl
{
    public EnumQosLimitNumberType SelectedType { get; set; }

    public event EventHandler Changed;

    public ComboBox dgc { get; } = new ComboBox();
}
