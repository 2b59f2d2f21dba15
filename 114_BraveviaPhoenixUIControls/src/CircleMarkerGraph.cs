/*
 * Defines a value interval, an abstract two-way mapping between data values and plot values over
 * such an interval, and a WPF element that draws a scatter of filled circles. During rendering,
 * each point of Points goes through XDataTransform and YDataTransform when they are set. The
 * extent of the transformed points is then measured, and the points are stretched so that this
 * extent fills the element minus one marker size. A change to any of the five dependency
 * properties causes a new render.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// A closed interval of values (the range a DataTransform maps, a palette's scale).
    /// </summary>
    public class Range
    {
        /// <summary>
        /// Min and Max are stored as given; nothing here checks that Min is not above Max.
        /// </summary>
        public Range(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min { get; }

        public double Max { get; }
    }

    /// <summary>
    /// Maps data values to plot values and back, within its Domain (e.g. 008's MaxThresholdDataTransform clips above a threshold).
    /// </summary>
    public abstract class DataTransform : DependencyObject
    {
        /// <summary>
        /// The domain is fixed at construction, and subclasses supply both directions of the
        /// mapping.
        /// </summary>
        protected DataTransform(Range domain)
        {
            Domain = domain;
        }

        public Range Domain { get; }

        public abstract double DataToPlot(double dataValue);

        /// <summary>
        /// The inverse direction; CircleMarkerGraph calls only DataToPlot.
        /// </summary>
        public abstract double PlotToData(double plotValue);
    }

    /// <summary>
    /// Draws one circle per point of Points, scaled to the control's size after the X and Y data transforms.
    /// </summary>
    public class CircleMarkerGraph : FrameworkElement
    {
        /// <summary>
        /// Registered with AffectsRender, so assigning a new collection redraws the element; a null
        /// or empty collection draws nothing.
        /// </summary>
        public static readonly DependencyProperty PointsProperty = DependencyProperty.Register("Points", typeof(PointCollection), typeof(CircleMarkerGraph),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Brush), typeof(CircleMarkerGraph),
            new FrameworkPropertyMetadata(Brushes.Red, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Defaults to 4 pixels. Half of it is the radius, and the full size is kept out of the
        /// stretched extent so that circles at the extremes stay inside the element.
        /// </summary>
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(double), typeof(CircleMarkerGraph),
            new FrameworkPropertyMetadata(4d, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty XDataTransformProperty = DependencyProperty.Register("XDataTransform", typeof(DataTransform), typeof(CircleMarkerGraph),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty YDataTransformProperty = DependencyProperty.Register("YDataTransform", typeof(DataTransform), typeof(CircleMarkerGraph),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public PointCollection Points
        {
            get { return (PointCollection)GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }

        public Brush Color
        {
            get { return (Brush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>Diameter of a marker in pixels.</summary>
        public double Size
        {
            get { return (double)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        public DataTransform XDataTransform
        {
            get { return (DataTransform)GetValue(XDataTransformProperty); }
            set { SetValue(XDataTransformProperty, value); }
        }

        public DataTransform YDataTransform
        {
            get { return (DataTransform)GetValue(YDataTransformProperty); }
            set { SetValue(YDataTransformProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var points = Points;
            // There is nothing to draw, or the element has no area yet (before layout), so the
            // method returns without drawing.
            if (points == null || points.Count == 0 || ActualWidth <= 0 || ActualHeight <= 0)
            {
                return;
            }
            // The running extent starts at the opposite ends so that the first point sets all four
            // bounds.
            double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
            var plot = new Point[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                // Without a transform the raw coordinate is used. The extent comes from the
                // transformed points, not from the transform's Domain.
                double x = XDataTransform?.DataToPlot(points[i].X) ?? points[i].X;
                double y = YDataTransform?.DataToPlot(points[i].Y) ?? points[i].Y;
                plot[i] = new Point(x, y);
                minX = Math.Min(minX, x);
                maxX = Math.Max(maxX, x);
                minY = Math.Min(minY, y);
                maxY = Math.Max(maxY, y);
            }
            double r = Size / 2;
            // Example: ActualWidth 104, Size 4 and x from 0 to 10 give sx = 100 / 10 = 10, so x =
            // 5 lands at centre 2 + 50 = 52. When all x are equal the scale is 0, which avoids a
            // division by zero, and every centre sits at r on the left edge.
            double sx = maxX > minX ? (ActualWidth - Size) / (maxX - minX) : 0;
            // Same for Y with ActualHeight; when all y are equal, every centre sits at the bottom.
            double sy = maxY > minY ? (ActualHeight - Size) / (maxY - minY) : 0;
            foreach (var p in plot)
            {
                // Y grows upwards in the plot and downwards on the screen.
                var center = new Point(r + (p.X - minX) * sx, ActualHeight - r - (p.Y - minY) * sy);
                // Filled with Color and no outline pen, with the same radius in both directions.
                drawingContext.DrawEllipse(Color, null, center, r, r);
            }
        }
    }
}
