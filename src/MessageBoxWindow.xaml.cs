/*
 * A borderless, topmost, draggable modal message window whose caption, message, buttons and icon
 * are dependency properties bound through DataContext = this. Create builds the window and centres
 * it on an owner when one is given. ShowModal also logs error, warning and stop messages before
 * calling ShowDialog, and ConfirmMessage wraps ShowModal with No and Yes buttons. Once content
 * renders, the XAML buttons matching the requested Buttons are made visible and the icon image is
 * loaded. A click maps the button's Name back through ButtonTypes into ClickResult, sets
 * DialogResult and closes the window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BririNor;
using BririNor.Controls;
using static BririNor.Controls.GMessageBoxControl;

namespace App.Controls;
/// <summary>
/// MessageBoxWindow.xaml 的交互逻辑
/// </summary>
public partial class MessageBoxWindow
{
    public static readonly DependencyProperty CaptionProperty =
        DependencyProperty.Register("Caption", typeof(string),
            typeof(MessageBoxWindow));

    public static readonly DependencyProperty MessageProperty =
        DependencyProperty.Register("Message", typeof(string),
            typeof(MessageBoxWindow));

    public static readonly DependencyProperty ButtonsProperty =
        DependencyProperty.Register("Buttons", typeof(GMessageBoxButton[]),
            typeof(MessageBoxWindow));

    /// <summary>
    /// The new modifier hides Window.IconProperty, so this Icon holds a GMessageBoxIcon used to
    /// pick an image file rather than the window's title-bar icon.
    /// </summary>
    public static new readonly DependencyProperty IconProperty =
        DependencyProperty.Register("Icon", typeof(GMessageBoxIcon),
            typeof(MessageBoxWindow));

    /// <summary>
    /// Keys are XAML button names and must match the names OnContentRendered builds. A clicked
    /// button whose Name is missing here makes the dictionary lookup in Button_Click throw.
    /// </summary>
    private static Dictionary<string, GMessageBoxButton> ButtonTypes
        = new Dictionary<string, GMessageBoxButton>{
            {
                "button_yes", GMessageBoxButton.Yes
            }, {
                "button_no", GMessageBoxButton.No
            }, {
                "button_ok", GMessageBoxButton.OK
            }, {
                "button_cancel", GMessageBoxButton.Cancel
            }, {
                "button_close", GMessageBoxButton.Close
            }
        };
    public MessageBoxWindow()
    {
        // Setting DataContext to the window itself lets the XAML bind directly to Caption,
        // Message, Buttons and Icon.
        DataContext = this;
        InitializeComponent();

        // Manual is the default start location; Create switches to CenterOwner only when an owner
        // is given.
        WindowStartupLocation = WindowStartupLocation.Manual;
        AllowsTransparency = true;
        WindowStyle = WindowStyle.None;
        ShowInTaskbar = false;
        Topmost = true;

        // With WindowStyle.None there is no title bar, so a left-button press on the window body
        // drags the window instead.
        MouseLeftButtonDown += (object o, MouseButtonEventArgs e) => {
            DragMove();
        };
    }

    public string Caption
    {
        get
        {
            return (string) GetValue(CaptionProperty);
        }

        set
        {
            SetValue(CaptionProperty, value);
        }
    }

    public string Message
    {
        get
        {
            return (string) GetValue(MessageProperty);
        }

        set
        {
            SetValue(MessageProperty, value);
        }
    }

    public GMessageBoxButton[] Buttons
    {
        get
        {
            return (GMessageBoxButton[]) GetValue(ButtonsProperty);
        }

        set
        {
            SetValue(ButtonsProperty, value);
        }
    }

    public new GMessageBoxIcon Icon
    {
        get
        {
            return (GMessageBoxIcon) GetValue(IconProperty);
        }

        set
        {
            SetValue(IconProperty, value);
        }
    }

    /// <summary>
    /// 获取按钮的结果
    /// </summary>
    public GMessageBoxButton ClickResult { get; set; }

    /// <summary>
    /// 显示自定义的信息窗口
    /// </summary>
    /// <param name="owner">当前窗体</param>
    /// <param name="caption">标题</param>
    /// <param name="message">信息</param>
    /// <param name="buttons">显示的按钮</param>
    /// <param name="icon">显示的图标</param>
    /// <returns>当前窗口，可判断点击的按钮</returns>
    public static MessageBoxWindow ShowModal(Window owner, string caption, string message, GMessageBoxButton[] buttons,
        GMessageBoxIcon icon = GMessageBoxIcon.Information)
    {
        MessageBoxWindow winMessageBox = Create(owner, caption, message, buttons, icon);
        // Only Error, Warning and Stop are logged, and logging happens before the dialog appears.
        // Logger.E receives the message, CultureUtil.R(BririNor.Name.Report) and the caption.
        switch (icon)
        {
            case GMessageBoxIcon.Error:
            case GMessageBoxIcon.Warning:
            case GMessageBoxIcon.Stop:
                Logger.E(message, CultureUtil.R(BririNor.Name.Report), caption);
                break;
        }

        // A ShowDialog result of true or false returns the window, from which callers read
        // ClickResult. A null result makes the method return null instead.
        return winMessageBox.ShowDialog().HasValue ? winMessageBox : null;
    }

    /// <summary>
    /// 创建自定义的信息窗口
    /// </summary>
    /// <param name="owner">当前窗体</param>
    /// <param name="caption">标题</param>
    /// <param name="message">信息</param>
    /// <param name="buttons">显示的按钮</param>
    /// <param name="icon">显示的图标</param>
    /// <returns>当前窗口</returns>
    public static MessageBoxWindow Create(Window owner, string caption, string message,
        GMessageBoxButton[] buttons, GMessageBoxIcon icon = GMessageBoxIcon.Information)
    {
        // The object initializer sets all four dependency properties before the window is shown,
        // so OnContentRendered finds Buttons and Icon already filled in.
        var win = new MessageBoxWindow
            {Message = message, Caption = caption, Buttons = buttons, Icon = icon};
        if (owner != null)
        {
            win.Owner = owner;
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        return win;
    }

    /// <summary>
    /// 显示确认窗口
    /// </summary>
    /// <param name="message">信息</param>
    /// <param name="caption">标题</param>
    /// <returns>是否点击了“是”</returns>
    public static bool ConfirmMessage(string message = null, string caption = null)
    {
        // There is no owner, so the window keeps its manual start location. A null caption falls
        // back to CultureUtil.G(BririNor.Name.Message), and the method returns true only when
        // ClickResult is Yes.
        var msgBox = ShowModal(null, caption ?? CultureUtil.G(BririNor.Name.Message), message, new[] {GMessageBoxButton.No, GMessageBoxButton.Yes},
            GMessageBoxIcon.Warning);
        return msgBox.ClickResult == GMessageBoxButton.Yes;
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        // Marking the event handled stops it from bubbling further. DialogResult = true makes
        // ShowDialog report true, and ClickResult records which button closed the dialog.
        e.Handled = true;
        var button = (Button)sender;
        DialogResult = true;
        ClickResult = ButtonTypes[button.Name];
        Close();
    }

    /// <inheritdoc />
    protected override void OnContentRendered(EventArgs e)
    {
        base.OnContentRendered(e);
        // Buttons are found by "button_" and the lower-cased enum name, e.g. Yes becomes
        // "button_yes", the names ButtonTypes maps back. A null Buttons array throws here.
        foreach (GMessageBoxButton item in Buttons)
        {
            if (FindName("button_" + item.ToString().ToLowerInvariant()) is Button button)
            {
                button.Visibility = Visibility.Visible;
            }
        }

        // The image path is images/ plus the lowercased icon name plus .png, so Warning loads
        // images/warning.png.
        if (IconImage != null)
        {
            IconImage.Source = ImageSources.Load(Path.Combine("images",
                 Icon.ToString().ToLowerInvariant() +  ".png"));
        }
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        // Window_Loaded and Window_Unloaded pair each Load with an Unload on the shared
        // StaticWindowAnimation.
        WindowAnimation.StaticWindowAnimation.Load();
    }

    private void Window_Unloaded(object sender, RoutedEventArgs e)
    {
        WindowAnimation.StaticWindowAnimation.Unload();
    }
}
