/*
 * Static helpers for a mechanical analysis workflow. GenerateDatas builds a rising-frequency sine
 * excitation as shorts. FilterDatas averages forward and reverse captures into one zero-mean
 * signal that FFTAnalysis can turn into a spectrum. Export, ExportToDirectory and Import store and
 * load samples as space-separated ASCII integers, and the byte/short converters pack samples as
 * little-endian pairs. DrawLine and HideLine put any of these arrays on a DotNetBar chart by
 * series name.
 */
using DevComponents.DotNetBar.Charts;
using System.Windows.Forms;
using Bravevia.IMotion.Servo;
using System.Linq;
using System.Collections.Generic;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.UI;

namespace Bravevia.IMotion.UI
{
    public static class MechanicalAnalysisHelper
    {
        /// <summary>
        /// Produces a linear chirp: period sets the sample rate in samples per second as 1e6 /
        /// period, and the instantaneous frequency rises from minFq by a fixed step each sample.
        /// </summary>
        public static short[] GenerateDatas(int amplitude = 40, double period = 125, double minFq = 0, double maxFq = 4000, int length = 1024, double currentPerUnit = 1)
        {
            double fq = 1e6 / period;
            double phase = 0;
            double curfq = minFq;
            short[] result = new short[length];
            for (int i = 0; i < length; i++)
            {
                // Values outside the short range wrap silently under the default unchecked cast.
                result[i] = (short)(int)System.Math.Round(amplitude * System.Math.Sin(phase) * currentPerUnit);
                // Phase advances by 2π·f/fs each sample, so the sine follows the current frequency
                // without jumps.
                phase += 2 * System.Math.PI * curfq / fq;
                // fq·period/1e6 is always 1, so the step is (maxFq − minFq) / length; with the
                // defaults that is 4000 / 1024 ≈ 3.9 per sample, ending just below maxFq.
                curfq += (maxFq - minFq) / (fq * length * period / 1e6);
            }
            return result;
        }

        /// <summary>
        /// Throws if either list is empty, because Max needs at least one array.
        /// </summary>
        public static double[] FilterDatas(List<short[]> forwardData, List<short[]> reserveData)
        {
            double[] result = new double[System.Math.Max(forwardData.Max(p => p.Length), reserveData.Max(p => p.Length))];
            for (int i = 0; i < result.Length; i++)
            {
                int count = 0;
                for (int j = 0; j < forwardData.Count; j++)
                {
                    // Arrays may differ in length, so each index averages only the arrays that
                    // reach it; count is never zero because the longest array reaches every index.
                    if (i < forwardData[j].Length)
                    {
                        result[i] += forwardData[j][i];
                        count++;
                    }
                }
                for (int j = 0; j < reserveData.Count; j++)
                {
                    if (i < reserveData[j].Length)
                    {
                        result[i] -= reserveData[j][i];
                        count++;
                    }
                }
                // For example, forward [10, 20] and reverse [-10] give (10 − (−10)) / 2 = 10 and
                // 20 / 1 = 20.
                result[i] = ((1.0 * result[i]) / count);
            }
            double average = result.Average();
            for (int i = 0; i < result.Length; i++)
            {
                // Removing the mean takes out the DC offset; the example above becomes [-5, 5].
                result[i] -= average;
            }
            return result;
        }

        public static System.Numerics.Complex[] FFTAnalysis(IEnumerable<double> data)
        {
            System.Numerics.Complex[] result = MathHelper.FFT_Frequency(data);

            // Returns the second half of the FFT_Frequency output in reverse order; for 8 results,
            // that is indices 7, 6, 5, 4.
            return result.Reverse().Take(result.Length / 2).ToArray();
        }

        public static System.Numerics.Complex[] FFTAnalysis(IEnumerable<short> data)
        {
            return FFTAnalysis(data.Select(p => (double)p));
        }

