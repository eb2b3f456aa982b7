/*
 * Offers every EnumQosLimitNumberType value in one ComboBox and raises Changed whenever its
 * selection changes.
 */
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
        TypeBox.ItemsSource = Enum.GetValues(typeof(EnumQosLimitNumberType));
        // The first value is selected before the handler below is attached, so this initial choice
        // raises no Changed.
        TypeBox.SelectedIndex = 0;
        TypeBox.SelectionChanged += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        Content = TypeBox;
    }

    public EnumQosLimitNumberType SelectedType
    {
        get { return (EnumQosLimitNumberType)TypeBox.SelectedItem; }
        // A set that moves the selection also raises Changed.
        set { TypeBox.SelectedItem = value; }
    }

    public event EventHandler Changed;

    public ComboBox TypeBox { get; } = new ComboBox();
}
