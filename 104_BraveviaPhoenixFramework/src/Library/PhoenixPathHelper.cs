/*
 * Parses item-tree path strings into a list of node descriptors. TransForm first strips every '&'
 * that is not the first character. It then reads an optional leading '&', which makes segments
 * digit indices built numerically, and an optional '@', which starts the path at the parent
 * instead of the current item. The rest is split on '/' into ITEMID nodes, while a segment
 * followed by '[%...]' becomes an ITEMID_EXP node. Any format error is caught and reported as
 * false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Library
{
    public static class PhoenixPathHelper
    {
        #region Path

        /// <summary>
        /// '@'前缀
        /// </summary>
        public static string Prefix_G
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "@";
            }
        }
        /// <summary>
        /// '&'前缀
        /// </summary>
        public static string Brief_Prefix_G
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "&";
            }
        }
        public static string Prefix_Sharp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "#";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveGPathPrefix(string path)
        {
            if (path.StartsWith(PhoenixPathHelper.Prefix_G))
            {
                return path.Substring(1);
            }
            return path;
        }

        /// <summary>
        /// @A/B/C
        /// </summary>
        /// <param name="path"></param>
        /// <param name="outItemNodes"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TransForm(string path, out IReadOnlyList<PathNodeNodeInfo> outItemNodes)
        {
            //@A/B/C
            int bpos = path.IndexOf(Brief_Prefix_G);
            // Removes one '&' after the first character per recursive call, so "A&B/C" becomes
            // "AB/C". A null path throws here because this step runs outside the try.
            if (bpos > 0)
            {
                var temp = path.Substring(0, bpos) + path.Substring(bpos + 1);
                return TransForm(temp, out outItemNodes);
            }

            //GPATH反向查找
            #region TransForm
            List<PathNodeNodeInfo> itemNodes = new List<PathNodeNodeInfo>();
            // The read-only view wraps the live list, so nodes added later show through it. A
            // false return still hands back whatever nodes were parsed before the error.
            outItemNodes = itemNodes.AsReadOnly();
            string tempMessage = string.Format("路径格式错误:{0}", path);
            bool tempType;
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return false;
                }
                // When tempType is true, names are built character by character; when false, each
                // segment is accumulated as a base-ten number.
                if (path.StartsWith(Brief_Prefix_G))
                {
                    //索引路径
                    path = path.Substring(1);
                    tempType = false;
                }
                else
                {
                    tempType = true;
                }
                int len = path.Length;

                //路径标识符
                int isPrefix;
                int inputPosition;
                // Every successful result starts with one PARENT or CURRENT node, so even "A"
                // yields two nodes: CURRENT, then ITEMID "A".
                if (path.StartsWith(Prefix_G))
                {
                    itemNodes.Add(new PathNodeNodeInfo(PathNodeNodeType.PARENT));
                    //@/parent/A
                    isPrefix = 1;
                    inputPosition = isPrefix;
                }
                else
                {
                    itemNodes.Add(new PathNodeNodeInfo(PathNodeNodeType.CURRENT));
                    //parent/B
                    isPrefix = 0;
                    inputPosition = isPrefix;
                }

                string nodeValue = null;
                int i;
                char tempChar;
                for (i = inputPosition; i < len; i++)
                {
                    tempChar = path[i];
                    switch (tempChar)
                    {
                        // A '/' closes the pending segment. A '/' with nothing pending fails the
                        // parse, as in "A//B" or a '/' right after a leading '@'. A trailing '/'
                        // adds nothing.
                        case '/':
                            //node存储
                            if (nodeValue != null)
                            {
                                itemNodes.Add(new PathNodeNodeInfo(PathNodeNodeType.ITEMID, nodeValue));
                                nodeValue = null;
                            }
                            else
                            {
                                // 连续两个/
                                throw new ArgumentException(tempMessage);
                            }
                            break;
                        case '[':
                            //exp开始
                            if (i + 1 < len && path[i + 1] == '%')
                            {
                                // The expression needs a numeric segment right before it, and that
                                // segment becomes the dynamic index.
                                if (nodeValue == null || nodeValue.Length == 0)
                                {
                                    throw new ArgumentException(tempMessage);
                                }
                                int pos = i + 2;
                                var sb = new StringBuilder();
                                // Copies the characters after "[%" up to the first ']'. Brackets
                                // are not nested, so "[%a]b]" ends at the first ']'.
                                while (pos < len)
                                {
                                    if (path[pos] != ']')
                                    {
                                        sb.Append(path[pos++]);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                if (pos == len)
                                {
                                    throw new ArgumentException(tempMessage);
                                }
                                if (!int.TryParse(nodeValue, out int index))
                                {
                                    throw new ArgumentException(tempMessage);
                                }
                                // The segment text goes into this node and is not also added as
                                // ITEMID. Trace for "3[%x>1]/B": index 3, expression "x>1", then i
                                // moves to the '/', the loop steps past it, and "B" becomes the
                                // next ITEMID.
                                itemNodes.Add(new PathNodeNodeInfo(PathNodeNodeType.ITEMID_EXP, new ItemExp { ItemDynamicID = index, ItemExp = sb.ToString() }));
                                // Moves past the closing ']' and a '/' right after it, so parsing
                                // resumes with the next segment.
                                if (pos + 1 < len && path[pos + 1] == '/')
                                {
                                    pos++;
                                }
                                i = pos;
                                nodeValue = null;
                            }
                            else
                            {
                                throw new ArgumentException(tempMessage);
                            }

                            break;
                        default:
                            //node解析
                            if (nodeValue == null)
                            {
                                nodeValue = new string(tempChar, 1);
                            }
                            else
                            {
                                // In name mode characters are appended as they are, so a '@' or
                                // ']' in mid-path becomes part of a name.
                                if (tempType)
                                {
                                    nodeValue = nodeValue + tempChar;
                                }
                                else
                                {
                                    // In index mode each later digit is folded in: "&012" goes
                                    // "0", "1", "12", dropping leading zeros. A later non-digit
                                    // counts as 0 ("&1a" gives "10"). A non-digit first character
                                    // followed by more characters makes Convert.ToInt32 throw.
                                    int.TryParse(tempChar.ToString(), out int value);
                                    nodeValue = (Convert.ToInt32(nodeValue) * 10 + value).ToString();
                                }
                            }
                            break;
                    }
                }
                if (nodeValue != null)
                {
                    itemNodes.Add(new PathNodeNodeInfo(PathNodeNodeType.ITEMID, nodeValue));
                }
                return true;
            }
            catch (Exception)
            {
                // Every exception raised while parsing, including the ArgumentException for format
                // errors, becomes false.
                return false;
            }
            #endregion
        }
        #endregion
    }
}
