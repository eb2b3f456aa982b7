using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

/// <summary>
/// A text box that shows its error message beside what the user typed.
/// </summary>
public class ErrorMessage : UserControl
{
    private readonly TextBox box = new TextBox { MinWidth = 60 };
    private readonly TextBlock message = new TextBlock { Foreground = Brushes.Red, Margin = new Thickness(6, 0, 0, 0) };

    public ErrorMessage()
    {
        Content = new StackPanel { Orientation = Orientation.Horizontal, Children = { box, message } };
    }

    public string ErrMsg
    {
        get { return message.Text; }
        set { message.Text = value; }
    }

    public string BoxText
    {
        get { return box.Text; }
        set { box.Text = value; }
    }
}
