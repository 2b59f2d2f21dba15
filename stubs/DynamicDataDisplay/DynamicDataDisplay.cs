// Stand-in for DynamicDataDisplay (D3): ChartPlotter, LineGraph, ObservableDataSource, VerticalAxis. Plain: graphs keep
// their points and the plotter its elements; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace Microsoft.Research.DynamicDataDisplay
{
    /// <summary>A chart: its elements (axes, graphs), the panel beside the right axis and the visible area.</summary>
    public class Plotter : ContentControl
    {
        static readonly DependencyProperty IsDefaultElementProperty =
            DependencyProperty.RegisterAttached("IsDefaultElement", typeof(bool), typeof(Plotter), new PropertyMetadata(false));

        public Plotter()
        {
            Children = new ObservableCollection<object>();
            RightPanel = new StackPanel();
            // Only a vertical axis is created here; the D3 ChartPlotter also adds a horizontal
            // axis among its default elements.
            VerticalAxis = new VerticalAxis();
            Viewport = new Viewport2D(this);
            Children.Add(VerticalAxis);
            SetIsDefaultElement(VerticalAxis, true);
        }

        public ObservableCollection<object> Children { get; private set; }
        public Panel RightPanel { get; private set; }
        public FrameworkElement VerticalAxis { get; private set; }
        public Viewport2D Viewport { get; private set; }

        /// <summary>Default elements (the axes) stay when the user elements are removed.</summary>
        public static void SetIsDefaultElement(DependencyObject element, bool value)
        {
            element.SetValue(IsDefaultElementProperty, value);
        }

        public static bool GetIsDefaultElement(DependencyObject element)
        {
            return (bool)element.GetValue(IsDefaultElementProperty);
        }

        public LineGraph AddLineGraph(IPointDataSource pointSource, Color lineColor, double lineThickness, string description)
        {
            var graph = new LineGraph { DataSource = pointSource, Stroke = lineColor, StrokeThickness = lineThickness, Description = description };
            Children.Add(graph);
            return graph;
        }

        public void RemoveUserElements()
        {
            foreach (var e in Children.ToArray())
                if (!(e is DependencyObject) || !GetIsDefaultElement((DependencyObject)e))
                    Children.Remove(e);
        }
    }

    public class ChartPlotter : Plotter
    {
    }

    /// <summary>The visible area: FitToView makes it the bounds of the graphs' points.</summary>
    public class Viewport2D
    {
        readonly Plotter plotter;

        internal Viewport2D(Plotter plotter)
        {
            this.plotter = plotter;
        }

        public Rect Visible { get; private set; }

        public void FitToView()
        {
            var points = plotter.Children.OfType<LineGraph>().SelectMany(g => g.DataSource.GetPoints()).ToList();
            Visible = points.Count == 0 ? Rect.Empty
                : new Rect(new Point(points.Min(p => p.X), points.Min(p => p.Y)), new Point(points.Max(p => p.X), points.Max(p => p.Y)));
        }
    }

    /// <summary>A curve through the points of its data source.</summary>
    public class LineGraph : FrameworkElement
    {
        public IPointDataSource DataSource { get; set; }
        public Color Stroke { get; set; }
        public double StrokeThickness { get; set; }
        public string Description { get; set; }
    }

}

namespace Microsoft.Research.DynamicDataDisplay.DataSources
{
    public interface IPointDataSource
    {
        IEnumerable<Point> GetPoints();
    }

    /// <summary>Points appended as they come (Collection is the live list).</summary>
    public class ObservableDataSource<T> : IPointDataSource
    {
        public ObservableDataSource()
        {
            Collection = new ObservableCollection<T>();
        }

        public ObservableCollection<T> Collection { get; private set; }

        public void AppendMany(IEnumerable<T> items)
        {
            foreach (T item in items)
                Collection.Add(item);
        }

        public IEnumerable<Point> GetPoints()
        {
            // Only items that are Point give points, and others are skipped; the D3
            // ObservableDataSource maps other item types through a function set with SetXYMapping.
            return Collection.OfType<Point>();
        }
    }
}

namespace Microsoft.Research.DynamicDataDisplay.Charts
{
    public enum AxisPlacement
    {
        Left,
        Right,
        Top,
        Bottom,
    }

    public class LabelTickInfo<T>
    {
        public T Tick { get; set; }
    }

    /// <summary>Turns a tick value into its label (the custom formatter, else ToString).</summary>
    public class LabelProvider<T>
    {
        Func<LabelTickInfo<T>, string> formatter;

        public void SetCustomFormatter(Func<LabelTickInfo<T>, string> formatter)
        {
            this.formatter = formatter;
        }

        public string GetLabel(T tick)
        {
            var info = new LabelTickInfo<T> { Tick = tick };
            return formatter != null ? formatter(info) : Convert.ToString(tick);
        }
    }

    public class VerticalAxis : FrameworkElement
    {
        public VerticalAxis()
        {
            LabelProvider = new LabelProvider<double>();
        }

        public AxisPlacement Placement { get; set; }
        public LabelProvider<double> LabelProvider { get; private set; }
    }
}
