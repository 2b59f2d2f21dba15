/*
 * Upgrades a user's Lua table of file entries to a newer default version while keeping the user's
 * edits. GetDictionary runs a Lua file and collects its entry names and path expressions.
 * UpgradeHandling derives the added, deleted and changed keys, as the key = value upgrade does. It
 * then walks the new default file line by line and overwrites the user's file with the rebuilt
 * text. The new default file is read as raw text, not through GetDictionary, so its layout and
 * non-entry lines are kept.
 */
namespace NcConfig
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using NcConfig;

    #endregion

    internal class TocsUpgrade : UpgradedFileInformation
    {
        public TocsUpgrade(string oldPath, string newPath)
            : base(oldPath, newPath)
        {
        }

        protected override Dictionary<string, string> GetDictionary(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }

            // This Lua table is defined before the file runs, so the directory names the file
            // refers to can be resolved when it executes.
            const string Rep =
                "\r\nPhoenix = {\r\n    G = { \r\n        Setting = { \r\n            OEMConfigDir = 'oemDir .. '; \r\n            TocsDir = 'tocsDir .. ';\r\n            BootDir = 'binDir';\r\n            DefaultConfigDir = 'defaultDir .. '\r\n        }\r\n    }\r\n}";
            try
            {
                var dic = new Dictionary<string, string>();
                var lua = new LuaNet.NLua();
                lua.DoString(Rep);
                lua.DoFile(path);
                // Each entry of the Tocs.__TocFiles table is itself a table. Its first item is
                // taken as the key and its second as the path expression.
                var tocs = lua.GetTableItems(lua["Tocs.__TocFiles"]);
                foreach (var o in tocs.Values)
                {
                    var v = lua.GetTableItems(o).Values.ToArray();
                    // A path such as oemDir .. foo.lua becomes oemDir .. "foo.lua". The text after
                    // ".. " is quoted so it can be written back as a Lua string. A path without
                    // ".. " is kept as is.
                    var s = v[1].ToString().Replace(".. ", ".. \"");
                    dic.Add(v[0].ToString(), s.Contains(".. \"") ? s + "\"" : s);
                }

                lua.Dispose();
                return dic;
            }
            catch (Exception)
            {
                return null;
            }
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
            foreach (var oemP in OEMConfigDic.Where(p => !OldDefaultConfigDic.ContainsKey(p.Key)))
            {
                tempConfigDic.Add(oemP.Key, oemP.Value);
            }

            foreach (var defaultP in OldDefaultConfigDic.Where(p => !OEMConfigDic.ContainsKey(p.Key)))
            {
                tempDefaultDic.Add(defaultP.Key, defaultP.Value);
            }

            foreach (
                var oemP in
                    OldDefaultConfigDic.Where(
                        p => OEMConfigDic.ContainsKey(p.Key) && p.Value != OEMConfigDic[p.Key]))
            {
                dicOemTemp.Add(oemP.Key, OEMConfigDic[oemP.Key]);
            }

            // The rebuilt file always begins with these three local declarations, followed by
            // lines taken from the new default file.
            var newLines = new List<string>
                               {
                                   "local defaultConfigDir = #Setting.DefaultConfigDir",
                                   "local oemDir = #Setting.OEMConfigDir",
                                   "local defaultDir = #Setting.DefaultConfigDir"
                               };
            foreach (var line in File.ReadLines(NewDefaultFilePath))
            {
                // The key of a line is the text between its first pair of double quotes. For a
                // line with no such pair it stays empty, so that line falls through to the plain
                // copy below.
                var splitLine = line.Split('"');
                var keyString = string.Empty;

                if (splitLine.Length > 2)
                {
                    keyString = line.Split('"')[1];
                }

                // A line whose key the user deleted is left out of the rebuilt file.
                var isTemporaryDefault = false;
                foreach (var temp in tempDefaultDic)
                {
                    if (keyString.Equals(temp.Key))
                    {
                        isTemporaryDefault = true;
                        break;
                    }
                }

                if (!isTemporaryDefault)
                {
                    var isOemDifferentFromDefault = false;

                    foreach (var temp in dicOemTemp)
                    {
                        if (keyString.Equals(temp.Key))
                        {
                            isOemDifferentFromDefault = true;
                            // A changed entry is rewritten with the user's value in place of the
                            // default line.
                            newLines.Add("\t{\"" + temp.Key + "\", " + temp.Value + "};");
                            break;
                        }
                    }

                    if (!isOemDifferentFromDefault)
                    {
                        // Added entries must be inserted before the CNCPort line. If a line
                        // with the same key already exists, it is replaced instead of added
                        // again.
                        if (keyString.Equals("CNCPort"))
                        {
                            // Add new parameters before NC port for correct order entries in OemMcConfig.lua. Do not change!
                            foreach (var addLine in tempConfigDic)
                            {
                                // The value is written raw, because GetDictionary already quoted
                                // the path part.
                                var s = "\t{\"" + addLine.Key + "\", " + addLine.Value + "};";
                                // The key is compared with the text between the first pair of
                                // double quotes of each line.
                                var index = newLines.FindIndex(s1 => s1.Split('"').Length > 2 && s1.Split('"')[1] == addLine.Key);
                                if (index != -1)
                                {
                                    newLines[index] = s;
                                }
                                else
                                {
                                    newLines.Add(s);
                                }
                            }
                        }

                        // A line is copied only if its exact text is not already in the list. So a
                        // default line identical to an inserted user entry is written once.
                        if (!newLines.Contains(line))
                        {
                            newLines.Add(line);
                        }
                    }
                }
            }

            // The user's file is truncated and receives only the rebuilt lines.
            using (var fs = new FileStream(OEMConfigFilePath, FileMode.Create))
            {
                using (var sw = new StreamWriter(fs))
                {
                    foreach (var line in newLines)
                    {
                        sw.WriteLine(line);
                    }

                    sw.Close();
                }
            }
        }
    }
}
