/*
 * Shows chart items in a chart that fills the form: one labelled series for each distinct Desc,
 * and a fixed X axis from min to max marked at every whole unit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ProcessStatistic
{
    /// <summary>The statistics chart (hosted in the query page): one series per ChartItem.Desc over x from min to max.</summary>
    public class Form1 : Form
    {
        public Form1(List<ChartItem> items, SeriesChartType type, int min, int max)
        {
            var chart = new Chart { Dock = DockStyle.Fill };
            var area = new ChartArea();
            area.AxisX.Minimum = min;
            area.AxisX.Maximum = max;
            area.AxisX.Interval = 1;
            chart.ChartAreas.Add(area);
            chart.Legends.Add(new Legend());
            // GroupBy merges all items that share a Desc and keeps first-appearance order. Series
            // names therefore stay unique, and the legend follows the order in which the Desc
            // values first occur.
            foreach (var group in items.GroupBy(i => i.Desc))
            {
                var series = new Series(group.Key) { ChartType = type, IsValueShownAsLabel = true };
                foreach (var item in group)
                    series.Points.AddXY(item.xValue, item.yValue);
                chart.Series.Add(series);
            }
            Controls.Add(chart);
        }
    }
}
