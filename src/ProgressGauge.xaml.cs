/*
 * Shows a value as a coloured arc gauge with a text readout. AnimateTo runs a DoubleAnimation on
 * TargetValueProperty, and each animated value passes through OnProgressChanged into UpdateArc.
 * UpdateArc clamps the value to MinValue–MaxValue, turns it into a percentage for the arc and
 * picks a band brush. In network mode AnimateTo writes the scaled text and unit once, up front,
 * and UpdateArc leaves the text alone. MinValue, MaxValue and the size field must stay in step,
 * since UpdateArc divides by size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace App.Controls;

public partial class ProgressGauge : UserControl
{
    /// <summary>
    /// The callback runs on each change of the effective value, so it runs on every animation tick
    /// as well as on direct sets.
    /// </summary>
    private static readonly FrameworkPropertyMetadata valueMetadata =
        new(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnProgressChanged);

    public static readonly DependencyProperty TargetValueProperty =
        DependencyProperty.Register("Value", typeof(double), typeof(ProgressGauge), valueMetadata);

    private readonly Brush[] brushArray;
    private readonly int brushInterval;
    private double _maxvalue;
    private double _minvalue;
    private bool _reversebrush;
    private bool _unitbottom;
    private DoubleAnimation daStrokeThickness;

    /// <summary>
    /// Entries run from the largest divisor to the smallest, and AnimateTo takes the first one not
    /// above the scaled value, so their order decides the unit.
    /// </summary>
    private readonly UnitEntry[] prefixArray =
    [
        new UnitEntry
        {
            UnitString = "MB/S",
            UnitPrefix = 1048576.0,
            UnitTag = '\x0016'
        },

        new UnitEntry
        {
            UnitString = "KB/S",
            UnitPrefix = 1024,
            UnitTag = '\x000B'
        },

        new UnitEntry
        {
            UnitString = "B/S",
            UnitPrefix = 1,
            UnitTag = '\0'
        }
    ];

    /// <summary>
    /// Starts at 100 to match the 0–100 range set in the constructor; the MinValue and MaxValue
    /// setters recompute it.
    /// </summary>
    private double size = 100.0;
    private bool useAutoMax;
    private bool useAutoMin;
    private bool useNetwork;
    private bool useShowPercent;


    public ProgressGauge()
    {
        _minvalue = 0.0;
        _maxvalue = 100.0;
        InitializeComponent();
        daStrokeThickness = new DoubleAnimation
        {
            From = 0.0,
            To = 100.0,
            Duration = TimeSpan.FromMilliseconds(750.0)
        };
        Timeline.SetDesiredFrameRate(daStrokeThickness, 60);
        arc.Direction = SweepDirection.Clockwise;
        brushArray =
        [
            new BrushConverter().ConvertFrom("#FF892525") as Brush ?? Brushes.Red,
            new BrushConverter().ConvertFrom("#FF895525") as Brush ?? Brushes.Orange,
            new BrushConverter().ConvertFrom("#FF898725") as Brush ?? Brushes.Yellow,
            new BrushConverter().ConvertFrom("#FF428925") as Brush ?? Brushes.LimeGreen,
            new BrushConverter().ConvertFrom("#FF257B89") as Brush ?? Brushes.DarkCyan,
            new BrushConverter().ConvertFrom("#FF253589") as Brush ?? Brushes.Violet,
            new BrushConverter().ConvertFrom("#FF452589") as Brush ?? Brushes.BlueViolet,
            new BrushConverter().ConvertFrom("#FF762589") as Brush ?? Brushes.MediumVioletRed,
            new BrushConverter().ConvertFrom("#FF892568") as Brush ?? Brushes.DeepPink,
            new BrushConverter().ConvertFrom("#FF89253A") as Brush ?? Brushes.Crimson
        ];
        // Ceiling division of 100 by the brush count: with 10 brushes, (100 + 9) / 10 = 10, so
        // each brush covers ten percentage points.
        brushInterval = (100 + brushArray.Length - 1) / brushArray.Length;
    }

    private DoubleAnimation DA
    {
        get => daStrokeThickness;
        set => daStrokeThickness = value;
    }

    private double Size
    {
        get => size;
        set => size = value;
    }

    public void AnimateTo(double value, bool fromZero = false)
    {
        // The current effective value includes any running animation, so a call made mid-animation
        // continues from the arc's present position.
        DA.From = fromZero ? 0 : TargetValue;
        DA.To = value;
        var scaled = value;
        // Example: 200000 becomes 1600000, which is not below 1048576, so the text is 1.53 with
        // unit MB/S. A value of 0 falls through to the last entry, and FormatValue shows N/A.
        if (IsNetwork)
        {
            scaled *= 8.0;
            for (var i = 0; i < prefixArray.Length; i++)
            {
                if (!(scaled < prefixArray[i].UnitPrefix) || i == prefixArray.Length - 1)
                {
                    scaled = Math.Round(scaled / prefixArray[i].UnitPrefix, 2);
                    valueText.Text = FormatValue(scaled);
                    Unit = prefixArray[i].UnitString;
                    break;
                }
            }
        }

        // Replaces whatever animation is running on the property with the reconfigured shared DA
        // instance.
        BeginAnimation(TargetValueProperty, DA);
    }

    /// <summary>
    ///     NO ANIMATION
    /// </summary>
    public void StopAnimation()
    {
        BeginAnimation(TargetValueProperty, AnimationHolder.CurrentAnimation);
    }

    private Brush GetBrush(double percent)
    {
        // Example: 45 percent gives band 4; 100 percent gives 10, which is clamped to the last
        // index, 9.
        var band = (int)percent / brushInterval;
        if (band < 0) band = 0;
        if (band >= brushArray.Length) band = brushArray.Length - 1;
        return brushArray[band];
    }

    private void UpdateArc(double value)
    {
        // With AutoMin or AutoMax on, an out-of-range value widens the range instead of being
        // clamped, and size changes for later calls.
        if (AutoMin)
            if (value < MinValue)
                MinValue = value;
        if (AutoMax)
            if (value > MaxValue)
                MaxValue = value;
        value = Math.Max(value, MinValue);
        value = Math.Min(value, MaxValue);
        // Maps the clamped value to 0-100 of the current range. With Min 20 and Max 70, Size is
        // 50, so value = 45 gives 50.
        var percent = (value - MinValue) / Size * 100.0;
        arc.Value = percent;
        // In network mode the text already set by AnimateTo is kept on every tick. Round is passed
        // to Math.Round as a digit count, so it must be between 0 and 15.
        if (!IsNetwork)
        {
            if (ShowPercent)
                valueText.Text = Math.Round(percent, Round).ToString();
            else
                valueText.Text = Math.Round(value, Round).ToString();
        }

        arc.StrokeBrush = GetBrush(percent);
        TextColor = Brushes.WhiteSmoke;
    }

    private string FormatValue(double value)
    {
        if (value == 0.0) return "N/A";
        var text = value.ToString();
        // Long representations are cut to nine characters without rounding.
        if (text.Length > 9) text = text.Substring(0, 9);
        if (text.EndsWith(".00")) text = text.Remove(text.Length - 3);
        return text;
    }

    private static void OnProgressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var value = (double)e.NewValue;
        var gauge = (ProgressGauge)d;
        gauge.UpdateArc(value);
    }

    public double TargetValue
    {
        get => (double)GetValue(TargetValueProperty);
        set => SetValue(TargetValueProperty, value);
    }

    public bool IsNetwork
    {
        get => useNetwork;
        set => useNetwork = value;
    }

    public bool ShowPercent
    {
        get => useShowPercent;
        set => useShowPercent = value;
    }

    public ImageSource Image
    {
        get => imageView.Source;
        set => imageView.Source = value;
    }

    public bool ReverseBrush
    {
        get => _reversebrush;
        set
        {
            // The array is reversed in place only when the flag changes, so setting the same value
            // twice keeps the order; GetBrush then reads the bands in the other direction.
            if (_reversebrush != value) Array.Reverse(brushArray);
            _reversebrush = value;
        }
    }

    public bool UnitBottom
    {
        get => _unitbottom;
        set
        {
            _unitbottom = value;
            // Only one unit text is visible at a time; Unit writes both, so switching keeps the
            // shown unit.
            if (_unitbottom)
            {
                unitText.Visibility = Visibility.Hidden;
                secondaryUnitText.Visibility = Visibility.Visible;
                return;
            }

            unitText.Visibility = Visibility.Visible;
            secondaryUnitText.Visibility = Visibility.Hidden;
        }
    }

    public bool AutoMax
    {
        get => useAutoMax;
        set => useAutoMax = value;
    }

    public bool AutoMin
    {
        get => useAutoMin;
        set => useAutoMin = value;
    }

    public int Round { get; set; }

    public double MinValue
    {
        get => _minvalue;
        set
        {
            // A minimum above the current maximum is ignored. Example: with a range of 0–100,
            // setting MinValue to 150 does nothing, but setting MaxValue to 200 first and then
            // MinValue to 150 gives a size of 50.
            if (_minvalue == value || value > _maxvalue) return;
            _minvalue = value;
            Size = _maxvalue - _minvalue;
        }
    }

    public double MaxValue
    {
        get => _maxvalue;
        set
        {
            // A maximum below the current minimum is ignored too, so lower MinValue first when
            // moving the range down.
            if (_maxvalue == value || value < _minvalue) return;
            _maxvalue = value;
            Size = _maxvalue - _minvalue;
        }
    }

    /// <summary>
    /// Reads or writes only the displayed text; TargetValueProperty is untouched.
    /// </summary>
    public string Value
    {
        get => valueText.Text;
        set => valueText.Text = value;
    }

    public string Unit
    {
        get => unitText.Text;
        set
        {
            unitText.Text = value;
            secondaryUnitText.Text = value;
        }
    }

    public Color StrokeColor
    {
        get => arc.StrokeColor;
        set => arc.StrokeColor = value;
    }

    public double Thickness
    {
        get => arc.Thickness;
        set
        {
            arc.Thickness = value;
            innerArc.Thickness = value;
        }
    }

    /// <summary>
    /// Write-only; UpdateArc resets it to WhiteSmoke on every update.
    /// </summary>
    public Brush TextColor
    {
        set
        {
            valueText.Foreground = value;
            unitText.Foreground = value;
            secondaryUnitText.Foreground = value;
        }
    }

    private void MyControl_Loaded(object sender, RoutedEventArgs e)
    {
        // Draws the arc at the minimum, so the gauge shows 0 percent before any value arrives.
        UpdateArc(_minvalue);
    }

    internal class UnitEntry
    {
        public string UnitString { get; set; } = null!;

        public double UnitPrefix { get; set; }

        public char UnitTag { get; set; }
    }
}
