/*
 * Builds two diagnostic results from dictionaries returned by CNCData, each keyed by a string and
 * holding GFileInfo lists. The first result scans the file dictionary and the second scans the PLC
 * dictionary, each keeping only keys that start with a chosen prefix. For every GFileInfo under a
 * matching key, one AnalyzeItem is added, with text from ResourceService. The list returned always
 * holds exactly these two results in that order, even when either has no details.
 */
using System;
using System.Collections.Generic;

namespace AddressAnalyze
{
    /// <summary>
    /// 地址检测。
    /// </summary>
    public class Address : Diagnosis.IScanItem
    {
        /// <summary>
        /// 地址检测。
        /// </summary>
        /// <returns>分析数据。</returns>
        public List<Diagnosis.ICheckResult> DoScan()
        {
            Dictionary<string, List<Diagnosis.GFileInfo>> files = Diagnosis.CNCData.PathPhoenixFromFiles();
            List<Diagnosis.ICheckResult> retVal = new List<Diagnosis.ICheckResult>();
            List<Diagnosis.AnalyzeItem> analyzeDataFile = new List<Diagnosis.AnalyzeItem>();
            Diagnosis.DefaultCheckResult crGCodeAddress = new Diagnosis.DefaultCheckResult()
            {
                Title = ICSharpCode.Core.ResourceService.GetString("NcConfig.HealthAnalyze.CheckAddressFormat")
            };
            foreach (KeyValuePair<string, List<Diagnosis.GFileInfo>> kvp in files)
            {
                // Only keys beginning with Prefix_Phoenix_G are reported; other keys are skipped.
                if (kvp.Key.StartsWith(Diagnosis.CNCData.Prefix_Phoenix_G))
                {
                    foreach (Diagnosis.GFileInfo file in kvp.Value)
                    {
                        // Each file under a matching key yields its own item, so a key holding
                        // three files gives three items, each carrying the key and the file's
                        // ToString text inserted into the localized format string.
                        analyzeDataFile.Add(new Diagnosis.AnalyzeItem(kvp.Key,
                            ICSharpCode.Core.ResourceService.GetString("NcConfig.HealthAnalyze.AddressNotShort"),
                            string.Format(ICSharpCode.Core.ResourceService.GetString("NcConfig.HealthAnalyze.ReplaceWithSharp"), file.ToString())));
                    }
                }
            }

            crGCodeAddress.Details.AddRange(analyzeDataFile);
            retVal.Add(crGCodeAddress);
            Diagnosis.DefaultCheckResult crPLCAddress = new Diagnosis.DefaultCheckResult();
            List<Diagnosis.AnalyzeItem> analyzeDataPLC = new List<Diagnosis.AnalyzeItem>();
            crPLCAddress.Title = ICSharpCode.Core.ResourceService.GetString("NcConfig.HealthAnalyze.CheckPLCAddress");
            Dictionary<string, List<Diagnosis.GFileInfo>> plcs = Diagnosis.CNCData.PathPhoenixFromPLC();
            foreach (KeyValuePair<string, List<Diagnosis.GFileInfo>> kvp in plcs)
            {
                // A key matches when it starts with either prefix directly followed by "UI".
                if (kvp.Key.StartsWith(string.Format("{0}{1}", Diagnosis.CNCData.Prefix_Phoenix_G, "UI"))
                    || kvp.Key.StartsWith(string.Format("{0}{1}", Diagnosis.CNCData.Prefix_Sharp, "UI")))
                {
                    foreach (Diagnosis.GFileInfo file in kvp.Value)
                    {
                        // Here the file text is only wrapped in parentheses, not passed through a
                        // localized format.
                        analyzeDataPLC.Add(new Diagnosis.AnalyzeItem(kvp.Key,
                            ICSharpCode.Core.ResourceService.GetString("NcConfig.HealthAnalyze.PLCCannotUseUIAddress"),
                            string.Format("({0})", file.ToString())));
                    }
                }
            }

            crPLCAddress.Details.AddRange(analyzeDataPLC);
            retVal.Add(crPLCAddress);
            return retVal;
        }


    }
}
