/*
 * Checks every data path the program uses in two phases and records the findings as an XML tree
 * plus a one-line summary. The first phase reads the path-to-location map that CNCDataSource
 * builds from script, program and PLC files. It skips malformed or special forms, then flags paths
 * that resolve to null, lie under a read-only LuaTable member, or take 5 ms or more per read on
 * average. The second phase repeats these checks on the '#'-prefixed keys from
 * CNCDataSource.GetGKeys. Each phase becomes an "Option" element under the "Analyze" root held in
 * detail, and progressValue moves from 0 to 50 to 100 as the phases finish.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using System.Text;

namespace Diagnosis
{
    public class Address : IScanItem
    {
        /// <summary>
        /// Root "Analyze" element that Scan rebuilds; Clear sets it to null, so GetDetail returns
        /// null until a Scan has built it.
        /// </summary>
        internal XElement detail;
        private int progressValue;
        public XElement GetDetail()
        {
            return detail;
        }

        public string GetResult()
        {
            return this.result;
        }

        public int Progress()
        {
            return progressValue;
        }
        /// <summary>
        /// Clear replaces this with the not-analyzed text, and Scan ends by setting it to the
        /// error-count summary.
        /// </summary>
        private string result = string.Empty;

        public void Scan()
        {
            Clear();
            // Each key is a path text and each value is every file and line where it appears;
            // CNCDataSource has already merged PLC-file paths into this map.
            var values = CNCDataSource.PathPhoenixFromFiles();
            List<string> dynamicKeys = DynamicScan();
            // Adds one per flagged file location in the first phase and one per flagged key in the
            // second; PLC UI Items are shown but not counted here.
            int errorCount = 0;
            detail = new XElement("Analyze");
            detail.SetAttributeValue("Name", Localizer.LS("Diagnosis.AddressAnalyze", "寻址异常"));
            XElement item = new XElement("Option");
            item.SetAttributeValue("Name", Localizer.LS("Diagnosis.CheckFilePath", "检查文件中的寻址"));
            XElement uncheck = new XElement("Option");
            uncheck.SetAttributeValue("Name", Localizer.LS("Diagnosis.UncheckPath", "已忽略检查"));
            // Counts every skipped path, not only '#'-number ones, and becomes the "Result" of the
            // ignored option.
            int sharpVarPath = 0;
            foreach (var key in values.Keys)
            {
                // Skipped paths get their own Item under the ignored option and are never resolved
                // or timed; "A..B", "#5" and anything containing OwnerChannel end up there.
                List<PathItem> lpi = new List<PathItem>();
                //忽略不规范寻址
                //忽略含专用变量OwnerChannel的寻址项
                //忽略“Phoenix.G.UI.TabItemCarousel.Resources..ItemsPicBrush”此种形式的寻址
                //忽略“#num”
                if (!CNCDataSource.IsPathFormatCorrect(key, ref lpi) || key.Contains("OwnerChannel") || key.Contains("..") || CNCDataSource.IsSharpVar(key))
                {
                    var subItem = new XElement("Item");
                    subItem.SetAttributeValue("Desc", key);
                    subItem.SetAttributeValue("Result", Localizer.LS("Diagnosis.UncheckPath", "已忽略检查"));
                    subItem.SetAttributeValue("Detail", "");
                    uncheck.Add(subItem);
                    sharpVarPath++;
                    continue;
                }
                StringBuilder sb = new StringBuilder();
                // A path that does not resolve is reported only when IsEventPath rejects it, so a
                // path whose last segment names an event of its parent object is not reported as
                // null.
                if (CNCDataSource.IsInvalidKey(key))
                {
                    if (!CNCDataSource.IsEventPath(key))
                    {
                        sb.Append(Localizer.LS("Diagnosis.ObjectIsNull", "对象为 null"));
                    }
                }
                if (CNCDataSource.CheckPathIsLuaTableType(key))
                {
                    sb.Append(Localizer.LS("Diagnosis.PathIsLuaTable", "LuaTable 类型，存在多线程访问安全问题"));
                }
                // TestGet stores the total milliseconds of 10 reads, so dividing by 10 gives the
                // mean: a total of 50 ms gives 5.0 and is flagged, while 49 ms gives 4.9 and is
                // not. The measured time also includes the accessor lookup.
                double time = 0;
                TestGet(10, ref time, key);
                if (time / 10 >= 5)
                {
                    sb.Append(Localizer.LS("Diagnosis.PathIsTimeOut", "访问超过 5ms"));
                }
                // The messages are joined without separators, and one Item is emitted per
                // location, so a path found on three lines adds three Items and adds 3 to
                // errorCount.
                if (sb.Length > 0)
                {
                    foreach (GFileInfo lineNum in values[key])
                    {
                        errorCount++;
                        var subItem = new XElement("Item");
                        subItem.SetAttributeValue("Desc", key);
                        subItem.SetAttributeValue("Result", sb.ToString());
                        // GFileInfo.ToString gives the file path and line number.
                        subItem.SetAttributeValue("Detail", "(" + lineNum.ToString()+ ")");
                        item.Add(subItem);
                    }
                }
            }
            // PLC paths were already checked above; here any that start with "Phoenix.G.UI" or
            // "#UI" also get a UI Item, whatever the earlier checks found.
            var plcValues = CNCDataSource.PathPhoenixFromPlcFiles();
            foreach (var key in plcValues.Keys)
            {
                if (key.StartsWith($"{CNCDataSource.PhoenixPrefix}UI") || key.StartsWith($"{CNCDataSource.SharpPrefix}UI"))
                {
                    var subItem = new XElement("Item");
                    subItem.SetAttributeValue("Desc", key);
                    subItem.SetAttributeValue("Result", Localizer.LS("Diagnosis.UIPath", "UI 寻址"));
                    subItem.SetAttributeValue("Detail", Localizer.LS("Diagnosis.UIPathMsg", "存在多线程访问问题"));
                    item.Add(subItem);
                }
            }
            // Counted before the ignored option is added, so the figure covers flagged file Items
            // and PLC UI Items only.
            string optionResult = string.Format(Localizer.LS("Diagnosis.DetailResult", "检测到 {0} 个待处理项"), item.Elements().Count());
            uncheck.SetAttributeValue("Result", string.Format(Localizer.LS("Diagnosis.UucheckOption", " {0} 项"), sharpVarPath));
            item.Add(uncheck);
            // detail must already exist here, which is why it is created before the loops.
            UpdateDetial(item, optionResult);
            progressValue = 50;
            item = new XElement("Option");
            item.SetAttributeValue("Name", Localizer.LS("Diagnosis.DynamicScanTitle", "检查内存中的寻址"));
            foreach (string key in dynamicKeys)
            {
                StringBuilder desc = new StringBuilder();
                bool invalid = false;
                // Unlike the file phase, a null result here skips the LuaTable check, and the
                // timeout text is separated from earlier text by ';'.
                if (CNCDataSource.IsInvalidKey(key))
                {
                    if (!CNCDataSource.IsEventPath(key))
                    {
                        desc.Append(Localizer.LS("Diagnosis.ObjectIsNull", "对象为 null"));
                        invalid = true;
                    }
                }
                if (!invalid && CNCDataSource.CheckPathIsLuaTableType(key))
                {
                    desc.Append(Localizer.LS("Diagnosis.PathIsLuaTable", "LuaTable 类型，存在多线程访问安全问题"));
                }
                double time = 0;
                TestGet(10, ref time, key);
                if (time / 10 >= 5)
                {
                    if (desc.Length > 0)
                    {
                        desc.Append(";");
                    }
                    desc.Append(Localizer.LS("Diagnosis.PathIsTimeOut", "访问超过 5ms"));
                }
                if (desc.Length > 0)
                {
                    errorCount++;
                    var subItem = new XElement("Item");
                    subItem.SetAttributeValue("Desc", key);
                    subItem.SetAttributeValue("Result", desc.ToString());
                    subItem.SetAttributeValue("Detail", "");
                    item.Add(subItem);
                }
            }
            UpdateDetial(item, string.Format(Localizer.LS("Diagnosis.DetailResult", "检测到 {0} 个待处理项"), item.Elements().Count()));
            progressValue = 100;
            result = string.Format(Localizer.LS("Diagnosis.Result", "检测到 {0} 个影响系统稳定的待处理项"), errorCount);
        }

        /// <summary>
        /// Writes the summary as the option's Result attribute and attaches the option under
        /// detail.
        /// </summary>
        private void UpdateDetial(XElement xElement, string r)
        {
            xElement.SetAttributeValue("Result", r);
            detail.Add(xElement);
        }

        //获取配置中的所有Gxx
        private List<string> DynamicScan()
        {
            return CNCDataSource.GetGKeys();
        }

        /// <summary>
        /// Scan calls this first, so every run starts from zero progress and no detail.
        /// </summary>
        public void Clear()
        {
            progressValue = 0;
            detail = null;
            result = Localizer.LS("Diagnosis.UnAnalyzer", "未分析");
        }
        /// <summary>
        /// Returns false and leaves time untouched when times is not positive; returns true with
        /// time unchanged when no accessor exists. Otherwise it reads the value times times only if
        /// the member is readable, ANDs the success of each read into the result, and stores the
        /// whole elapsed milliseconds, lookup included.
        /// </summary>
        private static bool TestGet(int times, ref double time, string item)
        {
            bool res = true;
            if (times <= 0)
            {
                return false;
            }
            Stopwatch sw = new Stopwatch();
            object value=null;
            sw.Start();
            var ma = Phoenix.GetAccessor(item);
            if (ma == null)
            {
                return true;
            }
            if (ma.CanRead)
            {
                for (int i = 0; i < times; i++)
                {
                    res &= ma.GetMemberValue(out value);
                }
            }
            sw.Stop();
            time = sw.ElapsedMilliseconds;
            return res;
        }
    }
}
