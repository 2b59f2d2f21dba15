/*
 * Finds data paths written in script, program and PLC files and judges whether each one resolves.
 * PathPhoenixFromFiles gathers .lua files from the application and active config directories, plus
 * manifest entries listed in the Lua "Tocs" tables. It passes each non-comment line to
 * CheckPathPhoenix, which cuts out every text starting at "Phoenix.G." or '#' and records a
 * GFileInfo for its file and 1-based line. IsInvalidKey, IsEventPath and CheckPathIsLuaTableType
 * query Phoenix accessors and objects. IsPathFormatCorrect splits a path into PathItem segments to
 * reject malformed syntax. The members are static and keep no state between calls.
 */
using System;
using Bravevia.Phoenix.Framework;
using System.Collections.Generic;
using Bravevia.Phoenix.Localization;
using System.Reflection;
using System.Linq;
using System.IO;
using System.Text;

namespace Diagnosis
{
    public class CNCDataSource
    {
        /// <summary>
        /// Matched as a substring, so a path can begin anywhere in a line.
        /// </summary>
        static internal readonly string PhoenixPrefix = "Phoenix.G.";
        static internal readonly string SharpPrefix = "#";
        static internal readonly string DateTimeFormat = "yyyy-MM-dd-HH-mm-ss";
        static internal readonly string PathDelim = ".";
        static internal readonly string G_Prefix = "G.";
        /// <summary>
        /// Delimits function names in GetObsoleteZuaFunctions.
        /// </summary>
        static internal readonly string ObsoleteZuaTag = "$";

        internal static object GetObject(string item)
        {
            return Phoenix.GetObject(item);
        }

        /// <summary>
        /// Keeps only keys that have a TopAccessor and resolve in their "Phoenix.G." form, mapping
        /// each to its current value; a repeated key would make Add throw.
        /// </summary>
        internal static Dictionary<string, object> GS()
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            object value;
            foreach (string item in G.GetGKeys())
            {
                MemberAccessor v = G.GetAccessor(item);
                if (v != null && v is TopAccessor && Phoenix.TryGetObject(PhoenixPrefix + item, out value))
                {
                    d.Add(item, value);
                }
            }
            return d;
        }
        /// <summary>
        /// Sorts the keys with LINQ's default string ordering and prefixes each with '#', so "Foo"
        /// becomes "#Foo"; Address scans these in its memory phase.
        /// </summary>
        internal static List<string> GetGKeys()
        {
            List<string> list = new List<string>();
            var gKeys = (from item in G.GetGKeys()
                         orderby item
                         select item).ToList();
            foreach (string item in gKeys)
            {
                string temp = SharpPrefix + item;
                list.Add(temp);
            }
            return list;
        }
        /// <summary>
        /// Scans the Lua files and the .ncprog and .target manifest files together, then merges in
        /// the PLC results. A path found in both keeps one key, with the PLC locations appended to
        /// its list.
        /// </summary>
        internal static Dictionary<string, List<GFileInfo>> PathPhoenixFromFiles()
        {
            string[] files_bin = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.lua", SearchOption.AllDirectories);
            string[] files_config = Directory.GetFiles(Runtime.Instance.Setting.ActiveConfigDir, "*.lua", SearchOption.AllDirectories);
            List<string> files = new List<string>();
            files.AddRange(files_bin);
            files.AddRange(files_config);
            files.AddRange(GetTocFile(new string[] { ".ncprog", ".target" }));
            Dictionary<string, List<GFileInfo>> dic = PathPhoenixFromFiles(files);
            // The PLC files are parsed here with their "&quot;" already decoded, so their keys
            // match the form used in Lua files.
            Dictionary<string, List<GFileInfo>> plcs = PathPhoenixFromPlcFiles();
            foreach (var item in plcs.Keys)
            {
                if (dic.ContainsKey(item))
                {
                    dic[item].AddRange(plcs[item]);
                }
                else
                {
                    dic.Add(item, plcs[item]);
                }
            }
            return dic;
        }

