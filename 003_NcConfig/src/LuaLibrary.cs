using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpDevelop;
using LuaTable = NLua.LuaTable;

namespace NcConfig
{
    /// <summary>Lua helpers of the NcConfig tool: writing a table back as Lua source, compiling a file with zuac.</summary>
    public static class LuaLibrary
    {
        /// <summary>
        /// The Lua table constructor of a table read from Lua (a LuaTable or its key/value dictionary): identifier
        /// keys as "Name = ", other keys as "[key] = "; numbers invariant, strings quoted; numeric keys first, in order.
        /// </summary>
        public static string LuaTableToString(object table)
        {
            var text = new StringBuilder();
            Write(text, table, 0);
            return text.ToString();
        }

        private static void Write(StringBuilder text, object value, int depth)
        {
            var dict = value as IDictionary<object, object>;
            if (dict == null && value is LuaTable table)
                dict = table.Keys.Cast<object>().ToDictionary(k => k, k => table[k]);
            if (dict == null)
            {
                text.Append(Literal(value));
                return;
            }
            string indent = new string('\t', depth + 1);
            text.Append("{\r\n");
            foreach (var pair in dict.OrderBy(p => p.Key is string ? 1 : 0).ThenBy(p => p.Key is string ? 0 : Convert.ToDouble(p.Key, CultureInfo.InvariantCulture))
                                     .ThenBy(p => p.Key as string, StringComparer.Ordinal))
            {
                text.Append(indent);
                var key = pair.Key as string;
                if (key != null && IsIdentifier(key))
                    text.Append(key);
                else
                    text.Append('[').Append(Literal(pair.Key)).Append(']');
                text.Append(" = ");
                Write(text, pair.Value, depth + 1);
                text.Append(",\r\n");
            }
            text.Append(new string('\t', depth)).Append('}');
        }

        private static bool IsIdentifier(string s)
        {
            return s.Length > 0 && (char.IsLetter(s[0]) || s[0] == '_') && s.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

        private static string Literal(object value)
        {
            switch (value)
            {
                case null: return "nil";
                case bool b: return b ? "true" : "false";
                case string s: return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return "\"" + value + "\"";
            }
        }

        /// <summary>
        /// Compiles a Lua file in place with the Zua compiler zuac.exe of the program's folder (the form the main
        /// program loads). zuac.exe is not part of this checkout: without it the file stays plain Lua, which loads
        /// the same way, and the output pad says so.
        /// </summary>
        public static void LuaEncrypt(string file)
        {
            string compiler = Path.Combine(ConfigManager.BaseDirectory, "zuac.exe");
            if (!File.Exists(compiler))
            {
                TaskService.BuildMessageViewCategory.AppendLine("zuac.exe not found: " + file + " stays plain Lua.");
                return;
            }
            string temp = file + ".zua";
            using (var process = Process.Start(new ProcessStartInfo(compiler, "-o \"" + temp + "\" \"" + file + "\"") { CreateNoWindow = true, UseShellExecute = false }))
                process.WaitForExit();
            if (File.Exists(temp))
            {
                File.Copy(temp, file, true);
                File.Delete(temp);
            }
        }
    }
}
