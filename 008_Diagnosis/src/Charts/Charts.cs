// Chart types of the diagnosis pages (a marker graph with a y-data transform), in the namespace the pages use.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>A closed interval [Min, Max].</summary>
    public struct Range
    {
        public Range(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min { get; }
        public double Max { get; }
    }

    /// <summary>Maps data values to plot values (identity unless overridden) over a domain.</summary>
    public class DataTransform : DependencyObject
    {
        public DataTransform(Range domain)
        {
            Domain = domain;
        }

        public Range Domain { get; }

        public virtual double DataToPlot(double dataValue)
        {
            return dataValue;
        }

        public virtual double PlotToData(double plotValue)
        {
            return plotValue;
        }
    }

    /// <summary>
    /// Draws a circle for each point of Points (by default the DataContext's PointCollection, in its Color), scaled to
    /// the control; y values go through YDataTransform.
    /// </summary>
    public class CircleMarkerGraph : FrameworkElement
    {
        public static readonly DependencyProperty PointsProperty = DependencyProperty.Register("Points", typeof(PointCollection), typeof(CircleMarkerGraph), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(CircleMarkerGraph), new FrameworkPropertyMetadata(Brushes.Red, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty YDataTransformProperty = DependencyProperty.Register("YDataTransform", typeof(DataTransform), typeof(CircleMarkerGraph), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public CircleMarkerGraph()
        {
            MinHeight = 100;
            SetBinding(PointsProperty, new Binding("PointCollection"));
            SetBinding(StrokeProperty, new Binding("Color"));
        }

        public PointCollection Points { get => (PointCollection)GetValue(PointsProperty); set => SetValue(PointsProperty, value); }
        public Brush Stroke { get => (Brush)GetValue(StrokeProperty); set => SetValue(StrokeProperty, value); }
        public DataTransform YDataTransform { get => (DataTransform)GetValue(YDataTransformProperty); set => SetValue(YDataTransformProperty, value); }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var points = Points;
            if (points == null || points.Count == 0 || ActualWidth <= 0 || ActualHeight <= 0)
                return;
            Func<double, double> y = v => YDataTransform?.DataToPlot(v) ?? v;
            double minX = points.Min(p => p.X), maxX = points.Max(p => p.X);
            double minY = points.Min(p => y(p.Y)), maxY = points.Max(p => y(p.Y));
            double sx = maxX > minX ? ActualWidth / (maxX - minX) : 0, sy = maxY > minY ? ActualHeight / (maxY - minY) : 0;
            var pen = new Pen(Stroke, 1);
            foreach (var p in points)
                drawingContext.DrawEllipse(null, pen, new Point((p.X - minX) * sx, ActualHeight - (y(p.Y) - minY) * sy), 2, 2);
        }
    }
}
