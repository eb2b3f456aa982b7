/*
 * Sorts GameItems into group StackPanels and hides itself when none of them holds a visible item.
 * At construction, each child StackPanel of GroupsPanel is indexed by the GQosGroupType in its
 * Tag. MoveItemToGroup looks up the item's group, detaches the item from its current StackPanel
 * parent and adds it to the matching panel. The mouse handlers turn the header text and lines
 * white on hover and restore them on leave, unless the control's Tag is 0.
 */
using System.Collections.Generic;
using System.Linq;

namespace App.Controls;

public partial class SubjectPanel : System.Windows.Controls.UserControl
{
    private Dictionary<GTB.Hermes.Qos.GQosGroupType, System.Windows.Controls.StackPanel> groupPanels = new Dictionary<GTB.Hermes.Qos.GQosGroupType, System.Windows.Controls.StackPanel>();

    public SubjectPanel()
    {
        InitializeComponent();
        foreach (System.Windows.Controls.StackPanel subject in GroupsPanel.Children.OfType<System.Windows.Controls.StackPanel>())
        {
            // Every child StackPanel's Tag must hold a GQosGroupType, and two panels with the same
            // type make Dictionary.Add throw.
            GTB.Hermes.Qos.GQosGroupType type = (GTB.Hermes.Qos.GQosGroupType)subject.Tag;
            groupPanels.Add(type, subject);
        }
    }

    public void MoveItemToGroup(GameItem item)
    {
        if (!groupPanels.TryGetValue(item.GroupType, out var target))
        {
            return;
        }
        // The item is already in the right panel, so nothing moves.
        if (target == item.Parent)
        {
            return;
        }
        // An item without a StackPanel parent stays where it is and is not added.
        if (!DetachItem(item))
        {
            return;
        }
        this.AddItemToGroup(item);
    }

    public void AddItemToGroup(GameItem item)
    {
        // Items whose group has no panel are not added anywhere.
        if (groupPanels.TryGetValue(item.GroupType, out var subject))
        {
            subject.Children.Add(item);
        }
    }

    public void UpdateVisibility()
    {
        // Counts visible GameItems across all group panels; one visible item in any group keeps
        // the panel shown.
        uint cAll = 0u;
        foreach (System.Windows.Controls.StackPanel item in GroupsPanel.Children.OfType<System.Windows.Controls.StackPanel>())
        {
            foreach (GameItem cur in item.Children.OfType<GameItem>())
            {
                if (cur.Visibility == System.Windows.Visibility.Visible)
                {
                    cAll++;
                }
            }
        }
        if (cAll > 0)
        {
            Visibility = System.Windows.Visibility.Visible;
        }
        else
        {
            Visibility = System.Windows.Visibility.Collapsed;
        }
    }

    public bool DetachItem(GameItem item)
    {
        // Removes the item from any StackPanel parent, not only the group panels; a null or other
        // kind of parent returns false.
        if (!(item.Parent is System.Windows.Controls.StackPanel subject))
        {
            return false;
        }
        subject.Children.Remove(item);
        return true;
    }

    public string SubjectName
    {
        get
        {
            return subjectText.Text;
        }
        set
        {
            subjectText.Text = value;
        }
    }

    public System.Windows.Media.Brush SubjectBrush
    {
        get
        {
            return subjectText.Foreground;
        }
        set
        {
            subjectText.Foreground = value;
        }
    }

    public System.Windows.Media.Brush LineBrush
    {
        get
        {
            return topLine.Background;
        }
        set
        {
            topLine.Background = value;
            bottomLine.Background = value;
        }
    }

    private void UserControl_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
    {
        // A Tag of 0 turns off the hover colours; the cast needs Tag to hold a boxed int.
        if ((int)this.Tag == 0)
        {
            return;
        }
        SubjectBrush = System.Windows.Media.Brushes.White;
        LineBrush = System.Windows.Media.Brushes.White;
    }

    private void UserControl_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
    {
        if ((int)this.Tag == 0)
        {
            return;
        }
        SubjectBrush = System.Windows.Media.Brushes.Purple;
        LineBrush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF4C4C4C"));
    }
}
