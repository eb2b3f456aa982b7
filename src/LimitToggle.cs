/// <summary>
/// Turns a QoS group's rate limit on or off.
/// </summary>
public class LimitToggle : App.Controls.ToggleBox
{
}
