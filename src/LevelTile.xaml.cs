/*
 * Displays a level tile whose label, info text, icon and colours are set through properties that
 * write straight to named child elements. IsChecked keeps its own flag and shows an X in
 * checkLabel when true and nothing when false.
 */
namespace App.Controls;

public partial class LevelTile : System.Windows.Controls.UserControl
{
    private bool isChecked;

    public LevelTile()
    {
        InitializeComponent();
    }

    public bool IsChecked
    {
        get
        {
            return isChecked;
        }
        set
        {
            isChecked = value;
            if (isChecked)
            {
                checkLabel.Content = "X";
            }
            else
            {
                checkLabel.Content = string.Empty;
            }
        }
    }
    public string Text
    {
        get
        {
            return TextLabel.Content as string;
        }
        set
        {
            TextLabel.Content = value;
        }
    }
    public System.Windows.Media.Brush ContentBrush
    {
        get
        {
            return TextLabel.Foreground;
        }
        set
        {
            // The getter reads only TextLabel, while the setter colours the text, info and check
            // labels alike.
            TextLabel.Foreground = value;
            infoText.Foreground = value;
            checkLabel.Foreground = value;
        }
    }

    public System.Windows.FontWeight ContentFontWeight
    {
        get
        {
            return TextLabel.FontWeight;
        }
        set
        {
            // Sets the weight on the text and info labels but not on checkLabel.
            TextLabel.FontWeight = value;
            infoText.FontWeight = value;
        }
    }

    public System.Windows.Media.ImageSource Icon
    {
        get
        {
            return iconImage.Source;
        }
        set
        {
            iconImage.Source = value;
        }
    }

    public string Info
    {
        get
        {
            return infoText.Text;
        }
        set
        {
            infoText.Text = value;
        }
    }
}
