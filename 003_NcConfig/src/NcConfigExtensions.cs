/*
 * String helpers for the configuration layer strip the "Phoenix.G." and "#" variable prefixes,
 * test whether a string is such a variable reference, and match a string against wildcard patterns
 * where a match has to end at the end of the string. One more helper writes an exception into a
 * message view category. Every wildcard overload funnels into the single-pattern overload that
 * takes a case option, which builds its regex with ConvertWildcardsToRegex.
 */
using ICSharpCode.SharpDevelop.Gui;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace NcConfig
{
    /// <summary>
    /// Description of NcConfigExtensions.
    /// </summary>
    public static class NcConfigExtensions
    {
        #region string

        /// <summary>
        /// Replace removes every occurrence, not only a leading one, so "#A#B" becomes "AB"; the
        /// short "G." form of Brief_Prefix_G is left in place.
        /// </summary>
        public static string RemoveAddressPrefix(this string source)
        {
            return source.Replace(Phoenix.Prefix_G, string.Empty).Replace(Phoenix.Prefix_Sharp, string.Empty);
        }

        /// <summary>
        /// 比较两个字符串,是否去掉“G.”再比较
        /// </summary>
        public static bool Equals(this string source, string target, bool ignorePrefix)
        {
            // Example: "Phoenix.G.Speed".Equals("#Speed", true) compares "Speed" with "Speed" and
            // returns true, while without ignorePrefix the ordinal comparison returns false.
            if (ignorePrefix)
            {
                return source.RemoveAddressPrefix().Equals(target.RemoveAddressPrefix());
            }

            return source.Equals(target);
        }

        /// <summary>
        /// 依据“G.”或者 # 来判断是否变量
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool IsPhoenixAddressing(this string source)
        {
            // A bare prefix is rejected: "#" or "Phoenix.G." alone leave nothing after stripping
            // and give false, while "#12" gives true.
            return (source.StartsWith(Phoenix.Prefix_G) || source.StartsWith(Phoenix.Prefix_Sharp)) && !string.IsNullOrWhiteSpace(source.RemoveAddressPrefix());
        }

        public static bool IsMatchWholeWord(this string source, string[] searchPatterns)
        {
            return source.IsMatchWholeWord(searchPatterns, true);
        }

        /// <summary>
        /// Returns true as soon as any pattern matches; a null array gives false, and an empty one
        /// also falls through to false.
        /// </summary>
        public static bool IsMatchWholeWord(this string source, string[] searchPatterns, bool ignoreCase)
        {
            if (searchPatterns == null)
            {
                return false;
            }

            foreach (string pattern in searchPatterns)
            {
                if (source.IsMatchWholeWord(pattern, ignoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsMatchWholeWord(this string source, string searchPattern)
        {
            return IsMatchWholeWord(source, searchPattern, true);
        }

        /// <summary>
        /// Determines whether the source match whole word or not.
        /// 判断“trueorfalse”是否全词匹配“!true!false”
        /// source.IsMatchWholeWord("!true!true",  "!true") --> true
        /// </summary>
        /// <param name="source">The source.	要求检查的源字符串，例如："!true!false"</param>
        /// <param name="searchPattern">The search pattern.	查找的目标字符串，例如:"ptrue"</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].	
        /// 如果为true，则忽视大小写；否则对大小写敏感。</param>
        /// <returns>
        /// 如果完全匹配则返回true,否则返回false。
        /// </returns>
        public static bool IsMatchWholeWord(this string source, string searchPattern, bool ignoreCase)
        {
            RegexOptions regexOptions = RegexOptions.Multiline | RegexOptions.Compiled;
            if (ignoreCase)
            {
                regexOptions |= RegexOptions.IgnoreCase;
            }

            //每次都编译，通过选项进行编译缓存控制
            Regex regex = new Regex(ConvertWildcardsToRegex(searchPattern), regexOptions);
            // Matches are found left to right without overlapping; a null source throws here.
            System.Text.RegularExpressions.MatchCollection matches = regex.Matches(source);

            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                // Only a match that ends exactly at the end of source counts. Example:
                // "!true!true" with "!true" matches at 0 and 5, and the second ends at 10, the
                // length, so true; "!true!false" has no match ending at 11, so false.
                if (match.Length + match.Index == source.Length)
                {
                    return true;
                }
            }

            return false;
        }

        private static string ConvertWildcardsToRegex(string searchPattern)
        {
            // An empty pattern becomes an empty regex, which matches the empty string at the end
            // of source, so a null or empty pattern makes IsMatchWholeWord return true.
            if (string.IsNullOrEmpty(searchPattern))
            {
                return "";
            }

            StringBuilder tempBuilder = new StringBuilder();
            foreach (char letter in searchPattern)
            {
                switch (letter)
                {
                    // "*" becomes a greedy ".*"; without the Singleline option neither it nor "?"
                    // crosses a line break.
                    case '*':
                        {
                            //替换通配符
                            //示例:"?b\.*a.*x"  to --> ".b\.*?a.*?x" 
                            tempBuilder.Append(".*");
                        }
                        break;
                    case '?':
                        {
                            //替换通配符
                            //示例:"?b\.*a.*x"  to --> ".b\.*?a.*?x" 
                            tempBuilder.Append(".");
                        }
                        break;
                    // Escaping every other character keeps regex metacharacters literal, so a "."
                    // in the pattern matches only a dot.
                    default:
                        {
                            //替换特殊字符
                            //示例:"?b\.*a.*x"  to --> ".b\\." 
                            tempBuilder.Append(System.Text.RegularExpressions.Regex.Escape(letter.ToString()));
                        }
                        break;
                }
            }

            return tempBuilder.ToString();
        }

        #endregion string

        #region MessageView

        public static void AppendException(this MessageViewCategory category, Exception e)
        {
            // Writes a fixed header, the message, a label and the stack trace; inner exceptions
            // are not written.
            category.AppendLine("Exception happened.");
            category.AppendLine("Message=" + e.Message);
            category.AppendLine("Stack trace:");
            category.AppendLine(e.StackTrace);
        }

        #endregion MessageView
    }
}