        /// <summary>
        /// PLC files store quotes as "&amp;quot;", so each key is decoded to '"' and moved to a new
        /// map with its location list unchanged.
        /// </summary>
        internal static Dictionary<string, List<GFileInfo>> PathPhoenixFromPlcFiles()
        {
            Dictionary<string, List<GFileInfo>> d = PathPhoenixFromFiles(GetTocFile(new string[] { ".plc" }));
            Dictionary<string, List<GFileInfo>> dd = new Dictionary<string, List<GFileInfo>>();
            string to = "&quot;";
            foreach (string item in d.Keys)
            {
                if (item.Contains(to))
                {
                    dd.Add(item.Replace(to, "\""), d[item]);
                }
                else
                {
                    dd.Add(item, d[item]);
                }
            }
            return dd;
        }
        /// <summary>
        /// Lines are numbered from 1. A line is used only if it contains a prefix and its trimmed
        /// text does not start with Lua's "--" marker, so a code line with a trailing comment is
        /// still scanned. File.ReadAllLines throws on an unreadable file, which ends the whole
        /// collection.
        /// </summary>
        static private Dictionary<string, List<GFileInfo>> PathPhoenixFromFiles(List<string> list)
        {
            Dictionary<string, List<GFileInfo>> dic = new Dictionary<string, List<GFileInfo>>();
            foreach (string path in list)
            {
                var lines = File.ReadAllLines(path);
                int lineNum = 0;
                foreach (var line in lines)
                {
                    lineNum = lineNum + 1;
                    if (line.Contains(PhoenixPrefix) || line.Contains(SharpPrefix))
                    {
                        if (line.Trim().StartsWith("--"))
                        {
                            continue;
                        }
                        //lua文件Phoenix寻址：Phoenix.G.TaskDebug.JPF["EDIT_PLC_PATH"]
                        //plc文件Phoenix寻址：/Group/#Bravevia.Phoenix.Framework@Phoenix.G.TaskDebug.JPF[&quot;EDIT_PLC_PATH&quot;]
                        CheckPathPhoenix(line, path, dic, lineNum);
                    }
                }
            }
            return dic;
        }
        private static void CheckPathPhoenix(string line, string file, Dictionary<string, List<GFileInfo>> glist, int lineNumber)
        {
            // The earlier of the two markers wins, and any '#' on the line counts as a start.
            int index = line.IndexOf(PhoenixPrefix);
            int indexSharp = line.IndexOf(SharpPrefix);
            if (index == -1 && indexSharp == -1)
            {
                return;
            }
            if (indexSharp >= 0)
            {
                if (index < 0)
                {
                    index = indexSharp;
                }
                else if (indexSharp < index)
                {
                    index = indexSharp;
                }
            }
            int length = line.Length;
            // The search for a terminator starts one character past the start, so the marker
            // itself never ends the path; with no terminator the path runs to the end of the line.
            char[] TrimChar = new char[] { ' ', '=', ',', ';', '，', '\t', '/', '\\', '(', ')', '\0', '<', '>', '+', '*' };
            int endIndex = line.IndexOfAny(TrimChar, index + 1);
            if (endIndex == -1)
            {
                endIndex = line.Length;
            }
            string ph = line.Substring(index, endIndex - index).Trim();
            // A terminator inside brackets would cut the path short: for `Phoenix.G.A["b c"]` the
            // space gives `Phoenix.G.A["b`. The loop walks the line from that '[' and counts depth
            // until depth returns to 0 past ph's end, here at the closing ']', so ph becomes the
            // whole `Phoenix.G.A["b c"]`.
            int indexBrackets = ph.IndexOf("[");
            if (indexBrackets != -1)
            {
                int count = 0;
                int i = indexBrackets + index;
                while (i < line.Length)
                {
                    if (line[i] == ']')
                    {
                        count--;
                    }
                    else if (line[i] == '[')
                    {
                        count++;
                    }
                    if (count == 0 && indexBrackets >= ph.Length)
                    {
                        break;
                    }
                    i = i + 1;
                    indexBrackets = indexBrackets + 1;
                }
                // If the brackets never balance, everything from the start to the end of the line
                // is taken, untrimmed.
                if (i == line.Length)
                {
                    ph = line.Substring(index, i - index);
                }
                else if (i > endIndex)
                {
                    ph = line.Substring(index, i - index + 1).Trim();
                }
            }

            // In a Lua string such as "Phoenix.G.X" the closing quote is not a terminator, so it
            // is removed here.
            if (ph.EndsWith("\""))
            {
                ph = ph.Substring(0, ph.Length - 1);
            }
            if (glist.ContainsKey(ph))
            {
                glist[ph].Add(new GFileInfo(lineNumber, file));
            }
            else
            {
                List<GFileInfo> list = new List<GFileInfo>();
                list.Add(new GFileInfo(lineNumber, file));
                glist.Add(ph, list);
            }
            // The rest of the line, from the terminator onward, is scanned recursively. Several
            // paths on one line are each recorded with the same line number.
            if (endIndex < length - 1)
            {
                CheckPathPhoenix(line.Substring(endIndex), file, glist, lineNumber);
            }
        }

