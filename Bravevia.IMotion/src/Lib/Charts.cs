/*
 * Draws monitored variables as line series on an XY chart. BaseChartXy holds the palette choice,
 * the zoom, pan and measuring state, WaveFormChartSeries turns one item's raw samples into points,
 * and BaseChartControlHelper finds or creates named axes. New samples arrive through AddRawDatas
 * and new settings through SetProperty; both trim the buffer to DataCapacity and then rebuild
 * every point with the FilterLevel moving average, the Interval spacing and the Factor and Offset
 * scaling. Zoom, Restore and ShowRangeX change the main and every ancillary horizontal axis
 * together, while RangeX reads the main axis or, where it has no bound set, the points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using DevComponents.DotNetBar.Charts;

namespace Bravevia.IMotion.Lib
{
    /// <summary>A variable shown as a chart series.</summary>
    public interface IMonitorItem
    {
        string Name { get; }
        string CompleteName { get; }
        string Classification { get; }
        decimal PickRate { get; }
        decimal PickFactor { get; }
        bool IsHorizontalAxisTop { get; }
    }

    /// <summary>
    /// ApplyPalette maps each group to one of the chart's palettes; NotSet means the colours in
    /// CustomPalette.
    /// </summary>
    public enum PaletteGroup { NotSet, Default, Renton, Orange, Word, Blue, Red, Green, Purple, Orange1, Gray, Light, Medium, Dark }

    /// <summary>The chart settings the settings window edits.</summary>
    public interface IWaveSetting
    {
        int MaxPickSum { get; set; }
        bool ContinueWhenOverCapacitySum { get; set; }
        int MaxShowSum { get; set; }
        Color BackColor { get; set; }
        PaletteGroup PaletteGroup { get; set; }
        Color[] CustomPalette { get; set; }
        VerticalMode VerticalMode { get; set; }
        bool ShowGridLine { get; set; }
    }

    /// <summary>Marks a chart setting with the key of its caption.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ChartSettingAttribute : Attribute
    {
        public enum StringType { NotSet }
        public ChartSettingAttribute(string name, StringType type) { Name = name; Type = type; }
        public string Name { get; }
        public StringType Type { get; }
    }

    /// <summary>A cursor of the measuring tool.</summary>
    public class ChartMarker
    {
        public Point Location { get; set; }
    }

    /// <summary>An XY chart of monitor items: palette, zoom and the measuring cursors.</summary>
    public class BaseChartXy : ChartXy
    {
        /// <summary>
        /// Local copies of the palette choice, kept so ApplyPalette can choose between a palette
        /// group and the custom colours.
        /// </summary>
        Color[] customPalette;
        PaletteGroup paletteGroup;

        public bool AllowEnlarge { get; set; }
        public bool AllowMeasure { get; set; }
        public bool AllowPan { get; set; }
        public bool AllowVernier { get; set; }
        public bool IsEnlarging { get; set; }
        public bool IsPanning { get; set; }
        public bool IsLogarithmic { get; set; }
        public double LogarithmBase { get; set; } = 10;
        public ChartAxis[] PanningAxes { get; set; }
        public Point PanningPoint { get; set; }
        public Point StartEnlargingPoint { get; set; }
        public Direction MeasureDirection { get; set; }
        public bool LockMeasureSpacing { get; set; }
        public ChartMarker MeasureA { get; } = new ChartMarker();
        public ChartMarker MeasureB { get; } = new ChartMarker();

        /// <summary>Colours used when no palette group is chosen.</summary>
        public new Color[] CustomPalette { get => customPalette; set { customPalette = value; ApplyPalette(); } }

        /// <summary>
        /// Setting this or CustomPalette reapplies the palette at once, so the order of setting the
        /// two does not matter.
        /// </summary>
        public PaletteGroup PaletteGroup { get => paletteGroup; set { paletteGroup = value; ApplyPalette(); } }

        void ApplyPalette()
        {
            switch (paletteGroup)
            {
                case PaletteGroup.NotSet: base.CustomPalette = customPalette; break;
                case PaletteGroup.Default: base.CustomPalette = PaletteColor1; break;
                case PaletteGroup.Renton: base.CustomPalette = PaletteColor2; break;
                case PaletteGroup.Orange:
                // Orange and Word both select the same palette.
                case PaletteGroup.Word: base.CustomPalette = PaletteColor4; break;
                case PaletteGroup.Blue: base.CustomPalette = PaletteMonoBlue; break;
                case PaletteGroup.Red: base.CustomPalette = PaletteMonoRed; break;
                case PaletteGroup.Green: base.CustomPalette = PaletteMonoGreen; break;
                case PaletteGroup.Purple: base.CustomPalette = PaletteMonoPurple; break;
                case PaletteGroup.Orange1: base.CustomPalette = PaletteMonoOrange; break;
                case PaletteGroup.Gray: base.CustomPalette = PaletteMonoGray; break;
                case PaletteGroup.Light: base.CustomPalette = PaletteLight; break;
                case PaletteGroup.Medium: base.CustomPalette = PaletteMedium; break;
                case PaletteGroup.Dark: base.CustomPalette = PaletteDark; break;
            }
            // ChartControl is null until the chart sits in a control, and then the redraw request
            // is skipped.
            ChartControl?.Invalidate();
        }

        public void SetBackgroundColor(Color color) => ChartVisualStyle.Background = new DevComponents.DotNetBar.Charts.Style.Background(color);

        public virtual void ClearSeries() => ChartSeries.Clear();

        /// <summary>
        /// The series is named by the item's CompleteName, or by its Name when that is null, and is
        /// added to the chart at once.
        /// </summary>
        public virtual WaveFormChartSeries AddChartSeries(IMonitorItem monitorItem, object minXValue = null, object maxXValue = null, object minYValue = null, object maxYValue = null)
        {
            var series = new WaveFormChartSeries(monitorItem);
            ChartSeries.Add(series);
            return series;
        }

        /// <summary>Shows the time range scaled by 1/scale around its middle (scale above 1 zooms in).</summary>
        public void Zoom(double scale)
        {
            var (min, max) = RangeX();
            // An empty or inverted range, or a scale of zero or below, leaves the view unchanged.
            if (max <= min || scale <= 0) return;
            // Example: a range of 0 to 100 with scale 2 gives middle 50 and half 25, so 25 to 75
            // is shown.
            double middle = (min + max) / 2, half = (max - min) / 2 / scale;
            ShowRangeX(middle - half, middle + half);
        }

        /// <summary>Shows the whole time range again.</summary>
        public void Restore()
        {
            // Clearing both bounds on every horizontal axis lets the chart size them from the data
            // again.
            foreach (var axis in new[] { AxisX }.Concat(AncillaryAxesX)) axis.MinValue = axis.MaxValue = null;
        }

        public void ShowRangeX(double min, double max)
        {
            // Every horizontal axis gets the same range, so the ancillary axes stay in line with
            // the main one.
            foreach (var axis in new[] { AxisX }.Concat(AncillaryAxesX)) { axis.MinValue = min; axis.MaxValue = max; }
        }

        /// <summary>The time range shown: the axis range when set, else that of the points.</summary>
        public (double min, double max) RangeX()
        {
            // With no points at all, DefaultIfEmpty makes Min and Max give 0 instead of throwing.
            var xs = ChartSeries.SelectMany(p => p.SeriesPoints).Select(p => Convert.ToDouble(p.ValueX)).ToArray();
            // Each bound is taken on its own: a set axis bound wins, otherwise the extreme of the
            // points is used.
            double min = AxisX.MinValue != null ? Convert.ToDouble(AxisX.MinValue) : xs.DefaultIfEmpty(0).Min();
            double max = AxisX.MaxValue != null ? Convert.ToDouble(AxisX.MaxValue) : xs.DefaultIfEmpty(0).Max();
            return (min, max);
        }
    }

    /// <summary>A line series; FilterLevel is the width of the moving average it is drawn with.</summary>
    public class LineChartSeries : ChartSeries
    {
        int filterLevel = 1;
        public LineChartSeries(string name) : base(name, SeriesType.Line) { }
        /// <summary>
        /// Values below 1 become 1, which means no averaging; every set calls OnFilterLevelChanged,
        /// even when the value is unchanged.
        /// </summary>
        public int FilterLevel { get => filterLevel; set { filterLevel = Math.Max(1, value); OnFilterLevelChanged(); } }
        protected virtual void OnFilterLevelChanged() { }
    }

    /// <summary>
    /// The series of one monitor item: it keeps the raw samples (at most DataCapacity) and shows them as points
    /// x = index × Interval, y = sample × Factor + Offset; while collecting only the last ScreenCapacity are shown.
    /// </summary>
    public class WaveFormChartSeries : LineChartSeries
    {
        /// <summary>
        /// The unscaled, unfiltered samples, oldest first.
        /// </summary>
        readonly List<double> raw = new List<double>();

        public WaveFormChartSeries(IMonitorItem monitorItem) : base(monitorItem.CompleteName ?? monitorItem.Name)
        {
            MonitorItem = monitorItem;
            // The legend shows the short Name, while the series name may be the complete one.
            LegendText = monitorItem.Name;
        }

        public IMonitorItem MonitorItem { get; }
        public WaveTrigger Trigger { get; set; }
        public IReadOnlyList<double> RawDatas => raw;
        public double Interval { get; private set; } = 1;
        public double Factor { get; private set; } = 1;
        public double Offset { get; private set; }
        public int ScreenCapacity { get; private set; } = 2000;
        public int DataCapacity { get; private set; } = int.MaxValue;
        public bool IsCollecting { get; private set; }

        /// <summary>Sets the properties given (the others stay) and redraws; forced redraws even when none changed.</summary>
        public void SetProperty(bool? isCollecting = null, double? interval = null, double? factor = null, double? offset = null,
            int? screenCapacity = null, int? dataCapacity = null, bool? isHorizontalAxisTop = null, bool forced = false)
        {
            var changed = forced;
            // The local helper applies a value only when it is given and differs from the current
            // one, and it marks the series as changed.
            void set<T>(T? value, T current, Action<T> apply) where T : struct
            {
                if (value.HasValue && !value.Value.Equals(current)) { apply(value.Value); changed = true; }
            }
            set(isCollecting, IsCollecting, v => IsCollecting = v);
            set(interval, Interval, v => Interval = v);
            set(factor, Factor, v => Factor = v);
            set(offset, Offset, v => Offset = v);
            set(screenCapacity, ScreenCapacity, v => ScreenCapacity = Math.Max(1, v));
            set(dataCapacity, DataCapacity, v => DataCapacity = Math.Max(1, v));
            // Trimming before rebuilding keeps the points within DataCapacity samples.
            if (changed) { Trim(); RefreshPoints(); }
        }

        public void AddRawDatas(List<double> values)
        {
            raw.AddRange(values);
            Trim();
            RefreshPoints();
        }

        void Trim()
        {
            // Drops the oldest samples; for example, with 8 samples and DataCapacity 5, the first
            // 3 are removed.
            if (raw.Count > DataCapacity) raw.RemoveRange(0, raw.Count - DataCapacity);
        }

        protected override void OnFilterLevelChanged() => RefreshPoints();

        void RefreshPoints()
        {
            // While collecting, only the newest ScreenCapacity samples are drawn; for example,
            // 2500 samples with capacity 2000 start at index 500.
            int start = IsCollecting ? Math.Max(0, raw.Count - ScreenCapacity) : 0;
            var points = new List<SeriesPoint>(raw.Count - start);
            double sum = 0;
            for (int i = start; i < raw.Count; i++)
            {
                // Moving average over the last FilterLevel samples.
                sum += raw[i];
                // Once the window is full, the sample leaving it is subtracted. For example, with
                // FilterLevel 3 and samples 1, 2, 3, 4 the points are 1, 1.5, 2 and then (10 − 1)
                // / 3 = 3.
                if (i - start >= FilterLevel) sum -= raw[i - FilterLevel];
                int n = Math.Min(FilterLevel, i - start + 1);
                // X uses the absolute sample index, so the shown window moves right as samples are
                // added.
                points.Add(new SeriesPoint(i * Interval, sum / n * Factor + Offset));
            }
            // Every point is replaced on each rebuild, so the cost grows with the number of
            // samples shown.
            SeriesPoints.Clear();
            SeriesPoints.AddRange(points);
        }
    }

    /// <summary>A vertical axis of its own for the monitor items drawn against it.</summary>
    public class _ChartAxisY : ChartAxisY
    {
        public _ChartAxisY(string name) : base(name) { }
        public List<IMonitorItem> MonitorItems { get; } = new List<IMonitorItem>();
    }

    public static class BaseChartControlHelper
    {
        /// <summary>
        /// The main axis comes first, then the ancillary ones in their collection order.
        /// </summary>
        public static IEnumerable<ChartAxisY> GetAllAxesY(ChartXy chartXy) => new[] { chartXy.AxisY }.Concat(chartXy.AncillaryAxesY);

        public static void SetAxisColor(ChartAxis axis, Color color)
        {
            // The axis line, tick marks, labels and title all get the same colour.
            axis.ChartAxisVisualStyle.AxisColor = color;
            axis.MajorTickmarks.ChartTickmarkVisualStyle.TickmarkColor = color;
            axis.MajorTickmarks.LabelVisualStyle.TextColor = color;
            axis.Title.ChartTitleVisualStyle.TextColor = color;
        }

        /// <summary>The main horizontal axis for no name, else the ancillary one of that name (made when missing).</summary>
        public static ChartAxisX GetChartAxisX(ChartXy chartXy, string name, Color color)
        {
            if (string.IsNullOrEmpty(name)) return chartXy.AxisX;
            var axis = chartXy.AncillaryAxesX[name];
            if (axis == null)
            {
                // A new axis is titled with its name and coloured; an existing axis keeps its
                // colour, so color only takes effect when the axis is created.
                chartXy.AncillaryAxesX.Add(axis = new ChartAxisX(name));
                axis.Title.Text = name;
                SetAxisColor(axis, color);
            }
            return axis;
        }

        /// <summary>The main vertical axis for no name, else the ancillary one of that name (made when missing).</summary>
        public static ChartAxisY GetChartAxisY(ChartXy chartXy, string name, Color color)
        {
            if (string.IsNullOrEmpty(name)) return chartXy.AxisY;
            var axis = chartXy.AncillaryAxesY[name];
            if (axis == null)
            {
                chartXy.AncillaryAxesY.Add(axis = new ChartAxisY(name));
                axis.Title.Text = name;
                SetAxisColor(axis, color);
            }
            return axis;
        }

        /// <summary>
        /// Returns only the series of type T, as an array taken at the time of the call.
        /// </summary>
        public static T[] GetSerieses<T>(this ChartXy chartXy) where T : ChartSeries => chartXy.ChartSeries.OfType<T>().ToArray();
    }
}
