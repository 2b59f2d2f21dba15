/*
 * Matches strings against wildcard patterns that may contain ${KEY:arg} tags. Parse turns a
 * pattern into a regex: '*' and '?' become ".*" and ".", and other characters are escaped. Each
 * tag is replaced by the text StringParser returns for ${KEY}, and KEY with its arg is recorded as
 * a condition. IsMatchWholeWord accepts the source only if some match ends exactly at its end and
 * every recorded condition passes CheckCondition. The overloads without ignoreCase ignore case,
 * and the array overloads succeed on the first matching pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Packup.Library
{
    public static class RegExtensions
    {
        /// <summary>
        ///     全字匹配
        /// </summary>
        /// <param name="source">待匹配字符串</param>
        /// <param name="searchPatterns">匹配规则集</param>
        /// <returns>有否匹配</returns>
        public static bool IsMatchWholeWord(this string source, string[] searchPatterns)
        {
            return IsMatchWholeWord(source, searchPatterns, true);
        }

        /// <summary>
        ///     全字匹配
        /// </summary>
        /// <param name="source">待匹配字符串</param>
        /// <param name="searchPatterns">匹配规则集</param>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <returns>有否匹配</returns>
        public static bool IsMatchWholeWord(this string source, string[] searchPatterns, bool ignoreCase)
        {
            // A null pattern array matches nothing, and an empty array also returns false.
            if (searchPatterns == null) return false;
            foreach(string searchPattern in searchPatterns)
            {
                if (IsMatchWholeWord(source,searchPattern, ignoreCase))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        ///     全字匹配
        /// </summary>
        /// <param name="source">待匹配字符串</param>
        /// <param name="searchPattern">匹配规则</param>
        /// <returns>有否匹配</returns>
        public static bool IsMatchWholeWord(this string source, string searchPattern)
        {
            return IsMatchWholeWord(source, searchPattern, true);
        }

        /// <summary>
        ///     全字匹配
        /// </summary>
        /// <param name="source">待匹配字符串</param>
        /// <param name="searchPattern">匹配规则</param>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <returns>有否匹配</returns>
        public static bool IsMatchWholeWord(this string source, string searchPattern, bool ignoreCase)
        {
            const bool isMatch = true;

            var regexOptions = RegexOptions.Multiline | RegexOptions.Compiled;

            if (ignoreCase)
            {
                regexOptions |= RegexOptions.IgnoreCase;
            }

            var matchResult = false;

            // Parse rewrites searchPattern in place into regex text. A null pattern stays null,
            // and the Regex constructor then throws.
            var condition = Parse(ref searchPattern);

            var regex = new Regex(searchPattern, regexOptions);

            foreach (Match match in regex.Matches(source))
            {
                // A match counts only if it reaches the end of the source; it need not start at 0.
                // Example: "*.txt" becomes ".*\.txt", which accepts "readme.txt". It rejects
                // "a.txt.bak", whose only match ends at 5 of 9.
                var matchIndex = match.Length + match.Index;

                // For a blank source any match counts. An empty pattern becomes an empty regex
                // whose last empty match sits at the end of the source, so it matches every
                // source.
                if (string.IsNullOrWhiteSpace(source) || matchIndex == source.Length)
                {
                    matchResult |= isMatch;
                }
            }

            //处理条件替换
            if (matchResult && condition.Count > 0)
            {
                // Conditions run only after the pattern has matched, and they can only turn the
                // result to false.
                matchResult &= CheckCondition(source, condition);
            }

            return matchResult;
        }

        /// <summary>
        /// 条件替换检查
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private static bool CheckCondition(string source,Dictionary<string, string> condition)
        {
            // Every condition must pass. Keys other than DATEREGEX are ignored and leave the
            // result true. Any exception, such as finding no timestamp, fails the check.
            var result = true;

            if (condition == null || condition.Count == 0)
            {
                return result;
            }

            foreach (var condit in condition)
            {
                try
                {
                    int value;

                    switch (condit.Key)
                    {
                        #region 时间

                        //DATEREGEX:7
                        //取7天内的就保留
                        case "DATEREGEX":                            
                            // A day count that is not numeric fails the condition.
                            if (!int.TryParse(condit.Value, out value))
                            {
                                result = false;
                            }
                            else
                            {
                                // The timestamp is found with the regex StringParser returns for
                                // ${DATEREGEX} and must have the form yyyy-MM-dd-HH-mm-ss. An
                                // empty match makes ParseExact throw.
                                var regex = new Regex(
                                    StringParser.Parse("${DATEREGEX}")
                                    );

                                var time = DateTime.ParseExact(regex.Match(source).Value,
                                    "yyyy-MM-dd-HH-mm-ss",
                                    System.Globalization.CultureInfo.CurrentCulture);

                                var now = DateTime.Now;

                                var compareResult = now.Subtract(time);

                                // Days is truncated, and the check fails when the timestamp is
                                // closer than the limit in either direction. With a limit of 7, a
                                // stamp 3 days old fails and one 10 days old passes. A stamp 6
                                // days 23 hours old counts as 6 and fails.
                                if (Math.Abs(compareResult.Days) < value)
                                {
                                    result = false;
                                }
                            }

                            break;
                            #endregion
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// 解析匹配规则
        /// </summary>
        /// <param name="input">输入</param>
        /// <returns>结果</returns>
        private static Dictionary<string, string> Parse(ref string input)
        {
            // Returns the conditions found and replaces input with the built regex. Example:
            // "log_${DATEREGEX:7}.txt" becomes "log_", then the ${DATEREGEX} value, then "\.txt",
            // and the result holds DATEREGEX with the value "7".
            var result = new Dictionary<string, string>();
            if (input == null)
            {
                return result;
            }

            var startIndex = 0;

            StringBuilder stringBuilder = null;

            do
            {
                try
                {
                    var lastStartIndex = startIndex;

                    startIndex = input.IndexOf("${", startIndex, StringComparison.Ordinal);

                    if (startIndex < 0)
                    {
                        // When there are no tags at all, the whole pattern is converted as
                        // wildcards.
                        if (stringBuilder == null)
                        {
                            input = ConvertWildcardsToRegex(input);

                            return result;
                        }

                        if (lastStartIndex < input.Length)
                        {
                            stringBuilder.Append(GetWildcardsSubstring(input, lastStartIndex, input.Length - lastStartIndex));
                        }

                        break;
                    }

                    if (stringBuilder == null)
                    {
                        if (startIndex == 0)
                        {
                            stringBuilder = new StringBuilder();
                        }
                        else
                        {
                            // Text before the first tag is converted as wildcards. The second
                            // argument only sets the builder's initial capacity.
                            stringBuilder = new StringBuilder(GetWildcardsSubstring(input, 0, startIndex), startIndex + 16);
                        }
                    }
                    else if (startIndex > lastStartIndex)
                    {
                        stringBuilder.Append(GetWildcardsSubstring(input, lastStartIndex, startIndex - lastStartIndex));
                    }

                    // Find end '}'
                    var endIndex = input.IndexOf('}', startIndex);
                    // An unclosed "${" is appended verbatim, not escaped, and scanning resumes
                    // right after it.
                    if (endIndex < 0)
                    {
                        stringBuilder.Append("${");
                        startIndex += 2;
                        continue;
                    }

                    var content = input.Substring(startIndex + 2, endIndex - startIndex - 2);

                    var key = content;

                    // parse the tag for method invocation

                    var index = content.IndexOf(':');
                    // A colon at position 0 is not taken as a separator, so "${:x}" gets the key
                    // ":x". Without a colon, the key and the recorded argument are the same text.
                    if (index > 0)
                    {
                        key = content.Substring(0, index).Trim();
                        content = content.Substring(index + 1).Trim();
                    }

                    //get value
                    var value = StringParser.Parse("${" + key + "}");

                    // The substituted value is appended as raw regex text, not escaped.
                    stringBuilder.Append(value);
                    startIndex = endIndex + 1;

                    result.Add(key, content);
                }
                catch
                {
                    // Reached on any exception in the loop, for example from StringParser or from
                    // a repeated key in Add. The original pattern, tags included, is then
                    // converted as plain wildcards, and the conditions gathered so far are
                    // returned.
                    input = ConvertWildcardsToRegex(input);

                    return result;
                }
            } while (startIndex < input.Length);

            // Reached only after a tag was seen, so the builder is set by this point.
            input = stringBuilder.ToString();

            return result;
        }

        /// <summary>
        ///     从通配符替换中获取字符串
        /// </summary>
        /// <param name="source">字符串</param>
        /// <param name="startIndex">开始下标</param>
        /// <param name="length">长度</param>
        /// <returns>结果</returns>
        private static string GetWildcardsSubstring(string source, int startIndex, int length)
        {
            // A blank source string is returned unconverted. The range checks mirror Substring's,
            // so a bad range throws ArgumentOutOfRangeException.
            if (string.IsNullOrWhiteSpace(source))
            {
                return source;
            }

            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }

            if (startIndex > source.Length - length)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            return ConvertWildcardsToRegex(source.Substring(startIndex, length));
        }

        /// <summary>
        ///     转换通配符为正则表达式
        /// </summary>
        /// <param name="searchPattern">搜索器,支持通配符</param>
        /// <returns>转换后的正则表达式</returns>
        private static string ConvertWildcardsToRegex(string searchPattern)
        {
            // Empty or null input gives an empty pattern. Example: "a?.b*" becomes "a.\.b.*".
            if (String.IsNullOrEmpty(searchPattern))
            {
                return string.Empty;
            }

            var stringBuilder = new StringBuilder();

            foreach (var item in searchPattern)
            {
                switch (item)
                {
                    case '*':
                        stringBuilder.Append(".*");
                        break;

                    case '?':
                        stringBuilder.Append(".");
                        break;

                    default:
                        stringBuilder.Append(Regex.Escape(item.ToString()));
                        break;
                }
            }

            return stringBuilder.ToString();
        }
    }
}
