/*
 * Scans NC program text for the last occurrence of each modal command: feed, tool, spindle
 * M3/M4/M5, speed, plane G17 to G19, and work coordinate G54 to G59 with an optional P number. It
 * turns each one found into a line that calls a Parser method. GetModalCommands extracts each
 * value and its position. NCParser.Convert maps a command key to its matching Format method by
 * reflection, and GenerateParserModalCommands joins the resulting lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace SystemFunction
{
    public class NcexFileHelper
    {
        /// <summary>
        /// Each key must match an NCParser method named key plus "Format", because Convert builds
        /// the method name from the key. Group 1 of each pattern is the argument passed to that
        /// method.
        /// </summary>
        internal static readonly Dictionary<string, string> ModalCommandsFormat =
            new Dictionary<string, string>
            {
                {"F","\\bF(\\d+(\\.\\d+)?)" },
                {"T","\\bT(\\d+)\\b" },
                {"M","\\bM0?([345])\\b" },
                {"S","\\bS(\\d+(\\.\\d+)?)" },
                {"G1","\\bG(1[789])\\b" },
                {"G5","\\b(G5[4-9](P\\d+)?)\\b" }
            };

        internal static Dictionary<string, string> GetModalCommands(string content)
        {
            Dictionary<string, string> modalCommands = new Dictionary<string, string>(ModalCommandsFormat.Count);
            Dictionary<string, int> modalCommandsIndex = new Dictionary<string, int>(ModalCommandsFormat.Count);
            foreach (KeyValuePair<string, string> modal in ModalCommandsFormat)
            {
                // Matching is case-sensitive, so lowercase commands are not found.
                MatchCollection modalMatchs = Regex.Matches(content, modal.Value);

                // The last match wins. An absent command gets an empty value and index -1.
                modalCommands.Add(modal.Key, modalMatchs.Count > 0 ? modalMatchs[modalMatchs.Count - 1].Groups[1].Value : string.Empty);
                modalCommandsIndex.Add(modal.Key, modalMatchs.Count > 0 ? modalMatchs[modalMatchs.Count - 1].Index : -1);
            }
            // Ordering by position makes the output follow where each command last appears. For
            // "T1 M3 F100", T at 0, M at 3 and F at 6 give ToolChange, then SpindleCwOn, then F.
            // Absent commands sort first but are dropped later.
            return modalCommands.OrderBy(x => modalCommandsIndex[x.Key]).ToDictionary(x => x.Key, x => x.Value);
        }

        internal static class NCParser
        {
            internal static string FFormat(string str)
            {
                return string.Format("Parser.F({0})", str);
            }

            internal static string TFormat(string str)
            {
                return string.Format("Parser.ToolChange({0})", str);
            }

            internal static string MFormat(string str)
            {
                // The M pattern only captures 3, 4 or 5, with an optional leading zero removed, so
                // one of the first three cases always applies to values from GetModalCommands.
                switch (str)
                {
                    case "3":
                        return "Parser.SpindleCwOn()";

                    case "4":
                        return "Parser.SpindleCcwOn()";

                    case "5":
                        return "Parser.SpindleOff()";

                    default:
                        return "";
                }
            }

            internal static string SFormat(string str)
            {
                return string.Format("Parser.S({0})", str);
            }

            internal static string G1Format(string str)
            {
                return string.Format("Parser.PlaneSelect({0})", str);
            }

            internal static string G5Format(string str)
            {
                return string.Format("Parser.SelectWorkCoor({0})", str);
            }

            internal static string Convert(string name, string arg)
            {
                // An empty name or argument yields an empty string instead of a reflection call.
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(arg))
                {
                    return string.Empty;
                }
                // Internal methods count as NonPublic for reflection. A key with no matching
                // Format method makes GetMethod return null, and the Invoke call then throws.
                return typeof(NCParser).GetMethod(string.Format("{0}Format", name), BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { arg }) as string;
            }
        }

        public static string GenerateParserModalCommands(string content)
        {
            Dictionary<string, string> modalCommands = NcexFileHelper.GetModalCommands(content);

            // Commands with empty values are skipped, and each converted call is terminated with a
            // newline.
            return string.Join("", modalCommands.Where(s => !string.IsNullOrEmpty(s.Value))
                .Select(s => NCParser.Convert(s.Key, s.Value) + "\n"));
        }
    }
}
