using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace App.Controls
{
    /// <summary>
    /// Progress indicator shape.
    /// </summary>
    public class ArcGauge : Shape
    {
        private static FrameworkPropertyMetadata valueMetadata;

        public static readonly DependencyProperty ValueProperty;


        public delegate void ValueChangedHandler(ArcGauge gauge);
        public event ValueChangedHandler ValueChanged;

        private SweepDirection direction;
        private double angleStart;
        private double angleSweep;
        private double thickness;
        private Color strokeColor;
        public Point endPoint;


        static ArcGauge()
        {
            // Value is coerced to 0..360 and is treated as a share of AngleSweep. AffectsRender
            // redraws the arc whenever Value changes.
            valueMetadata = new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender, OnProgressChanged, OnCoerceProgress);
            ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(ArcGauge), valueMetadata);

            var brush = new SolidColorBrush(Color.FromArgb(255,0,0,0));
            brush.Freeze();

            // Fill defaults to Transparent, so the shape shows only its stroke and never fills the
            // area inside the arc.
            FillProperty.OverrideMetadata(typeof(ArcGauge), new FrameworkPropertyMetadata(Brushes.Transparent));
           
        }

        public ArcGauge()
        {
            direction = SweepDirection.Clockwise;
            angleStart = 90;
            angleSweep = 360;
            thickness = 4;
            strokeColor = Color.FromArgb(255, 255, 255, 255);
            StrokeThickness = thickness;
            Stroke = new SolidColorBrush(strokeColor);
        }

        /// <summary>
        /// Value is a fraction of 360 applied to angleSweep. For example, start 90, sweep 360 and
        /// Value 90 give 90 + 0.25 * 360 = 180 clockwise, or 0 counterclockwise.
        /// </summary>
        private double GetAngleEnd()
        {
            double course;
            if (direction == SweepDirection.Counterclockwise)
            {
                course = (angleStart - (Value / 360) * angleSweep);
            }
            else
            {
                course = (angleStart + (Value / 360) * angleSweep);
            }
            return course;
        }

        /// <summary>
        /// Sets the stroke color of the progress bar.
        /// </summary>
        public Color StrokeColor
        {
            get
            {
                return strokeColor;
            }
            // This replaces Stroke with a new brush, so any brush set earlier through StrokeBrush
            // is discarded.
            set
            {
                strokeColor = value;
                Stroke = new SolidColorBrush(strokeColor);
            }
        }

        /// <summary>
        /// Sets the stroke brush of the progress bar.
        /// </summary>
        public Brush StrokeBrush
        {
            get
            {
                return Stroke;
            }
            set
            {
                Stroke = value;
            }
        }

        /// <summary>
        /// Sets the stroke thickness of the progress bar.
        /// </summary>
        public double Thickness
        {
            get
            {
                return thickness;
            }
            // This keeps StrokeThickness in step, because the arc radius in DefiningGeometry
            // subtracts StrokeThickness.
            set
            {
                thickness = value;
                StrokeThickness = thickness;
            }
        }


        /// <summary>
        /// Sets the direction of the progress bar.
        /// </summary>
        public SweepDirection Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
            }
        }

        /// <summary>
        /// Angle to start the progress bar at.
        /// </summary>
        public double AngleStart
        {
            get
            {
                return angleStart;
            }
            set
            {
                angleStart = value;
            }
        }

        /// <summary>
        /// End angle of the progress bar.
        /// </summary>
        public double AngleEnd
        {
            // This is computed on each read from AngleStart, AngleSweep, Direction and the current
            // Value.
            get
            {
                return GetAngleEnd();
            }
        }

        /// <summary>
        /// Course of the progress bar.
        /// </summary>
        public double AngleSweep
        {
            get
            {
                return angleSweep;
            }
            set
            {
                angleSweep = value;
            }
        }

        /// <summary>
        /// Value of the progress bar.
        /// </summary>
        public double Value
        {
            get
            {
                return Convert.ToDouble(GetValue(ValueProperty));
            }
            set
            {
                SetValue(ValueProperty, value);                
            }
        }

        /// <summary>
        /// This clamps any value into 0..360, so GetAngleEnd never moves beyond one full sweep. For
        /// example, -5 becomes 0 and 400 becomes 360.
        /// </summary>
        private static object OnCoerceProgress(DependencyObject sender, object data)
        {
            return Math.Max(Math.Min(Convert.ToDouble(data), 360.0), 0.0);
        }

        /// <summary>
        /// This runs only when the coerced value actually changes. Handlers receive the gauge and
        /// read Value from it.
        /// </summary>
        private static void OnProgressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var progBar = d as ArcGauge;
            if(progBar == null)
            {
                return;
            }
            if(progBar.ValueChanged != null)
            {
                progBar.ValueChanged(progBar);
            }
        }

        /// <summary>
        /// Required by Shape. Do not use externally.
        /// </summary>
        protected override Geometry DefiningGeometry
        {

            get
            {
                double start = angleStart;
                double endAngle = GetAngleEnd();
                // StrokeThickness is subtracted so the stroke, centred on the path, stays inside
                // RenderSize. For example, width 100 and thickness 4 give a radius of 48. The
                // result is clamped at 0 so a tiny size cannot give a negative radius.
                double width = Math.Max(0.0, (RenderSize.Width - StrokeThickness));
                double height = Math.Max(0.0, ((this.RenderSize.Height - this.StrokeThickness)));
                double point1X = (width / 2) * Math.Cos(start * Math.PI / 180);
                double point1Y = (height / 2) * Math.Sin(start * Math.PI / 180);
                double point2X = (width / 2) * Math.Cos(endAngle * Math.PI / 180);
                double point2Y = (height / 2) * Math.Sin(endAngle * Math.PI / 180);
                // endPoint is offset from the centre in screen orientation (Y down), so angles
                // grow clockwise as they do for the ArcTo sweep.
                endPoint.X = point2X;
                endPoint.Y = point2Y;

                StreamGeometry sg = new StreamGeometry();
                using (StreamGeometryContext context = sg.Open())
                {
                    // Y is added because screen Y grows downward, so a growing angle runs
                    // clockwise on screen, the way GetAngleEnd and the sweep direction count.
                    context.BeginFigure(new Point(RenderSize.Width / 2 + point1X, RenderSize.Height / 2 + point1Y), false, false);
                    // The large-arc flag is needed when the span exceeds 180 degrees; without it a
                    // 270-degree arc would be drawn as the short 90-degree arc. With start and end
                    // equal, the arc is zero length and nothing is drawn.
                    context.ArcTo(new Point(RenderSize.Width / 2 + point2X, RenderSize.Height / 2 + point2Y), new Size(width / 2, height / 2), 0, (Math.Abs(endAngle - start) > 180), direction, true, true);
                }
                return sg;
            }
        }



    }
}