        /// <summary>
        /// Returns null for an empty list, but an empty list when nothing is wrong. Each entry ends
        /// with "\r". A GetForbidException is swallowed, so that item is not reported, while any
        /// other exception adds its message.
        /// </summary>
        internal static List<string> GetErrorKeys(List<string> list)
        {
            if (list.Count == 0)
            {
                return null;
            }
            List<string> l = new List<string>();
            foreach (string item in list)
            {
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }
                // Prefixed items can fail as having no accessor or as readable with a null value;
                // other items are checked only by resolving them.
                if (item.Contains(PhoenixPrefix))
                {
                    try
                    {
                        MemberAccessor ma = Phoenix.GetAccessor(item);
                        if (ma == null)
                        {
                            l.Add(item + " : 无效寻址 " + "\r");
                        }
                        else if (ma.CanRead && GetObject(item) == null)
                        {
                            l.Add(item + " : null " + "\r");
                        }
                    }
                    catch (GetForbidException)
                    {
                    }
                    catch (Exception e)
                    {
                        l.Add(item + " : " + e.Message + " " + "\r");
                    }
                    continue;
                }
                try
                {
                    if (GetObject(item) == null)
                    {
                        l.Add(item + " : null " + "\r");
                    }
                }
                catch (GetForbidException)
                {
                }
                catch (Exception e)
                {
                    l.Add(item + " : " + e.Message + " " + "\r");
                }
            }
            return l;
        }

        /// <summary>
        /// Any exception counts as invalid. A member that exists but cannot be read counts as
        /// valid, because its value is never fetched.
        /// </summary>
        internal static bool IsInvalidKey(string item)
        {
            if (string.IsNullOrEmpty(item))
            {
                return true;
            }
            if (item.Contains(PhoenixPrefix) || item.Contains(SharpPrefix))
            {
                try
                {
                    MemberAccessor ma = Phoenix.GetAccessor( item);
                    if (ma == null)
                    {
                        return true;
                    }
                    else if (ma.CanRead && GetObject(item) == null)
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception)
                {
                    return true;
                }
            }
            else
            {
                try
                {
                    if (GetObject(item) == null)
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// "Phoenix.G.Panel.Click" splits into object "Phoenix.G.Panel" and name "Click". The
        /// result is true only when the object resolves and its runtime type has a public event of
        /// that name; with no '.' or a null object it is false.
        /// </summary>
        internal static bool IsEventPath(string item)
        {
            int i = item.LastIndexOf('.');
            if (i == -1)
            {
                return false;
            }

            string objectPath = item.Substring(0, i);
            string eventPath = item.Substring(i + 1, item.Length - i - 1);
            object obj = Phoenix.GetObject(objectPath);
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType().GetEvent(eventPath) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks from the full path toward the root: "Phoenix.G.A.B" tests itself and then
        /// "Phoenix.G.A", and stops with false at "Phoenix.G". "#A.B" tests "#A.B" and "#A", then
        /// stops when no '.' remains. Input equal to "Phoenix.G." returns false at once.
        /// </summary>
        internal static bool CheckPathIsLuaTableType(string objectPath)
        {
            string key = objectPath;
            //寻址必须以Phoenix.G.或#开头
            if (!key.StartsWith(PhoenixPrefix) && !key.StartsWith(SharpPrefix))
            {
                return false;
            }
            while (!key.Equals(PhoenixPrefix))
            {
                //判断是否存在多线程问题
                if (IsLuatableType(key))
                {
                    return true;
                }
                //获取上级寻址
                int index = key.LastIndexOf(PathDelim);
                if (index == -1)
                {
                    return false;
                }
                key = key.Substring(0, index);
                if (key.Equals("Phoenix.G"))
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// A match needs a valid key, an accessor that cannot be written and a member type whose
        /// simple name is "LuaTable"; the namespace is not compared, and writable members never
        /// match.
        /// </summary>
        private static bool IsLuatableType(string item)
        {
            if (CNCDataSource.IsInvalidKey(item))
            {
                return false;
            }
            MemberAccessor ma = Phoenix.GetAccessor(item);
            if (ma == null || ma.CanWrite)
            {
                return false;
            }
            //如果类型是Luatable
            if (ma.MemberType.Name == "LuaTable")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the second character is examined: "#12" and "#3.x" are true, while "#" and "#A" are
        /// false.
        /// </summary>
        internal static bool IsSharpVar(string item)
        {
            return item.StartsWith("#") && item.Length > 1 && item[1] >= '0' && item[1] <= '9';
        }

        internal static List<string> GetObsoleteZuaFunctions()
        {
            List<string> result = new List<string>();
            string[] paths = Directory.GetFiles(string.Format("{0}{1}", AppDomain.CurrentDomain.BaseDirectory, "PE"), "*.lua", SearchOption.AllDirectories);
            List<string> paths_ = new List<string>();
            paths_.AddRange(paths);
            foreach (string path in paths_)
            {
                string[] lines = File.ReadAllLines(path);
                foreach (string line in lines)
                {
                    if (line.Trim().StartsWith("-- @local"))
                    {
                        int startIndex = line.IndexOf(ObsoleteZuaTag);
                        int lastIndex = line.LastIndexOf(ObsoleteZuaTag);
                        if (lastIndex != -1 && startIndex != lastIndex)
                        {
                            string fun = line.Substring(startIndex + 1, lastIndex - startIndex - 1);
                            if (!string.IsNullOrEmpty(fun) && !result.Contains(fun))
                            {
                                result.Add(fun.Trim());
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each LuaTable entry of "Tocs.__TocFiles" gives a name at Lua index 1 and a directory at
        /// index 2; a repeated name makes Add throw. Only tocs whose "&lt;name&gt;.toc" file exists
        /// are used. Their "Tocs.&lt;name&gt;.Manifest" entries are kept when the extension, dot
        /// and case included, equals a pattern, and are resolved against the toc directory:
        /// "plc/a.plc" under "cfg" with ".plc" gives the full path of "cfg/plc/a.plc".
        /// </summary>
        internal static List<string> GetTocFile(params string[] patterns)
        {
            var tocs = LuaRuntime.MainLua.GetTableItemsByPath("Tocs.__TocFiles");
            Dictionary<string, string> tocDir = new Dictionary<string, string>();
            List<string> result = new List<string>();
            foreach (var pair in tocs)
            {
                if (pair.Value is NLua.LuaTable luaTable)
                {
                    tocDir.Add(luaTable[1].ToString(), luaTable[2].ToString());
                }
            }
            foreach (var toc in tocDir)
            {
                if (File.Exists(Path.GetFullPath(Path.Combine(toc.Value, toc.Key + ".toc"))))
                {
                    var files = LuaRuntime.MainLua.GetTableItemsByPath($"Tocs.{toc.Key}.Manifest");
                    if (files != null)
                    {
                        // This pre-check only skips manifests with no match; the loop below
                        // applies the same test to each entry.
                        if (files.Count(pair => patterns.Contains(Path.GetExtension(pair.Value.ToString()))) > 0)
                        {
                            foreach (var file in files)
                            {
                                if (patterns.Contains(Path.GetExtension(file.Value.ToString())))
                                {
                                    result.Add(Path.GetFullPath(Path.Combine(toc.Value, $"{file.Value}")));
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each PathItem's Path holds the text up to and including its segment, and a false result
        /// can leave a partial list. `Phoenix.G.A["b"][2].c` yields Phoenix, G and A; then b as a
        /// string key with Path `Phoenix.G.A["b"]`; then 2 with IsIndex true and Key the int 2;
        /// then c.
        /// </summary>
        internal static bool IsPathFormatCorrect(string path, ref List<PathItem> address)
        {
            address.Clear();
            //路径判空
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            string p = path.Trim();
            char start = p[0];
            char end = p[p.Length - 1];
            // Despite their names, both flags are true when the character is allowed.
            bool isForbidStart = (start >= 'A' && start <= 'Z') || (start >= 'a' && start <= 'z') || start == '_' || start == '#';
            bool isForbidEnd = (end >= 'A' && end <= 'Z') || (end >= 'a' && end <= 'z') || end == ']' || (end >= '0' && end <= '9') || end == '_';
            if (!isForbidStart || !isForbidEnd)
            {
                return false;
            }

            int bracketCount = 0;
            char lastChar = '0';
            // The leading '#' becomes its own segment and is removed, so later Path values omit
            // it: "#A.B" gives "#", then "A", then "A.B".
            if (start == '#')
            {
                address.Add(new PathItem() { Path = SharpPrefix, IsIndex = false, Key = SharpPrefix, KeyString = SharpPrefix });
                p = p.Substring(1, p.Length - 1);
            }
            StringBuilder sb = new StringBuilder();
            int length = p.Length;
            for (int i = 0; i < length; i++)
            {
                char c = p[i];
                if (bracketCount < 0)
                {
                    return false;
                }
                switch (c)
                {
                    // Backslashes are never copied into the key.
                    case '\\':
                        {
                            //“\”只允许出现在字符串（“[’或者‘’]”内）
                            if (bracketCount == 0)
                            {
                                return false;
                            }
                        }
                        break;
                    case '\"':
                    case '\'':
                        {
                            //引号只允许出现在字符串（“[’或者‘’]”内）
                            if (bracketCount == 0)
                            {
                                return false;
                            }
                            sb.Append(c);
                        }
                        break;
                    // Outside brackets a '.' closes the pending name, which must be non-empty and
                    // not an integer, so "A.12.B" fails.
                    case '.':
                        if (bracketCount != 0)
                        {
                            sb.Append(c);
                        }
                        else
                        {
                            if (lastChar == '.')
                            {
                                //禁止连续赋.
                                return false;
                            }
                            else if (lastChar == ']')
                            {
                                //point from ‘]’，如G["a"].b.c
                                sb.Clear();
                            }
                            else
                            {
                                string key = sb.ToString().Trim();
                                if (string.IsNullOrEmpty(key))
                                {
                                    return false;
                                }
                                else if (int.TryParse(key, out int result))
                                {
                                    return false;
                                }
                                address.Add(new PathItem() { Path = p.Substring(0, i).Trim(), IsIndex = false, Key = key, KeyString = key });
                                sb.Clear();
                            }
                        }
                        break;
                    case '[':
                        {
                            if (bracketCount == 0)
                            {
                                // A '[' right after ']' opens a chained index such as [1][2]; the
                                // break leaves the switch with depth already raised.
                                if (lastChar == ']')
                                {
                                    sb.Clear();
                                    bracketCount++;
                                    break;
                                }
                                string key = sb.ToString().Trim();
                                if (string.IsNullOrEmpty(key))
                                {
                                    return false;
                                }
                                else if (int.TryParse(key, out int result))
                                {
                                    return false;
                                }
                                address.Add(new PathItem() { Path = p.Substring(0, i).Trim(), IsIndex = false, Key = key, KeyString = key });
                                sb.Clear();
                            }
                            else
                            {
                                sb.Append(c);
                            }
                            bracketCount++;
                            break;
                        }
                    // Closing back to depth 0 decides the key kind. Quoted text must use matching
                    // quotes and give a non-empty, non-integer string, so ["1"] fails. Unquoted
                    // text must parse as an int.
                    case ']':
                        {
                            bracketCount--;
                            if (bracketCount < 0)
                            {
                                return false;
                            }
                            if (bracketCount == 0)
                            {
                                string key = sb.ToString().Trim();
                                if (string.IsNullOrEmpty(key))
                                {
                                    return false;
                                }
                                char f = sb[0];
                                char e = sb[sb.Length - 1];
                                if (f == '\'' || f == '\"' || e == '\'' || e == '\"')
                                {
                                    if (f != e || sb.Length < 2)
                                    {
                                        return false;
                                    }
                                    sb.Remove(0, 1);
                                    sb.Remove(sb.Length - 1, 1);
                                    string key2 = sb.ToString().Trim();
                                    if (string.IsNullOrEmpty(key2))
                                    {
                                        return false;
                                    }
                                    else if (int.TryParse(key2, out int result))
                                    {
                                        return false;
                                    }
                                    address.Add(new PathItem() { Path = p.Substring(0, i + 1).Trim(), IsIndex = false, Key = key2, KeyString = key2 });
                                    sb.Clear();
                                }
                                else
                                {
                                    if (!int.TryParse(key, out int result))
                                    {
                                        return false;
                                    }
                                    address.Add(new PathItem() { Path = p.Substring(0, i + 1).Trim(), IsIndex = true, Key = result, KeyString = key });
                                    sb.Clear();
                                }
                            }
                            else
                            {
                                sb.Append(c);
                            }
                            break;
                        }
                    default:
                        sb.Append(c);
                        break;
                }
                lastChar = c;
            }
            // Unbalanced brackets fail. A trailing name is added untrimmed, with the whole trimmed
            // path as its Path.
            if (bracketCount != 0)
            {
                return false;
            }
            if (sb.Length > 0)
            {
                string key = sb.ToString();
                if (int.TryParse(key, out int result))
                {
                    return false;
                }
                address.Add(new PathItem() { Path = p.Substring(0, length), IsIndex = false, Key = key, KeyString = key });
                sb.Clear();
            }
            return true;
        }
    }
    static class UriManager
    {
        internal static readonly string ImagePathDir = "pack://application:,,,/Diagnosis;component/Images/health";
        internal static readonly string TabItemStyle = "/Diagnosis;component/HealthUI/Style/TabItem.xaml";
    }

    /// <summary>
    /// One place where a path was found. ToString gives the file path, three spaces and the line
    /// label, which Address shows in an Item's Detail.
    /// </summary>
    class GFileInfo
    {
        internal int LineNum { get; set; }
        internal string Path { get; set; }
        internal GFileInfo(int num, string path)
        {
            this.LineNum = num;
            this.Path = path;
        }
        public override string ToString()
        {
            return string.Format("{0}   行号:{1}", Path, LineNum);
        }
    }
}
