/*
 * Diagnostic helpers over the Phoenix G address space and the main Lua state. GS and GetErrorKeys
 * read live values through Phoenix by their "Phoenix.G." paths, and GetGKeys lists those paths.
 * PathPhoenixFromFiles scans .lua files on disk for the paths they reference. GetLuaTableString
 * dumps a global Lua table as text by installing a serializer function in the main Lua state and
 * calling it. All members are static and keep no state of their own; the list and counter filled
 * by the file scan belong to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Framework;
using LuaNet;

namespace Diagnosis
{
    public class CNC
    {
        /// <summary>
        /// Full path prefix for G entries: G keys are bare names, so each lookup through Phoenix
        /// prepends this, turning key X into Phoenix.G.X.
        /// </summary>
        public static readonly string Phoenix_Prefix = "Phoenix.G.";
        public static readonly string G_Prefix = "G.";

        public static object GetObject(string item)
        {
            return Phoenix.GetObject(item);
        }

        /// <summary>
        /// Snapshot of the current values of top-level G variables, keyed by bare G name. Keys
        /// whose accessor is null or not a TopAccessor are skipped, as are keys for which
        /// TryGetObject fails, so the map can hold fewer entries than G has keys.
        /// </summary>
        public static Dictionary<string, object> GS()
        {
            Dictionary<string, object> map = new Dictionary<string, object>();

            // Reused as the out target of every TryGetObject call; its value is only read right
            // after a successful call.
            object getObject = null;
            foreach (string key in G.GetGKeys())
            {
                var member = G.GetAccessor(key);
                //仅取最顶层的变量
                if (member != null && member is TopAccessor)
                {
                    if (Phoenix.TryGetObject(Phoenix_Prefix + key, out getObject))
                        map.Add(key, getObject);
                }
            }
            return map;
        }

        /// <summary>
        /// G.gWorkingLog_Diagnose
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetLuaTableString(string key)
        {
            // Looks up a global by name in the main Lua state; a missing global or any non-table
            // value returns null before any Lua is run.
            var table = LuaRuntime.MainLua[key];
            if (table == null)
                return null;
            if (!LuaNet.NLua.IsLuaTable(table))
                return null;
            // Redefines the global Get_UserString on every call, so the serializer is present in
            // the main Lua state right before it is invoked.
            LuaRuntime.MainLua.DoString(GetFunctionString());
            // The table and its global name go to Get_UserString, which returns one string; a null
            // return array and an empty string both end as null.
            var ret = LuaRuntime.MainLua.CallFunction("Get_UserString", new object[] { table, key });
            var result = ret == null ? string.Empty : ret[0].ToString();
            if (string.IsNullOrEmpty(result))
                return null;
            // Order matters: the two-character sequence backslash and 9 becomes a tab before the
            // blanket removal of backslashes, or it would be left as a bare 9. Every other
            // backslash is then removed, including those in front of escaped quotes, and each LF
            // becomes CRLF for Windows text boxes.
            var sb = new StringBuilder(result);
            //处理转义字符
            return sb.Replace("\\9", "\t").Replace("\\", "").Replace("\n", "\r\n").ToString();
        }

        /// <summary>
        /// 通过lua脚本获取string
        /// </summary>
        /// <returns></returns>
        private static string GetFunctionString()
        {
            // Lua source for Get_UserString(t, k). serialize_item turns numbers and booleans into
            // tostring text and strings into %q-quoted text, and returns nil for anything else, so
            // such values are left out. serialize_table gives depth d an indent of d+1 groups of
            // four spaces, because the loop runs from 0 to d inclusive, and recurses into nested
            // tables with d+1. Example: t = {a = 1} and k = "X" give _G["X"]={ , then ["a"] = 1,
            // after 8 spaces, then }; after 4 spaces, each on its own line. Entry order follows
            // pairs.
            string str = "Get_UserString=function(t, k)\r\n" +
                        "                        function serialize_item(o)\r\n" +
                        "\t                        if type(o) == \"number\" or  type(o) == \"boolean\" then\r\n" +
                        "\t\t                        return tostring(o)\r\n" +
                        "\t\t                    else\r\n" +
                        "\t\t                        if type(o) ==\"string\" then \r\n" +
                        "\t\t                            return string.format(\"%q\", o)\r\n" +
                        "\t\t\t                    end\r\n" +
                        "\t\t\t                    return nil\r\n" +
                        "\t\t                    end\r\n" +
                        "\t                    end\r\n" +
                        "\t\r\n" +
                        "                        function serialize_table(o, n, d)\r\n" +
                        "\t                        local indent =\"\"\r\n" +
                        "\t\t                    for i=0, d  do\r\n" +
                        "\t\t                        indent = indent ..\"    \"\r\n" +
                        "\t\t                    end\r\n" +
                        "\t\t\r\n" +
                        "\t\t                    local s = nil\r\n" +
                        "\t\t                    if d==0 then\r\n" +
                        "\t\t\t                    s = \"_G[\" .. serialize_item(n) .. \"]\" .. \"={  \\n\"    \r\n" +
                        "\t\t                    else\r\n" +
                        "\t\t\t                    s = indent .. \"[\" .. serialize_item(n) .. \"]\" .. \"={  \\n\"    \r\n" +
                        "\t\t                    end\r\n" +
                        "\r\n" +
                        "\t\t                    local __org = o;\r\n" +
                        "\t\t                    if __org == nil or type(__org) ~= \"table\" then\r\n" +
                        "\t\t                        s = s .. \"}; \\n\"\r\n" +
                        "\t\t\t                    return s\r\n" +
                        "\t\t                    end\r\n" +
                        "\r\n" +
                        "\t\t                    for k, v in pairs(__org) do\r\n" +
                        "\t\t\t                    if v ~= nil then\r\n" +
                        "\t\t\t\t                    if type(v) == \"table\" then\r\n" +
                        "\t\t\t\t\t                    s=s .. serialize_table(v, k, d+1)\r\n" +
                        "\t\t\t\t                    else\r\n" +
                        "\t\t\t\t                        local sv = serialize_item(v)\r\n" +
                        "\t\t\t\t\t                    if sv ~= nil then\r\n" +
                        "\t\t\t\t\t                        s =  s .. indent .. \"    \" .. \"[\" .. serialize_item(k) .. \"] = \" .. sv .. \",\\n\"\r\n" +
                        "\t\t\t\t\t                    end\r\n" +
                        "\t\t\t\t                    end\r\n" +
                        "\t\t\t                    end\r\n" +
                        "\t\t                    end\r\n" +
                        "\t\t                    s=s .. indent .. \"}; \\n\"\r\n" +
                        "\t\t                    return s\r\n" +
                        "\t                    end\r\n" +
                        "\t                    return serialize_table(t, k, 0)\r\n" +
                        "                    end";

            return str;
        }

        public static string GetStateSnapShort()
        {
            // Returns the StateSnapShort value of Phoenix.G.Ch0 as is.
            return Phoenix.G.Ch0.StateSnapShort;
        }

        /// <summary>
        /// Returns every G key as a full Phoenix.G. path, sorted by bare key with the default
        /// culture-sensitive string comparer; DynamicScan shows this list and passes it to
        /// GetErrorKeys.
        /// </summary>
        public static List<string> GetGKeys()
        {
            var result = new List<string>();
            var keys = G.GetGKeys().OrderBy<string, string>(item => { return item; });
            foreach (string key in keys)
            {
                var newKey = Phoenix_Prefix + key;
                result.Add(newKey);
            }
            return result;
        }

        /// <summary>
        /// 查询调用了Phoenix的文件
        /// </summary>
        /// <param name="isChecked"></param>
        /// <param name="glist"></param>
        /// <param name="gcount"></param>
        public static void PathPhoenixFromFiles(bool isChecked, ref List<string> glist, ref Int32 gcount)
        {
            // Searches the application directory and the active config directory recursively for
            // .lua files; a file reachable from both roots is listed and scanned twice.
            string bufferDir = AppDomain.CurrentDomain.BaseDirectory;
            string[] filePaths = Directory.GetFiles(bufferDir, "*.lua", SearchOption.AllDirectories);
            string[] configDirPaths = Directory.GetFiles(Runtime.Instance.Setting.ActiveConfigDir, "*.lua", SearchOption.AllDirectories);
            
            var allPaths = new List<String>();
            allPaths.AddRange(filePaths);
            allPaths.AddRange(configDirPaths);

            foreach (var file in allPaths)
            {
                var allLines = File.ReadAllLines(file);
                //搜索对应的行 
                foreach (var item in allLines)
                {
                    var aLine = item;
                    // Pre-filter: only lines containing the Phoenix.G. prefix are tokenized.
                    // CheckPathPhoenix itself matches the shorter "Phoenix." and then keeps only
                    // tokens containing "Phoenix.G".
                    if (aLine.Contains(CNC.Phoenix_Prefix))
                    {
                        CheckPathPhoenix(item, file, isChecked, ref glist, ref gcount);
                    }
                }
            }
            // Sorts every entry, "-- file" markers included, with the default string comparer.
            glist.Sort();
        }

        /// <summary>
        /// 获取所有path phoenix
        /// </summary>
        /// <param name="line"></param>
        /// <param name="file"></param>
        /// <param name="isChecked"></param>
        /// <param name="glist"></param>
        /// <param name="gcount"></param>
        private static void CheckPathPhoenix(string line, string file, bool isChecked, ref List<string> glist, ref Int32 gcount)
        {
            // Handles one reference per call and recurses on the rest of the line; returns once no
            // "Phoenix." remains.
            int i = line.IndexOf("Phoenix.");
            if (i == -1)
            {
                return;
            }

            int length = line.Length;
            // The token ends at the first delimiter after its start, or at the end of the line.
            // Delimiters are space, double quote, =, ASCII and full-width commas, semicolon, tab,
            // both slashes and parentheses, so dots and square brackets stay inside the token.
            var j = line.IndexOfAny(new char[] { ' ', '"', '=', ',', ';', '，', '\t', '/', '\\', '(', ')' }, i + 1);
            if (j == -1)
            {
                j = length;
            }

            string str = line.Substring(i, j - i).Trim();

            // Only G paths are recorded. A new path increments gcount and is appended, preceded by
            // a "-- file" marker when isChecked. A path already in glist is not counted again;
            // with isChecked, its new marker is inserted just before its first occurrence.
            if (str.Contains("Phoenix.G"))
            {
                if (!glist.Contains(str))
                {
                    if (isChecked)
                    {
                        glist.Add("-- " + file);
                    }
                    gcount = gcount + 1;
                    glist.Add(str);
                }
                else if (isChecked)
                {
                    glist.Insert(glist.IndexOf(str), "-- " + file);
                }
            }

            // Recurses on the text from the delimiter onward when at least one character follows
            // it. Example: "a = Phoenix.G.A + Phoenix.G.B" yields Phoenix.G.A, then the call on "
            // + Phoenix.G.B" yields Phoenix.G.B with j at the end, which stops the recursion.
            if (j < (length - 1))
            {
                CheckPathPhoenix(line.Substring(j), file, isChecked, ref glist, ref gcount);
            }
        }

        /// <summary>
        /// Returns one line per problem address, each ending in " \r" so callers can concatenate
        /// them into a text box. An empty input list gives null rather than an empty list, and null
        /// or empty items are skipped. GetForbidException omits the item, while any other exception
        /// is reported with its message.
        /// </summary>
        public static List<string> GetErrorKeys(List<string> list)
        {
            if (list.Count == 0)
                return null;
            var result = new List<string>();
            foreach (var item in list)
            {
                if (string.IsNullOrEmpty(item))
                    continue;
                // Full G paths are first resolved to an accessor. A null accessor is reported with
                // the invalid-address text, and an accessor that cannot be read is skipped without
                // reading its value.
                if (item.Contains(Phoenix_Prefix))
                {
                    try
                    {
                        MemberAccessor member = Phoenix.GetAccessor(item);
                        if (member == null)
                        {
                            result.Add(item + " : 无效寻址 \r");
                            continue;
                        }
                        if (!member.CanRead)
                        {
                            continue;
                        }
                        // A readable address whose value is null is reported as "<item> : null".
                        object value = GetObject(item);
                        if (value == null)
                        {
                            result.Add(item + " : null \r");
                            continue;
                        }
                    }
                    catch (GetForbidException)
                    {
                        continue;
                    }
                    catch (Exception ex)
                    {
                        result.Add(item + " : " + ex.Message + " \r");
                        continue;
                    }
                }
                //获取其他变量
                else
                {
                    // Any other name is only read through GetObject, with the same null and
                    // exception reporting.
                    try
                    {
                        object value = GetObject(item);
                        if (value == null)
                        {
                            result.Add(item + " : null \r");
                            continue;
                        }
                    }
                    catch (GetForbidException)
                    {
                        continue;
                    }
                    catch (Exception ex)
                    {
                        result.Add(item + " : " + ex.Message + " \r");
                        continue;
                    }
                }
            }
            return result;
        }
    }
}
