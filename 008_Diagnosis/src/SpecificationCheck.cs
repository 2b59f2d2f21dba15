/*
 * Scans the files that CNCDataSource lists as .ncprog and .target for calls to the function names
 * returned by GetObsoleteZuaFunctions. ZuaObsoleteFuncAnalyze reads each file line by line and
 * groups the hits by function name, storing each hit's line number and file. Scan turns each hit
 * into an "Item" under a single "Option" inside an "Analyze" element. It stores the total hit
 * count in result and sets progress to 100. Clear resets these values, so GetDetail returns null
 * until Scan runs again.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Diagnosis
{
    /// <summary>
    /// Zua Global函数已经不推荐使用检查
    /// </summary>
    public class SpecificationCheck : IScanItem
    {
        internal string result = string.Empty;
        private XElement detail;
        private int progressValue;

        public XElement GetDetail()
        {
            return detail;
        }

        public string GetResult()
        {
            return result;
        }

        public int Progress()
        {
            return progressValue;
        }

        public void Scan()
        {
            // All files are read before the XML is built, so detail stays from the previous scan
            // until the analysis completes.
            Dictionary<string, List<GFileInfo>> zuaObsoleteDict = ZuaObsoleteFuncAnalyze();
            detail = new XElement("Analyze");
            detail.SetAttributeValue("Name", Localizer.LS("Diagnosis.TocCodeCheck", "规格检查"));
            XElement cat = new XElement("Option");
            cat.SetAttributeValue("Name", Localizer.LS("Diagnosis.CheckZuaFunc", "检查文件中的 Zua 函数调用"));
            int zuaErrorCount = 0;
            // Each occurrence becomes a separate Item, so a function called on five lines yields
            // five entries.
            foreach (var item in zuaObsoleteDict)
            {
                foreach (var info in item.Value)
                {
                    XElement entity = new XElement("Item");
                    entity.SetAttributeValue("Desc", string.Format(Localizer.LS("Diagnosis.Func", "{0}函数"), item.Key));
                    entity.SetAttributeValue("Result", Localizer.LS("Diagnosis.ObsoleteFunc", "私有函数"));
                    entity.SetAttributeValue("Detail", Localizer.LS("Diagnosis.ObsoleteFuncMsg", "不推荐使用") + " (" + info.ToString() + ")");
                    cat.Add(entity);
                    zuaErrorCount++;
                }
            }
            cat.SetAttributeValue("Result", string.Format(Localizer.LS("Diagnosis.DetailResult", "检测到 {0} 个待处理项"), zuaErrorCount));
            detail.Add(cat);

            int errLength = 0;
            // The overall result currently equals the single Zua category count.
            errLength += zuaErrorCount;

            result = string.Format(Localizer.LS("Diagnosis.DetailResult", "检测到 {0} 个待处理项"), errLength);
            progressValue = 100;
        }

        public void Clear()
        {
            progressValue = 0;
            detail = null;
            result = "未分析";
        }

        /// <summary>
        /// Zua调用G代码已经不推荐.
        /// </summary>
        static Dictionary<string, List<GFileInfo>> ZuaObsoleteFuncAnalyze()
        {
            Dictionary<string, List<GFileInfo>> zuaObsoleteDict = new Dictionary<string, List<GFileInfo>>();
            List<string> ncFiles = CNCDataSource.GetTocFile(".ncprog", ".target");
            var funcLst = CNCDataSource.GetObsoleteZuaFunctions();
            foreach (var file in ncFiles)
            {
                // Reads each whole file into memory; cnt is incremented before the checks, so the
                // stored line numbers start at 1.
                var array = File.ReadAllLines(file);
                int cnt = 0;
                foreach (var line in array)
                {
                    cnt++;
                    foreach (var funcName in funcLst)
                    {
                        // Only the first occurrence of each name on a line is examined; a later
                        // occurrence on the same line is not checked.
                        int idx = line.IndexOf(funcName);
                        if (idx != -1)
                        {
                            bool isFind = true;
                            // The '(' test runs only when idx + 1 + funcName.Length is less than
                            // the line length. For "Foo(" with name "Foo", 0 + 1 + 3 = 4 is not
                            // less than 4, so the test is skipped and the hit stands.
                            if (idx + 1 + funcName.Length < line.Length)
                            {
                                isFind = (line[idx + funcName.Length] == '(') && isFind;
                            }
                            if (idx - 1 >= 0)
                            {
                                var c = line[idx - 1];
                                // A preceding ASCII letter or underscore means the name is part of
                                // a longer identifier, so "MyFoo(" does not count; a preceding
                                // digit or other character is allowed.
                                isFind = ((c < 'A' || c > 'Z') && (c < 'a' || c > 'z') && c != '_') && isFind;
                            }
                            if (isFind)
                            {
                                // The list for a function name is created on its first hit; later
                                // hits for that name are appended to it.
                                if (!zuaObsoleteDict.ContainsKey(funcName))
                                {
                                    List<GFileInfo> lst = new List<GFileInfo>();
                                    lst.Add(new GFileInfo(cnt, file));
                                    zuaObsoleteDict.Add(funcName, lst);
                                }
                                else
                                {
                                    zuaObsoleteDict[funcName].Add(new GFileInfo(cnt, file));
                                }
                            }
                        }
                    }
                }
            }
            return zuaObsoleteDict;
        }
    }
}
