/*
 * Splits a configuration path such as abc[0].d['x'] into a list of path nodes. RemoveGPathPrefix
 * first removes one leading root prefix. TransForm then scans the rest one character at a time and
 * tracks bracket depth. It creates a named node for each dot-separated or quoted segment and an
 * index node for each bracketed integer. Each node records the path text up to and including
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace NcConfig.ConfigHelper
{
    public static class PhoenixPathHelper
    {
        const string Prefix_G0 = "Phoenix.G.";
        const string Prefix_G1 = "G.";
        public static string Prefix_G => Prefix_G0;
        public static string Brief_Prefix_G => Prefix_G1;
        public static string Prefix_Sharp => "#";

        #region public method

        /// <summary>
        /// Removes at most one prefix: Phoenix.G.A.B gives A.B, G.G.A gives G.A and #A gives A;
        /// null or blank input comes back unchanged.
        /// </summary>
        public static string RemoveGPathPrefix(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || path.Length < 1)
            {
                return path;
            }
            if (path.StartsWith(PhoenixPathHelper.Prefix_G))
            {
                return path.Substring(Prefix_G.Length);
            }
            else if (path.StartsWith(PhoenixPathHelper.Brief_Prefix_G))
            {
                return path.Substring(Brief_Prefix_G.Length);
            }
            else if (path.StartsWith(PhoenixPathHelper.Prefix_Sharp))
            {
                return path.Substring(Prefix_Sharp.Length);
            }
            else
            {
                return path;
            }
        }

        /** 提取path里的值，path不能以"."开头，逻辑是： '.'前的都是字符
         *  '[' ,']' 之间的都是值
         * 如 'abc[0]' 会出对应'abc' 和 ‘0’ 两个值              
         * 
         * **/
        public static bool TransForm(string path, out IReadOnlyList<PathNodeNodeInfo> outItemNodes)
        {
            // Returns false at the first syntax error, and outItemNodes then holds the nodes
            // parsed before that error, so callers must check the result before using the list.
            // For abc[0].d['x'] the nodes are abc (Path abc), index 0 (Path abc[0]), d (Path
            // abc[0].d) and x (Path abc[0].d['x']).
            path = PhoenixPathHelper.RemoveGPathPrefix(path);
            var result = new List<PathNodeNodeInfo>();
            outItemNodes = result;
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }

            var tmpPath = path.Trim();
            var start = tmpPath[0];
            var end = tmpPath[tmpPath.Length - 1];

            // The first character must be an ASCII letter or underscore, and the last an ASCII
            // letter, digit, underscore or ], so 1a, .a and a. fail at once.
            if (!((start >= 'A' && start <= 'Z') || (start >= 'a' && start <= 'z')
                || start == '_') /* has no leader*/
                || !((end >= 'A' && end <= 'Z')
                || (end >= 'a' && end <= 'z') || (end == ']') || (end >= '0' && end <= '9')
                || end == '_'  /*bad end */
                ))
            {
                return false;
            }

            var braceCount = 0;
            // Starts as a character with no special meaning, so the first character is never
            // treated as following a dot or a ].
            var previousChar = '0';
            StringBuilder stringBuilder = new System.Text.StringBuilder();
            var tmpPathLength = tmpPath.Length;
            for (int i = 0; i < tmpPathLength; ++i)
            {
                var subChar = tmpPath[i];

                if (braceCount < 0)
                {
                    return false; // bad match
                }

                switch (subChar)
                {
                    case '\\':
                        {
                            // A backslash outside brackets fails; inside brackets it is dropped
                            // from the key.
                            if (braceCount == 0)
                            {
                                return false;
                            }
                            break;
                        }
                    case '"':
                    case '\'':
                        {
                            // Quotes are allowed only inside brackets, where they mark a string
                            // key.
                            if (braceCount == 0)
                            {
                                return false;
                            }
                            stringBuilder.Append(subChar);
                            break;
                        }
                    case '.':
                        {
                            if (braceCount == 0)
                            {
                                // Two dots in a row fail, while a dot right after ] only separates
                                // segments, because the bracket has already produced its node.
                                if (previousChar == '.')
                                {
                                    return false;
                                }
                                else if (previousChar == ']')
                                {
                                    stringBuilder.Clear();
                                    break;
                                }

                                var key = stringBuilder.ToString().Trim();
                                if (string.IsNullOrEmpty(key))
                                {
                                    return false;
                                }
                                int intKey = 0;
                                if (Int32.TryParse(key, out intKey)) // key==>"123" is like [123]
                                {
                                    return false;
                                }
                                result.Add(new PathNodeNodeInfo()
                                {
                                    Path = tmpPath.Substring(0, i).Trim(),
                                    IsIndex = false,
                                    Key = key,
                                    KeyString = key
                                });
                                stringBuilder.Clear();
                            }
                            else
                            {
                                stringBuilder.Append(subChar);
                            }
                            break;
                        }
                    case '[':
                        {
                            if (braceCount == 0)
                            {
                                // In consecutive brackets such as a[0][1], the second [ opens with
                                // no name segment before it.
                                if (previousChar == ']')
                                {
                                    stringBuilder.Clear();
                                    ++braceCount;
                                    break;
                                }
                                var key = stringBuilder.ToString().Trim();
                                if (string.IsNullOrEmpty(key))
                                {
                                    return false;
                                }
                                int intKey = 0;
                                if (Int32.TryParse(key, out intKey)) // key==>"123" is like [123]
                                {
                                    return false;
                                }
                                result.Add(new PathNodeNodeInfo()
                                {
                                    Path = tmpPath.Substring(0, i).Trim(),
                                    IsIndex = false,
                                    Key = key,
                                    KeyString = key
                                });
                                stringBuilder.Clear();
                            }
                            else
                            {
                                // Nested brackets are kept as key text: a['b[1]'] gives the key
                                // b[1], while the unquoted a[b[1]] fails because b[1] is not an
                                // integer.
                                stringBuilder.Append(subChar);
                            }
                            ++braceCount;
                            break;
                        }
                    case ']':
                        {
                            --braceCount;
                            if (braceCount < 0)
                            {
                                return false;
                            }

                            if (braceCount == 0)
                            {
                                var key = stringBuilder.ToString().Trim();
                                if (string.IsNullOrEmpty(key))
                                {
                                    return false;
                                }
                                var front = stringBuilder[0];
                                var back = stringBuilder[stringBuilder.Length - 1];
                                // A quoted key must open and close with the same quote: ['x']
                                // gives the named key x, ['x"] fails, and a quoted number such as
                                // ['1'] fails below.
                                if (front == '\'' || front == '"' || back == '\'' || back == '"')
                                {
                                    if (front != back)
                                    {
                                        return false;
                                    }
                                    stringBuilder.Remove(0, 1);
                                    stringBuilder.Remove(stringBuilder.Length - 1, 1);

                                    key = stringBuilder.ToString().Trim();
                                    if (string.IsNullOrEmpty(key))
                                    {
                                        return false;
                                    }
                                    int intKey = 0;
                                    if (Int32.TryParse(key, out intKey)) // key==>"123" is like [123]
                                    {
                                        return false;
                                    }
                                    result.Add(new PathNodeNodeInfo()
                                    {
                                        Path = tmpPath.Substring(0, i + 1).Trim(),
                                        IsIndex = false,
                                        Key = key,
                                        KeyString = key
                                    });
                                    stringBuilder.Clear();
                                }
                                else
                                {
                                    int intKey = 0;
                                    // Unquoted bracket text must be an integer; Key holds the
                                    // parsed int and KeyString the original text.
                                    if (Int32.TryParse(key, out intKey) == false)
                                    {
                                        return false;
                                    }
                                    result.Add(new PathNodeNodeInfo()
                                    {
                                        Path = tmpPath.Substring(0, i + 1).Trim(),
                                        IsIndex = true,
                                        Key = intKey,
                                        KeyString = key
                                    });
                                    stringBuilder.Clear();
                                }
                            }
                            else
                            {
                                stringBuilder.Append(subChar);
                            }
                            break;
                        }
                    default:
                        {
                            stringBuilder.Append(subChar);
                            break;
                        }
                }

                previousChar = subChar;
            }

            // An unclosed bracket fails here, as in a[0, which passed the earlier check on the
            // last character.
            if (braceCount != 0)
            {
                return false; //bad match
            }

            // The trailing name segment, if there is one, becomes the last node; after a closing ]
            // the builder is already empty.
            if (stringBuilder.Length > 0)
            {
                var key = stringBuilder.ToString();
                int intKey = 0;
                if (Int32.TryParse(key, out intKey))
                {
                    return false;
                }
                result.Add(new PathNodeNodeInfo()
                {
                    Path = tmpPath.Substring(0, tmpPathLength),
                    IsIndex = false,
                    Key = key,
                    KeyString = key
                });
                stringBuilder.Clear();
            }
            outItemNodes = result;
            return true;
        }

        #endregion
    }

}
