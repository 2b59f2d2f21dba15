/*
 * Reads and writes a sectioned CSV wave file and plots its contents on charts. A file holds a
 * '*Head*' section, an optional '*Trigger*' section and a '*Data*' section. WaveCSVFileContext
 * searches for these markers from the data section back to the head, cutting each found section
 * off the line array before the next search. It hands each slice to HeadNode, TriggerNode or
 * DataNode, which all parse lines with the shared quote-aware Slice. The same nodes can be built
 * from a chart's series and turned back into file text with ToString. WaveCSVFileContexts checks
 * that several files agree before plotting them together, and WaveFileInfo writes the same format
 * straight from item arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    public abstract class WaveCSVFileNode
    {
        /// <summary>
        /// Splits one CSV line into fields. Commas inside double quotes stay part of the field, a
        /// doubled quote inside quotes yields one quote character, and the quote marks themselves
        /// are dropped. Example: a,"b,""c""",d gives a | b,"c" | d. A trailing comma gives a
        /// trailing empty field.
        /// </summary>
        protected string[] Slice(string line)
        {
            var fields = new List<string>();
            var sb = new StringBuilder();
            var inQuotes = false;
            var chars = new Queue<char>(line);
            while(chars.Count > 0)
            {
                var c = chars.Dequeue();
                if (c == '\"')
                {
                    //引号始末位
                    if (!inQuotes)
                    {
                        //始
                        inQuotes = true;
                    }
                    //双引号时
                    else if(chars.Count >0 && chars.Peek() == '\"')
                    {
                        sb.Append(chars.Dequeue());
                    }
                    else
                    {
                        inQuotes = false;
                    }
                }
                //逗号时
                else if (c == ',')
                {
                    if(!inQuotes)
                    {
                        fields.Add(sb.ToString());
                        sb.Clear();

                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
                else
                {
                    sb.Append(c);
                }
            }
            // The last field is added after the loop, so the result always has at least one
            // element and callers can read slices[0] without a length check.
            fields.Add(sb.ToString());
            return fields.ToArray();
        }

        protected bool StringEquals(string s1, string s2)
        {
            // The comparison ignores case and surrounding whitespace. Two nulls compare equal, and
            // null never equals a non-null string.
            return string.Equals(s1?.Trim(), s2?.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }

    public class WaveCSVFileContexts
    {
        public WaveCSVFileContext[] Contexts { get; set; }

        /// <summary>
        /// Returns null instead of throwing when Contexts is null or the index is at or past its
        /// length.
        /// </summary>
        public WaveCSVFileContext this[int index] => ((Contexts != null && index < Contexts.Length) ? Contexts[index] : null);

        /// <summary>
        /// Wraps the current series of one chart as a single context.
        /// </summary>
        public WaveCSVFileContexts(DevComponents.DotNetBar.Charts.ChartXy chartXy)
        {
            Contexts = new WaveCSVFileContext[] {
                new WaveCSVFileContext(chartXy)
            };
        }

        public WaveCSVFileContexts(params string[] filenames)
        {
            // Parses each file into its own context, in the order given. Any read or parse error
            // propagates out of the constructor.
            Contexts = filenames.Select(p => new WaveCSVFileContext(p)).ToArray();
        }

        /// <summary>
        /// Plots all contexts onto one chart only when they agree. It shows an error dialog and
        /// leaves the chart untouched if there are no contexts, if the sampling intervals differ,
        /// or if the triggers differ under WaveTriggerEqualityComparer.
        /// </summary>
        public void InitChartXy(_ChartXy chartXy, int? dataCapacity)
        {
            if(Contexts == null || Contexts.Length == 0)
            {
                TaskDialogEx.Error(Lang.GetText("Waveform data file format error"));
            }
            //时间间隔是否全部一致
            else if (Contexts.GroupBy(p => p.Head.Interval).Count() > 1)
            {
                TaskDialogEx.Error(Lang.GetText("Inconsistent sampling period of waveform data file"));
            }
            //触发等条件是否一致
            else if(Contexts.GroupBy(p => p.Trigger?.Trigger, new WaveTriggerEqualityComparer()).Count() > 1)
            {
                TaskDialogEx.Error(Lang.GetText("Inconsistent triggering conditions for waveform data files"));
            }
            else
            {
                // Existing series and ancillary axes are removed, so the chart shows only the
                // loaded files.
                chartXy.ClearSeries();
                chartXy.AncillaryAxesX.Clear();
                chartXy.AncillaryAxesY.Clear();
                // All intervals are equal at this point, so the first one is used for every
                // series.
                var interval = Contexts[0].Head.Interval;
                foreach (var context in Contexts)
                {
                    // Series i of a context takes its Y values from column i of that context's
                    // data. Head items with no matching column get a series with no data.
                    for (int i = 0; i < context.Head.Items.Count; i++)
                    {
                        var item = context.Head.Items[i];
                        var series = chartXy.AddChartSeries(item);
                        // The series scale is PickFactor times PickRate; for example, 0.5 and 2
                        // give 1.0.
                        var factor = (double)(item.PickFactor * item.PickRate);
                        series.SetProperty(interval: interval, factor: factor, dataCapacity: dataCapacity);
                        if (i < context.Data.YValues.Length)
                        {
                            series.AddRawDatas(context.Data.YValues[i].ToList());
                        }
                    }
                }
            }
        }
    }

    public class WaveCSVFileContext : WaveCSVFileNode
    {
        public HeadNode Head { get; set; }

        public TriggerNode Trigger { get; set; }

        public DataNode Data { get; set; }

        /// <summary>
        /// Captures a chart's WaveFormChartSeries as head items, trigger and data. Single()
        /// requires all series to share exactly one interval and throws if there is none or more
        /// than one. The trigger comes from the first series, and X values are rebuilt from the
        /// interval.
        /// </summary>
        public WaveCSVFileContext(DevComponents.DotNetBar.Charts.ChartXy chartXy, IDictionary<string, object> heads = null)
        {
            var serieses = chartXy.GetSerieses<WaveFormChartSeries>();
            var interval = serieses.Select(p => p.Interval).Distinct().Single();
            Head = new HeadNode(interval, heads, serieses.Select(p => p.MonitorItem).ToArray());
            Trigger = new TriggerNode(serieses.Select(p => p.Trigger).FirstOrDefault());
            Data = new DataNode(serieses.Select(p => p.RawDatas.ToArray()).ToArray(), interval);
        }

        public WaveCSVFileContext(string filename)
        {
            // Files are decoded as GB2312.
            var lines = System.IO.File.ReadAllLines(filename, Encoding.GetEncoding("GB2312"));
            //读取数据包
            var offset_data = Array.FindIndex(lines, p => StringEquals("*Data*", p));
            if (offset_data >= 0)
            {
                // Skips the marker and the column header line after it before parsing the data
                // rows.
                var sectionLines = lines.Skip(offset_data + 2).ToArray();
                // Drops the section rows, keeping only the lines before them for the next search.
                lines = lines.Take(lines.Length - sectionLines.Length).ToArray();
                Data = new DataNode(sectionLines);
            }

            //读取触发包
            var offset_trigger = Array.FindIndex(lines, p => StringEquals("*Trigger*", p));
            if (offset_trigger >= 0)
            {
                var sectionLines = lines.Skip(offset_trigger + 1).ToArray();
                lines = lines.Take(lines.Length - sectionLines.Length).ToArray();
                Trigger = new TriggerNode(sectionLines);
            }
            //读取头文件包
            var offset_head = Array.FindIndex(lines, p => StringEquals("*Head*", p));
            if (offset_head >= 0)
            {
                var sectionLines = lines.Skip(offset_head + 1).ToArray();
                lines = lines.Take(lines.Length - sectionLines.Length).ToArray();
                // Head and Trigger stay null when their markers are absent. Head items keep a
                // FileInfo for this file.
                Head = new HeadNode(filename, sectionLines);
            }
        }

        /// <summary>
        /// Plots this single file the same way WaveCSVFileContexts.InitChartXy does, but without
        /// its consistency checks. dataCapacity is passed on to each series.
        /// </summary>
        public void InitChartXy(BaseChartXy chartXy, int? dataCapacity = null)
        {
            chartXy.ClearSeries();
            chartXy.AncillaryAxesX.Clear();
            chartXy.AncillaryAxesY.Clear();
            var interval = Head.Interval;
            for (int i = 0; i < Head.Items.Count; i++)
            {
                var item = Head.Items[i];
                var series = chartXy.AddChartSeries(item);
                var factor = (double)(item.PickFactor * item.PickRate);
                series.SetProperty(interval: interval, factor: factor, dataCapacity: dataCapacity);
                if (i < Data.YValues.Length)
                {
                    series.AddRawDatas(Data.YValues[i].ToList());
                }
            }
        }

        /// <summary>
        /// Joins the non-empty section texts with newlines. TriggerNode returns null when there is
        /// no trigger, so that section is left out.
        /// </summary>
        public override string ToString()
        {
            var strings = new List<string>();
            //头文件
            if (Head != null)
            {
                strings.Add(Head.ToString());
            }
            //触发
            if(Trigger != null)
            {
                strings.Add(Trigger.ToString());
            }
            //数据
            if (Data != null)
            {
                strings.Add(Data.ToString());
            }
            return string.Join("\n", strings.Where(p => !string.IsNullOrEmpty(p)));
        }
    }

    public class HeadNode : WaveCSVFileNode
    {
        public double Interval { get; private set; }

        public IDictionary<string, object> Heads { get; private set; }

        public IList<IMonitorItem> Items { get; private set; }

        public HeadNode(double interval, IDictionary<string, object> heads, IList<IMonitorItem> items)
        {
            Interval = interval;
            Heads = heads;
            Items = items;
        }

        /// <summary>
        /// Interval defaults to 1 when no valid Interval line exists. 'Interval,value' sets it, and
        /// a 'WaveItem' line with at least six fields adds an item; fields 2 and 3 are not read.
        /// Any other line with exactly two fields becomes a free-form head entry, and lines of any
        /// other shape are ignored.
        /// </summary>
        public HeadNode(string filename, string[] lines)
        {
            Interval = 1;
            Heads = new Dictionary<string, object>();
            Items = new List<IMonitorItem>();
            foreach (var head in lines.Where(p => !string.IsNullOrEmpty(p)))
            {
                var slices = this.Slice(head);
                // The name test comes first, which is safe because Slice always returns at least
                // one field.
                if (this.StringEquals("Interval", slices[0]) && slices.Length >= 2 && double.TryParse(slices[1], out var interval))
                {
                    Interval = interval;
                }
                else if (this.StringEquals("WaveItem", slices[0]) && slices.Length >= 6)
                {
                    // A rate or factor that fails to parse falls back to 1. A missing or empty
                    // seventh field makes Classification equal the name.
                    Items.Add(new FileWaveMonitorItem
                    {
                        FileInfo = new System.IO.FileInfo(filename),
                        Name = slices[1],
                        PickRate = (decimal.TryParse(slices[4], out var rate) ? rate : decimal.One),
                        PickFactor = (decimal.TryParse(slices[5], out var factor) ? factor : decimal.One),
                        Classification = ((slices.Length >= 7 && !string.IsNullOrEmpty(slices[6])) ? slices[6] : slices[1]),
                        Enabled = true
                    });
                }
                else if (!string.IsNullOrEmpty(slices[0]) && slices.Length == 2)
                {
                    // Values are kept as strings, and a later line with the same key overwrites
                    // the earlier one.
                    Heads[slices[0]] = slices[1];
                }
            }
        }

        /// <summary>
        /// Writes the head in the form the file constructor reads, with fields 2 and 3 written as
        /// '0x00' and empty.
        /// </summary>
        public override string ToString()
        {
            var strings = new List<string> { "*Head*", $"Interval,{Interval}" };
            if (Heads != null)
            {
                strings.AddRange(Heads.Select(p => $"{p.Key},{p.Value}"));
            }
            if (Items != null)
            {
                strings.AddRange(Items.Select(p => $"WaveItem,{p.CompleteName},0x00,,{p.PickRate},{p.PickFactor},{p.Classification}"));
            }
            return string.Join("\n", strings);
        }
    }

    public class TriggerNode : WaveCSVFileNode
    {
        public WaveTrigger Trigger { get; set; }

        private TriggerNode()
        {

        }

        public TriggerNode(WaveTrigger trigger)
        {
            Trigger = trigger;
        }

        /// <summary>
        /// Trigger stays null unless at least one recognised line is found. The first recognised
        /// line creates the WaveTrigger, and later lines fill in its fields. Position, Single and
        /// Condition must parse as a byte (0–255), or that line is skipped.
        /// </summary>
        public TriggerNode(string[] lines)
        {
            Trigger = null;
            foreach (var line in lines.Where(p => !string.IsNullOrEmpty(p)))
            {
                var slices = this.Slice(line);
                if (this.StringEquals("Position", slices[0]) && slices.Length >= 2 && byte.TryParse(slices[1], out var position))
                {
                    Trigger = Trigger ?? new WaveTrigger();
                    Trigger.Position = position;
                }
                else if (this.StringEquals("Single", slices[0]) && slices.Length >= 2 && byte.TryParse(slices[1], out var single))
                {
                    Trigger = Trigger ?? new WaveTrigger();
                    Trigger.Single = single;
                }
                else if (this.StringEquals("Condition", slices[0]) && slices.Length >= 2 && byte.TryParse(slices[1], out var condition))
                {
                    Trigger = Trigger ?? new WaveTrigger();
                    Trigger.Condition = condition;
                }
                else if (this.StringEquals("TriggerA", slices[0]) && slices.Length >= 6)
                {
                    Trigger = Trigger ?? new WaveTrigger();
                    // The address is read as hex with or without a 0x prefix, so '0x1A2B' becomes
                    // 6699. TrimStart removes every leading '0', 'x' or 'X', so '0x00' becomes
                    // empty and falls back to 0. Each other field falls back to 0 when it fails to
                    // parse.
                    Trigger.TriggerA.Address = (uint.TryParse(slices[1].TrimStart('0', 'x', 'X'), System.Globalization.NumberStyles.AllowHexSpecifier, null, out var address) ? address : 0u);
                    Trigger.TriggerA.DataBits = (byte.TryParse(slices[2], out var dataBits) ? dataBits : (byte)0);
                    Trigger.TriggerA.Filter = (byte.TryParse(slices[3], out var filter) ? filter : (byte)0);
                    Trigger.TriggerA.Level = (int.TryParse(slices[4], out var level) ? level : 0);
                    Trigger.TriggerA.Slope = (byte.TryParse(slices[5], out var slope) ? slope : (byte)0);
                }
                else if (this.StringEquals("TriggerB", slices[0]) && slices.Length >= 6)
                {
                    Trigger = Trigger ?? new WaveTrigger();
                    Trigger.TriggerB.Address = (uint.TryParse(slices[1].TrimStart('0', 'x', 'X'), System.Globalization.NumberStyles.AllowHexSpecifier, null, out var address) ? address : 0u);
                    Trigger.TriggerB.DataBits = (byte.TryParse(slices[2], out var dataBits) ? dataBits : (byte)0);
                    Trigger.TriggerB.Filter = (byte.TryParse(slices[3], out var filter) ? filter : (byte)0);
                    Trigger.TriggerB.Level = (int.TryParse(slices[4], out var level) ? level : 0);
                    Trigger.TriggerB.Slope = (byte.TryParse(slices[5], out var slope) ? slope : (byte)0);
                }
            }
        }

        public override string ToString()
        {
            // Returns null when there is no trigger, so the context leaves this section out.
            // Addresses are written as uppercase hex with a 0x prefix, which the reader accepts.
            return (Trigger == null ? null : string.Join("\n", new List<string>
                {
                    "*Trigger*",
                    $"Position,{Trigger.Position}",
                    $"Single,{Trigger.Single}",
                    $"Condition,{Trigger.Condition}",
                    $"TriggerA,0x{Convert.ToString((long)Trigger.TriggerA.Address, 16).ToUpper()},{Trigger.TriggerA.DataBits},{Trigger.TriggerA.Filter},{Trigger.TriggerA.Level},{Trigger.TriggerA.Slope}",
                    $"TriggerB,0x{Convert.ToString((long)Trigger.TriggerB.Address, 16).ToUpper()},{Trigger.TriggerB.DataBits},{Trigger.TriggerB.Filter},{Trigger.TriggerB.Level},{Trigger.TriggerB.Slope}"
                }));
        }
    }

    public class DataNode:WaveCSVFileNode
    {
        public double[][] YValues { get; set; }

        public double[] XValues { get; set; }

        public DataNode(double[][] yValues, double[] xValues)
        {
            YValues = yValues ?? throw new ArgumentNullException(nameof(yValues));
            XValues = xValues ?? throw new ArgumentNullException(nameof(xValues));
        }

        /// <summary>
        /// X values are built as index times interval, up to the length of the longest series. For
        /// example, interval 0.5 with series lengths 3 and 4 gives 0, 0.5, 1.0, 1.5. This needs at
        /// least one series, because Max throws on an empty array.
        /// </summary>
        public DataNode(double[][] yValues, double interval)
        {
            YValues = yValues ?? throw new ArgumentNullException(nameof(yValues));
            XValues = Enumerable.Range(0, yValues.Max(p => p.Length)).Select(p => interval * p).ToArray();
        }

        /// <summary>
        /// Each row has the form index,time,v1,v2,... Column 1 becomes XValues and every column
        /// from 2 on becomes one series. The time is read with double.Parse, so a malformed value
        /// throws.
        /// </summary>
        public DataNode(string[] lines)
        {
            //把列数据拆分出来
            var datas = lines.Where(p => !string.IsNullOrEmpty(p)).Select(p =>Slice(p)).ToArray();
            //把时间先初始化出来
            XValues = datas.Where(p => p.Length >= 2).Select(p => double.Parse(p[1])).ToArray();
            var seriesValues = new List<double[]>();
            for (int i = 0; i < datas.Length; i++)
            {
                // Series arrays are added as wider rows appear, each sized to the full row count.
                // Cells missing from shorter rows, and empty fields, stay 0.
                while(seriesValues.Count < datas[i].Length - 2)
                {
                    seriesValues.Add(new double[XValues.Length]);
                }
                for(int j=2;j < datas[i].Length; j++)
                {
                    if (!string.IsNullOrEmpty(datas[i][j]))
                    {
                        seriesValues[j - 2][i] = double.Parse(datas[i][j]);
                    }
                }
            }
            YValues = seriesValues.ToArray();
        }

        /// <summary>
        /// Writes one row per X value, numbered from 0, with every field quoted. Series shorter
        /// than XValues are padded with empty fields, and values past XValues' length are not
        /// written.
        /// </summary>
        public override string ToString()
        {
            var strings = new List<string> { "*Data*", "Index,Time(ms)" };
            int max_length = XValues.Length;
            var results = new List<object>[max_length];
            for (var offset = 0; offset < max_length; offset++)
            {
                results[offset] = new List<object> { offset, XValues[offset] };
                results[offset].AddRange(YValues.Select(p => offset < p.Length ? (object)p[offset] : string.Empty));
            }
            strings.AddRange(results.Select(p => QuoteLine(p)));
            return string.Join("\n", strings);
        }

        /// <summary>
        /// Wraps each value in double quotes and doubles any quote inside it, which Slice undoes;
        /// a"b becomes "a""b".
        /// </summary>
        internal static string QuoteLine(List<object> line)
        {
            return string.Join(",", line.Select(q => $@"""{q.ToString().Replace(@"""", @"""""")}"""));
        }
    }

    /// <summary>
    /// Builds a full file text with head and data sections, but no trigger section, from monitor
    /// items and their raw sample arrays.
    /// </summary>
    public class WaveFileInfo
    {
        public IDictionary<string, object> Heads { get; set; }

        public double Interval { get; set; }

        public IDictionary<IMonitorItem, double[]> Items { get; set; }

        /// <summary>
        /// The time column is offset times Interval; for example, Interval 0.5 gives 0, 0.5, 1, and
        /// so on. Rows run to the length of the longest array, and shorter arrays get empty cells.
        /// Items must be set before calling. Head lines are written unquoted, while data rows are
        /// quoted.
        /// </summary>
        public string ToCSVString()
        {
            var strings = new List<string>
            {
                "*Head*",
                $"Interval,{Interval}"
            };
            if (Heads != null)
            {
                strings.AddRange(Heads.Select(p => $"{p.Key},{p.Value}"));
            }
            foreach (var entry in Items)
            {
                strings.Add($"WaveItem,{entry.Key.CompleteName},0x00,,{entry.Key.PickRate},{entry.Key.PickFactor},{entry.Key.Classification}");
            }
            strings.Add("*Data*");
            strings.Add("Index,Time(ms)");
            int max_length = (Items.Count > 0 ? Items.Max(p => p.Value.Length) : 0);
            var results = new List<object>[max_length];
            var offset = 0;
            // Built once, so every row reads the arrays in the same order as the WaveItem lines
            // written above.
            var all = Items.Select(p => p.Value).ToArray();
            while (offset < max_length)
            {
                results[offset] = new List<object> { offset, offset * Interval };
                results[offset].AddRange(all.Select(p => offset < p.Length ? (object)p[offset] : string.Empty));
                offset++;
            }
            strings.AddRange(results.Select(p => QuoteLine(p)));
            var content = string.Join("\n", strings);
            return content;
        }

        internal static string QuoteLine(List<object> line)
        {
            return string.Join(",", line.Select(q => $@"""{q.ToString().Replace(@"""", @"""""")}"""));
        }
    }
}
