/*
 * Merges a user's edited key = value configuration file with a new default file. It compares the
 * user's file against the old defaults to find keys the user added, removed or changed. It then
 * replays those edits onto the new defaults and overwrites the user's file. GetDictionary turns
 * each file into a dictionary, and UpgradeHandling uses the three dictionaries taken from the base
 * class. A missing file or a null dictionary makes the upgrade return without writing anything.
 */
namespace NcConfig
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;

    internal class StubUpgrade : UpgradedFileInformation
    {
        public StubUpgrade(string oldPath, string newPath) : base(oldPath, newPath)
        {
        }

        protected override Dictionary<string, string> GetDictionary(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }

            var localResult = new Dictionary<string, string>();
            foreach (var localLine in File.ReadLines(path))
            {
                // Only the first match on a line is used. The key is the run of non-space
                // characters just before '=', and the value is the run just after it. So "Speed =
                // 100 ;" gives "Speed" = "100". A line without '=' is skipped, and a key seen
                // twice makes Add throw.
                var localMatch =
                    Regex.Match(
                        localLine, 
                        @"\b(\S+)\s*=\s*(\S+)", 
                        RegexOptions.None);
                if (localMatch.Success)
                {
                    var localAttribute = localMatch.Groups[1].Captures[0].Value;
                    var localValue = localMatch.Groups[2].Captures[0].Value;
                    localResult.Add(localAttribute, localValue);
                }
            }

            return localResult;
        }

        public override void UpgradeHandling()
        {
            if (!File.Exists(OEMConfigFilePath))
            {
                return;
            }

            if (OEMConfigDic == null || OldDefaultConfigDic == null)
            {
                return;
            }

            var tempConfigDic = new Dictionary<string, string>();
            var tempDefaultDic = new Dictionary<string, string>();
            var dicOemTemp = new Dictionary<string, string>();
            // Keys the user added: present in the user's file but not in the old defaults.
            foreach (var oemKeyPair in OEMConfigDic.Where(p => !OldDefaultConfigDic.ContainsKey(p.Key)))
            {
                tempConfigDic.Add(oemKeyPair.Key, oemKeyPair.Value);
            }

            // Keys the user deleted: present in the old defaults but not in the user's file.
            foreach (var defaultP in OldDefaultConfigDic.Where(p => !OEMConfigDic.ContainsKey(p.Key)))
            {
                tempDefaultDic.Add(defaultP.Key, defaultP.Value);
            }

            // Keys the user changed: present in both files with different values. The value kept
            // is the user's.
            foreach (
                var oemKeyPair in
                    OldDefaultConfigDic.Where(
                        p => OEMConfigDic.ContainsKey(p.Key) && p.Value != OEMConfigDic[p.Key]))
            {
                dicOemTemp.Add(oemKeyPair.Key, OEMConfigDic[oemKeyPair.Key]);
            }

            // Example: old defaults {A=1,B=2}, user {A=5,C=3}, new defaults {A=1,B=2,D=4}. The
            // user's deletion of B removes it, the added C is appended, and the changed A takes
            // the user's value. The file becomes A = 5, D = 4, C = 3.
            var newConfigDic = new Dictionary<string, string>();
            foreach (var mewDefaultP in NewDefaultConfigDic)
            {
                newConfigDic.Add(mewDefaultP.Key, mewDefaultP.Value);
            }
            foreach (var tempValues in tempDefaultDic)
            {
                if (newConfigDic.ContainsKey(tempValues.Key))
                {
                    newConfigDic.Remove(tempValues.Key);
                }
            }
            foreach (var tempValues in tempConfigDic)
            {
                // An added key that the new defaults also define keeps the new default value,
                // unless the user had changed it.
                if (!newConfigDic.ContainsKey(tempValues.Key))
                {
                    newConfigDic.Add(tempValues.Key, tempValues.Value);
                }
            }


            // FileMode.Create truncates the user's file, so it is fully replaced by the merged
            // entries.
            using (var fileStream = new FileStream(OEMConfigFilePath, FileMode.Create))
            {
                using (var streamWriter = new StreamWriter(fileStream))
                {
                    foreach (var newValue in newConfigDic)
                    {
                        var key = newValue.Key;
                        var value = newValue.Value;

                        // A changed key is written only if it still exists in the new defaults.
                        if (dicOemTemp.ContainsKey(key))
                        {
                            value = dicOemTemp[key];
                        }

                        streamWriter.WriteLine(key + " = " + value);
                    }

                    streamWriter.Close();
                }
            }

        }
    }
}
