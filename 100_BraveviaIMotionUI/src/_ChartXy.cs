/*
 * Plots one waveform series per monitor item and manages the X and Y axes those series attach to.
 * AddChartSeries registers a series, then attaches it to a horizontal axis and to a vertical axis.
 * The horizontal axis is the main one, or a single shared top axis when the item asks for it. The
 * vertical axis depends on VerticalMode: the main axis, one axis per item, or one axis per
 * classification. Axis visibility follows which series use each axis, and RefreshGridLine
 * re-aligns the visible Y axes and puts major grid lines on the first of them.
 */
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.Lib;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Charts.Style;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bravevia.IMotion.UI
{
    public class _ChartXy : BaseChartXy
    {
        #region 常数

        /// <summary>
        /// Builds a new list on each read by filtering ChartSeries to waveform series, so adding to
        /// or removing from the returned list does not change the chart.
        /// </summary>
        public List<WaveFormChartSeries> _ChartSeries => ChartSeries.OfType<WaveFormChartSeries>().ToList();

        #endregion

        #region 字段

        /// <summary>
        /// Starts as Joint, so series added before the mode is set share the main Y axis.
        /// </summary>
        private VerticalMode verticalMode = VerticalMode.Joint;
        /// <summary>
        /// Read by RefreshGridLine; false by default, so no major grid lines are shown until
        /// ShowGridLine is set.
        /// </summary>
        private bool showGridLine = false;

        #endregion

        #region 构造方法

        public _ChartXy()
        {
            // Every axis made by this class carries a (min, max) tuple in its Tag, so the cast in
            // AxesYTags also holds for the two main axes.
            AxisX.Tag = ((object, object))(null, null);
            AxisY.Tag = ((object, object))(null, null);
            // The Joint branch of RefreshAxisY returns without calling RefreshGridLine, so this
            // handler is what refreshes the grid there when the main axis changes visibility.
            AxisY.PropertyChanged += AxisY_PropertyChanged;
        }

        private void AxisY_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(AxisY.Visible)) RefreshGridLine();
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 获取Y轴的Tags。
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyDictionary<IMonitorItem, (object minValue, object maxValue)> AxesYTags
        {
            get
            {
                // Keyed by monitor item, so if two series share an item the later series' axis
                // wins. A series with no axis of its own falls back to the main Y axis.
                var result = new Dictionary<IMonitorItem, (object minValue, object maxValue)>();
                foreach (var item in ChartSeries.OfType<WaveFormChartSeries>())
                {
                    result[item.MonitorItem] = ((object, object))((ChartElement)item.AxisY ?? AxisY).Tag;
                }
                return result.ToReadOnlyDictionary();
            }
        }

        /// <summary>
        /// 纵轴显示方式。
        /// </summary>
        public VerticalMode VerticalMode
        {
            get => verticalMode;
            set
            {
                // Only a real change re-attaches every series; assigning the same mode leaves the
                // axes and their ranges as they are.
                if (verticalMode != value)
                {
                    verticalMode = value;
                    RefreshAxesY();
                }
            }
        }

        /// <summary>
        /// 是否显示网格线。
        /// </summary>
        public bool ShowGridLine
        {
            get => showGridLine;
            set
            {
                // Unlike VerticalMode, the grid is refreshed even when the value is unchanged.
                showGridLine = value;
                RefreshGridLine();
            }
        }

        /// <summary>
        /// 清空组件。
        /// </summary>
        public override void ClearSeries()
        {
            while (ChartSeries.Count > 0)
            {
                ChartSeries.RemoveAt(0);
            }
            //水平轴
            AncillaryAxesX.Clear();
            AxisX.Visible = false;
            // The X range collapses to its current MaxValue, while the Y range below is set to
            // null.
            AxisX.MinValue = AxisX.MaxValue;
            //纵坐标
            while (AncillaryAxesY.Count > 0)
            {
                // Ancillary Y axes were hooked to AxisY_PropertyChanged in GenerateChartAxisY, so
                // the handler is detached before each one is dropped. The main AxisY keeps its
                // constructor subscription.
                AncillaryAxesY[0].PropertyChanged -= AxisY_PropertyChanged;
                AncillaryAxesY.RemoveAt(0);
            }
            AxisY.Visible = false;
            AxisY.MinValue = AxisY.MaxValue = null;
        }

        /// <summary>
        /// 添加序列。根据配置参数生成 X、Y 坐标。
        /// </summary>
        public override WaveFormChartSeries AddChartSeries(IMonitorItem monitorItem, object minXValue = null, object maxXValue = null, object minYValue = null, object maxYValue = null)
        {
            var chartSeries = new WaveFormChartSeries(monitorItem);
            // The series is added before the axes are refreshed because RefreshAxisX works out
            // axis visibility from the series already in the chart. Added later, a lone series
            // would leave its X axis hidden, or its top axis removed.
            ChartSeries.Add(chartSeries);

            //X轴
            RefreshAxisX(chartSeries, minXValue, maxXValue);

            //Y轴
            RefreshAxisY(chartSeries, minYValue, maxYValue);

            return chartSeries;
        }

        /// <summary>
        /// 设置序列的属性。仅设置非空的属性。
        /// </summary>
        public void SetChartSeriesProperty
            (IMonitorItem monitorItem,
            bool? isCollecting = null,
            double? interval = null,
            double? factor = null,
            int? screenCapacity = null,
            int? dataCapacity = null,
            bool? isHorizontalAxisTop = null,
            bool forced = false)
        {
            // Takes the first series whose monitor item == the given one; if none matches, nothing
            // is set.
            var chartSeries = _ChartSeries.FirstOrDefault(p => p.MonitorItem == monitorItem);
            if (chartSeries != null)
            {
                // The fourth argument is always null here, so this method never changes that
                // property.
                chartSeries.SetProperty(isCollecting, interval, factor, null, screenCapacity, dataCapacity, isHorizontalAxisTop, forced);
            }
        }

        public void AddPoints(IMonitorItem monitorItem, List<double> values)
        {
            var chartSeries = _ChartSeries.FirstOrDefault(p => p.MonitorItem == monitorItem);
            if (chartSeries != null)
            {
                // Values are passed on as given; with no matching series they are dropped.
                chartSeries.AddRawDatas(values);
            }
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 获取或设置横轴名称。
        /// </summary>
        public string HorizontalAxisName { get; set; }

        /// <summary>
        /// 刷新所有水平轴。
        /// </summary>
        public void RefreshAxesX(object minValue = null, object maxValue = null)
        {
            // Hidden first so the main X axis stays hidden when there are no series. Each
            // RefreshAxisX call then recomputes it from all series, and every axis receives the
            // same range.
            AxisX.Visible = false;
            foreach (var chartSeries in _ChartSeries)
            {
                RefreshAxisX(chartSeries, minValue, maxValue);
            }
        }

        /// <summary>
        /// 根据监测项的配置决定是否将水平轴显示在坐标系的上端。
        /// </summary>
        public void RefreshAxisX(WaveFormChartSeries chartSeries, object minValue = null, object maxValue = null)
        {
            //先挂载坐标。
            if (chartSeries.MonitorItem.IsHorizontalAxisTop)
            {
                // The top axis is created on first need and shared by every top-placed series, so
                // at most one ancillary X axis exists.
                if (AncillaryAxesX.Count == 0)
                {
                    AncillaryAxesX.Add(GenerateChartAxisX(null, null));
                }
                chartSeries.AxisX = AncillaryAxesX[0];
            }
            else
            {
                chartSeries.AxisX = AxisX;
            }

            //再标定坐标。
            chartSeries.AxisX.MinValue = minValue;
            chartSeries.AxisX.MaxValue = maxValue;

            //坐标是否显示。
            AxisX.Visible = _ChartSeries.Any(p => p.Visible && p.AxisX == AxisX);
            // Example: series A is on top and B at the bottom. If A's item switches to bottom and
            // A is refreshed, no series points at the top axis any more, so the axis is removed
            // rather than hidden.
            if (AncillaryAxesX.Count > 0)
            {
                var series = _ChartSeries.Where(p => p.AxisX == AncillaryAxesX[0]).ToArray();
                if (series.Length > 0)
                {
                    AncillaryAxesX[0].Visible = series.Any(p => p.Visible);
                }
                else
                {
                    AncillaryAxesX.Clear();
                }
            }
        }

        /// <summary>
        /// 生成一个水平坐标轴
        /// </summary>
        private ChartAxisX GenerateChartAxisX(object minValue = null, object maxValue = null)
        {
            var result = new ChartAxisX();
            BaseChartControlHelper.SetAxisColor(result, AxisX.ChartAxisVisualStyle.AxisColor);
            result.AxisMargins = 0;
            result.MajorGridLines.GridLinesVisualStyle.LineColor = System.Drawing.Color.Gainsboro;
            result.MajorGridLines.Visible = false;
            result.MinGridInterval = 100;
            result.MinorGridLines.GridLinesVisualStyle.LineColor = System.Drawing.Color.WhiteSmoke;
            result.MinorGridLines.Visible = false;
            result.MinorTickmarks.TickmarkCount = 0;
            result.Title.ChartTitleVisualStyle.Alignment = Alignment.MiddleCenter;
            result.Title.ChartTitleVisualStyle.Padding = new Padding(10);
            result.Title.Name = null;
            // The title is read from HorizontalAxisName when the axis is built; changing that
            // property later does not retitle an existing top axis.
            result.Title.Text = HorizontalAxisName;
            result.MinValue = minValue;
            result.MaxValue = maxValue;
            result.Tag = ((object, object))(null, null);
            result.Visible = true;
            return result;
        }

        /// <summary>
        /// 刷新所有纵轴。
        /// </summary>
        public void RefreshAxesY(object minValue = null, object maxValue = null)
        {
            // Only the Joint branch sets the main axis visible, so in Alone mode it stays hidden
            // after this loop.
            AxisY.Visible = false;
            foreach (var chartSeries in _ChartSeries)
            {
                RefreshAxisY(chartSeries, minValue, maxValue);
            }
        }

        /// <summary>
        /// 根据监测项的配置决定其纵坐标如何显示。
        /// </summary>
        public void RefreshAxisY(WaveFormChartSeries chartSeries, object minValue = null, object maxValue = null)
        {
            var monitorItem = chartSeries.MonitorItem;
            switch (VerticalMode)
            {
                case VerticalMode.Joint:
                    // Remove does nothing when the series is already on the main axis.
                    AncillaryAxesY.Remove(chartSeries.AxisY);
                    chartSeries.AxisY = AxisY;
                    chartSeries.AxisY.Visible = true;
                    return;
                case VerticalMode.Alone:
                    AncillaryAxesY.Remove(chartSeries.AxisY);
                    // Each call builds a fresh axis named after the item, even if the series had
                    // one; the old axis was removed just above.
                    var chartAxisY = GenerateChartAxisY(monitorItem.Name, minValue, maxValue);
                    chartAxisY.MonitorItems.Add(monitorItem);
                    AncillaryAxesY.Add(chartAxisY);
                    chartSeries.AxisY = chartAxisY;
                    chartSeries.AxisY.Visible = true;
                    break;
                case VerticalMode.Classified:
                    // An item without a classification falls back to its own name, so it shares an
                    // axis only with items whose classification or name matches it.
                    var name = string.IsNullOrEmpty(monitorItem.Classification) ? monitorItem.Name : monitorItem.Classification;
                    // Names compare case-insensitively in the current culture, so classifications
                    // Speed and speed share one axis. The search covers every Y axis, so an axis
                    // created for an earlier series is reused.
                    var chartAxis = BaseChartControlHelper.GetAllAxesY(this).OfType<_ChartAxisY>().FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.CurrentCultureIgnoreCase));
                    if (chartAxis == null)
                    {
                        chartAxis = GenerateChartAxisY(name, minValue, maxValue);
                        AncillaryAxesY.Add(chartAxis);
                    }
                    // A series already on the matched axis is left as is, so refreshing it again
                    // does not add its item to MonitorItems a second time.
                    if (chartAxis != chartSeries.AxisY)
                    {
                        AncillaryAxesY.Remove(chartSeries.AxisY);
                        chartAxis.MonitorItems.Add(monitorItem);
                    }
                    chartSeries.AxisY = chartAxis;
                    chartSeries.AxisY.Visible = true;
                    break;
                default:
                    break;
            }
            RefreshGridLine();
        }

        /// <summary>
        /// 生成一个纵坐标轴
        /// </summary>
        private _ChartAxisY GenerateChartAxisY(string name, object minValue = null, object maxValue = null)
        {
            var result = new _ChartAxisY(name);
            result.AxisMargins = 30;
            result.MajorGridLines.Visible = false;
            result.MajorTickmarks.Visible = false;
            result.MinorGridLines.Visible = false;
            result.MinorTickmarks.Visible = false;
            result.Title.ChartTitleVisualStyle.Alignment = Alignment.MiddleCenter;
            result.Title.ChartTitleVisualStyle.Padding = new Padding(10);
            result.Name = name;
            result.Title.Text = name;
            result.MinValue = minValue;
            result.MaxValue = maxValue;
            result.Tag = ((object, object))(null, null);
            // Ancillary Y axes, like the main one, refresh the grid when shown or hidden;
            // ClearSeries detaches this handler.
            result.PropertyChanged += AxisY_PropertyChanged;
            return result;
        }

        /// <summary>
        /// 刷新网格线。
        /// </summary>
        public void RefreshGridLine()
        {
            var lastAxisAlignment = AxisAlignment.NotSet;
            var axesY = BaseChartControlHelper.GetAllAxesY(this).Where(p => p.Visible).ToArray();
            for (int i = 0; i < axesY.Length; i++)
            {
                var chartAxisY = axesY[i];
                // Alignment alternates across visible axes in the order GetAllAxesY returns them.
                // The first gets Near, the second NotSet, the third Near again, because each step
                // looks only at the previous value.
                var axisAlignment = lastAxisAlignment != AxisAlignment.NotSet ? AxisAlignment.NotSet : AxisAlignment.Near;
                lastAxisAlignment = axisAlignment;
                chartAxisY.AxisAlignment = axisAlignment;
                // Only the first visible axis gets major grid lines, and only while ShowGridLine
                // is on. Hidden axes are skipped and keep their earlier grid setting.
                axesY[i].MajorGridLines.Visible = showGridLine && i == 0;
            }
        }
        #endregion
    }
}
