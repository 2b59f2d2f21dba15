/*
 * Y and X chart axes that recolor themselves just before each render, so the axis line, major and
 * minor tickmarks, tick labels and title all share one color. Each axis looks up the series bound
 * to it in its parent ChartXy. A primary axis, or one with other than exactly one series, takes a
 * contrast of the chart background; otherwise it takes that series' line color.
 */
using DevComponents.DotNetBar.Charts;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

#pragma warning disable IDE0051
namespace Bravevia.IMotion.UI
{
    public class BaseChartAxisY : ChartAxisY
    {
        private ChartXy chartXy => Parent as ChartXy;

        public BaseChartAxisY() { }

        public BaseChartAxisY(string name) : base(name) { }

        public BaseChartAxisY(string name, object minValue, object maxValue) : base(name, minValue, maxValue) { }

        protected override void RenderOverride(ChartRenderInfo renderInfo)
        {
            // Parent must be a ChartXy at render time, and series are matched to this axis by
            // reference.
            var series = chartXy.ChartSeries.Where(p => p.AxisY == this).ToArray();

            // Example: a secondary axis scaling exactly one series takes that series' line color.
            // With zero or two series it falls back to the background contrast, so series[0] is
            // only read when the array holds exactly one element.
            var color = (IsPrimaryAxis || series.Length != 1) ?
                        chartXy.ChartVisualStyle.Background.Color1.GetContrastColor() :
                        series[0].EffectiveChartSeriesStyle.LineStyle.LineColor;

            // Axis colors
            ChartAxisVisualStyle.AxisColor = color;
            MajorTickmarks.ChartTickmarkVisualStyle.TickmarkColor = color;
            MajorTickmarks.LabelVisualStyle.TextColor = color;
            MinorTickmarks.ChartTickmarkVisualStyle.TickmarkColor = color;
            Title.ChartTitleVisualStyle.TextColor = color;
            // The colors are assigned before the base render, so they apply in this same pass.
            base.RenderOverride(renderInfo);
        }
    }

    public class BaseChartAxisX : ChartAxisX
    {
        private ChartXy chartXy => Parent as ChartXy;

        public BaseChartAxisX() { }

        /// <summary>
        /// These constructors chain to the parameterless one and set Name, MinValue and MaxValue as
        /// properties, unlike the Y axis, which passes them to the base constructor.
        /// </summary>
        public BaseChartAxisX(string name) : this()
        {
            Name = name;
        }

        public BaseChartAxisX(string name, object minValue, object maxValue) : this(name)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        protected override void RenderOverride(ChartRenderInfo renderInfo)
        {
            var series = chartXy.ChartSeries.Where(p => p.AxisX == this).ToArray();

            // The color rule is the same as for the Y axis, with series matched on AxisX.
            var color = (IsPrimaryAxis || series.Length != 1) ?
                                chartXy.ChartVisualStyle.Background.Color1.GetContrastColor() :
                                series[0].EffectiveChartSeriesStyle.LineStyle.LineColor;

            // Axis colors
            ChartAxisVisualStyle.AxisColor = color;
            MajorTickmarks.ChartTickmarkVisualStyle.TickmarkColor = color;
            MajorTickmarks.LabelVisualStyle.TextColor = color;
            MinorTickmarks.ChartTickmarkVisualStyle.TickmarkColor = color;
            Title.ChartTitleVisualStyle.TextColor = color;
            base.RenderOverride(renderInfo);
        }
    }
}
#pragma warning restore IDE0051