        public static bool Export(string path, IEnumerable<short> data)
        {
            try
            {
                if (!string.IsNullOrEmpty(path))
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
                    fileInfo.Directory.Create();
                    string result = string.Join(" ", data.Select(p => p.ToString("D")));
                    // Any failure, including directory creation, is swallowed and reported as
                    // false.
                    System.IO.File.WriteAllText(path, result, System.Text.Encoding.ASCII);
                    return true;
                }
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        public static bool ExportToDirectory(string directory, IEnumerable<short> data)
        {
            try
            {
                if (!string.IsNullOrEmpty(directory))
                {
                    System.IO.Directory.CreateDirectory(directory);
                    // The file name is fixed, so each export replaces the previous one in that
                    // directory.
                    string path = System.IO.Path.Combine(directory, "MADATA.data");
                    string result = string.Join(" ", data.Select(p => p.ToString("D")));
                    System.IO.File.WriteAllText(path, result, System.Text.Encoding.ASCII);
                    return true;
                }
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Unlike the exports, this method has no try block, so read errors and short.Parse
        /// failures reach the caller.
        /// </summary>
        public static bool Import(string path, out short[] data)
        {
            if(!string.IsNullOrEmpty(path))
            {
                data = System.Array.ConvertAll(System.IO.File.ReadAllText(path, System.Text.Encoding.ASCII).Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries), short.Parse);
                return true;
            }
            else
            {
                data = null;
                return false;
            }
        }

        public static short[] ByteArray2ShortArray(byte[] data)
        {
            // Pairs bytes little-endian: [0x34, 0x12] becomes 0x1234. With an odd length, the last
            // byte becomes a short by itself.
            return data.Select((p, i) => (p, i / 2, i % 2)).GroupBy(p => p.Item2).Select(p => (short)p.Aggregate(0, (v, q) => v | ((q.Item1) << (8 * q.Item3)))).ToArray();
        }
        public static byte[] ShortArray2ByteArray(short[] data)
        {
            // Inverse of ByteArray2ShortArray: writes the low byte first, then the high byte.
            return data.SelectMany(p => new byte[] { (byte)p, (byte)(p >> 8) }).ToArray();
        }

        public static LineChartSeries DrawLine(ChartXy chartXy, string name, IEnumerable<short> data, int filterLevel=1, string xName = null, string yName = null, double interval = 1, double start = double.MinValue, double end = double.MaxValue)
        {
            return DrawLine(chartXy, name, data.Select(p => (double)p), filterLevel, xName, yName, interval, start, end);
        }

        public static LineChartSeries DrawLine(ChartXy chartXy, string name, IEnumerable<double> data, int filterLevel = 1, string xName = null, string yName = null, double interval = 1, double start = double.MinValue, double end = double.MaxValue)
        {
            // Series are keyed by name, so redrawing the same name replaces its points instead of
            // adding a line.
            if (chartXy.ChartSeries[name] == null)
            {
                chartXy.ChartSeries.Add(new LineChartSeries(name));
            }
            LineChartSeries series = (LineChartSeries)chartXy.ChartSeries[name];
            series.LegendText = name;
            series.FilterLevel = filterLevel;
            var color = series.EffectiveChartSeriesStyle.LineStyle.LineColor;
            series.AxisX = BaseChartControlHelper.GetChartAxisX(chartXy, xName, color);
            // Both axes take the series' line colour so they match the line they scale.
            series.AxisY = BaseChartControlHelper.GetChartAxisY(chartXy, yName, color);
            series.SeriesPoints.Clear();
            var points = GetSeriesPoints(data, interval).ToArray();
            // Only points whose x lies in [start, end] inclusive are kept; the defaults keep every
            // point.
            series.SeriesPoints.AddRange(points.Where(p => start <= (double)p.ValueX && (double)p.ValueX <= end));
            if (series.LegendItem != null)
            {
                series.LegendItem.CheckState = System.Windows.Forms.CheckState.Checked;
            }
            return series;
        }

        private static IEnumerable<SeriesPoint> GetSeriesPoints(IEnumerable<double> data, double interval, bool isLogarithmic = false)
        {
            int count = 0;
            foreach(var item in data)
            {
                // x is the sample index times interval; with interval 0.5, the points sit at 0,
                // 0.5, 1.0 and so on.
                double x = count++ * interval;
                x = isLogarithmic ? System.Math.Log10(x) : x;
                yield return new SeriesPoint(x, item);
            }
        }

        /// <summary>
        /// Only unchecks legend items; series and their points stay on the chart.
        /// </summary>
        public static void HideLine(ChartXy chartXy)
        {
            foreach (ChartSeries item in chartXy.ChartSeries)
            {
                if(item.LegendItem != null)
                {
                    item.LegendItem.CheckState = CheckState.Unchecked;
                }
            }
        }
    }
}
