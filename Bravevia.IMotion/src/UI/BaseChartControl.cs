/*
 * A chart control that adds mouse tools to the chart: panning, enlarging, measuring cursors and a
 * vernier line. Each mode flag goes through Set, which raises PropertyChanged and repaints only
 * when the value really changes. Mouse down either moves a cursor or records where a drag starts,
 * and mouse up turns the drag into a new X range from the chart's time values at both ends. Paint
 * draws the cursors and the vernier over the base drawing. Every step works on the first
 * BaseChartXy container of the panel and does nothing when there is none.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;
using DevComponents.DotNetBar.Charts;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// The oscilloscope chart control. With the mouse it pans (drag) or enlarges (drag over a time range), places the
    /// measuring cursors A (left button) and B (right button) and draws a vernier line under the pointer.
    /// </summary>
    public class BaseChartControl : ChartControl, INotifyPropertyChanged
    {
        bool enableEnlarge, enablePan, enableVernier, enableMeasure, isLockMeasureSpace, isCollecting;
        Direction direction;
        /// <summary>
        /// dragStart is set only on mouse down in pan or enlarge mode and cleared on every mouse
        /// up; pointer keeps the last position seen in vernier mode.
        /// </summary>
        Point? dragStart, pointer;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool EnableEnlarge { get => enableEnlarge; set => Set(ref enableEnlarge, value); }
        public bool EnablePan { get => enablePan; set => Set(ref enablePan, value); }
        public bool EnableVernier { get => enableVernier; set => Set(ref enableVernier, value); }
        public bool EnableMeasure { get => enableMeasure; set => Set(ref enableMeasure, value); }
        public bool IsLockMeasureSpace { get => isLockMeasureSpace; set => Set(ref isLockMeasureSpace, value); }
        public bool IsCollecting { get => isCollecting; set => Set(ref isCollecting, value); }
        public Direction Direction { get => direction; set => Set(ref direction, value); }

        void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            // An unchanged value raises no event and causes no repaint.
            if (Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            Invalidate();
        }

        /// <summary>
        /// Looked up again on each use, so a container swapped in later is picked up.
        /// </summary>
        BaseChartXy Chart => ChartPanel.ChartContainers.OfType<BaseChartXy>().FirstOrDefault();

        /// <summary>
        /// Null when there is no chart or the chart returns no double for that point.
        /// </summary>
        double? TimeAt(Point p) => Chart?.GetValueFromPoint(Chart.AxisX, p) is double d ? d : (double?)null;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Measuring takes priority, so pan and enlarge never start while it is on.
            if (EnableMeasure && Chart != null)
            {
                // The right button moves B, and any other button moves A. With the spacing locked,
                // moving A from x 100 to 130 while B sits at 200 puts B at 230.
                var (moved, other) = e.Button == MouseButtons.Right ? (Chart.MeasureB, Chart.MeasureA) : (Chart.MeasureA, Chart.MeasureB);
                // With the spacing locked, the other cursor keeps its distance.
                if (IsLockMeasureSpace) other.Location = new Point(other.Location.X + e.X - moved.Location.X, other.Location.Y + e.Y - moved.Location.Y);
                moved.Location = e.Location;
                Invalidate();
            }
            else if (EnablePan || EnableEnlarge) dragStart = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Both ends must map to times and differ, so a click without a drag leaves the range
            // unchanged.
            if (dragStart is Point start && Chart != null && TimeAt(start) is double a && TimeAt(e.Location) is double b && a != b)
            {
                // Pan wins when both pan and enlarge are on.
                if (EnablePan)
                {
                    var (min, max) = Chart.RangeX();
                    // Shifts the range by a - b: dragging from time 5 to time 3 turns 0..10 into
                    // 2..12, so the trace follows the pointer.
                    Chart.ShowRangeX(min + a - b, max + a - b);
                }
                else if (EnableEnlarge) Chart.ShowRangeX(Math.Min(a, b), Math.Max(a, b));
            }
            dragStart = null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (EnableVernier) { pointer = e.Location; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var chart = Chart;
            if (chart == null) return;
            if (EnableMeasure)
            {
                foreach (var (marker, name) in new[] { (chart.MeasureA, "A"), (chart.MeasureB, "B") })
                {
                    var p = marker.Location;
                    // Horizontal or Both draws a horizontal line at the cursor's Y, and any other
                    // direction draws a vertical line at its X.
                    if (Direction == Direction.Horizontal || Direction == Direction.Both) e.Graphics.DrawLine(Pens.DarkOrange, 0, p.Y, Width, p.Y);
                    else e.Graphics.DrawLine(Pens.DarkOrange, p.X, 0, p.X, Height);
                    e.Graphics.DrawString(name, Font, Brushes.DarkOrange, p);
                }
            }
            // Drawn only after the mouse has moved in vernier mode, at the last pointer position.
            if (EnableVernier && pointer is Point at && TimeAt(at) is double t)
            {
                e.Graphics.DrawLine(Pens.Gray, at.X, 0, at.X, Height);
                // The time label shows at most four decimals, so 1.23456 prints as "1.2346".
                e.Graphics.DrawString(t.ToString("0.####"), Font, Brushes.Black, at.X + 2, 2);
            }
        }
    }
}
