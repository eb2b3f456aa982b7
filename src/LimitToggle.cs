using System;
using System.Windows.Controls;

/// <summary>
/// Turns a QoS group's rate limit on or off.
/// </summary>
public class LimitToggle : UserControl
{
    public bool IsChecked { get; set; }

    public event EventHandler Changed;
}
