using System.Windows.Controls;

/// <summary>
/// A text box that shows its error message beside what the user typed.
/// </summary>
public class ErrorMessage : UserControl
{
    public string ErrMsg { get; set; }

    public string BoxText { get; set; }
}
