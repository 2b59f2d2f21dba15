/*
 * Scans the controller's script and configuration files for Phoenix.G paths and "#" variables, and
 * records every file and 1-based line where each path string appears. It also checks the syntax of
 * a single path. File lists come from Phoenix.Instance: Lua files under BootDir, plus
 * table-of-contents entries with a given extension. The scanners pass each line to
 * CheckPathPhoenix, which cuts out one token and recurses on the rest of the line; Lua-style files
 * first lose their comments. IsPathFormatCorrect walks a path one character at a time and splits
 * it into PathItem segments.
 */
using ICSharpCode.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NcConfig;

namespace Diagnosis
{
    public class CNCData
    {
        /// <summary>
        /// Shorthand for Phoenix.Instance, read again on every use.
        /// </summary>
        public static Phoenix PInstance
        {
            get
            {
                return Phoenix.Instance;
            }
        }

        /// <summary>
        /// Token starts that CheckPathPhoenix looks for; a bare "#" also matches, as with numbered
        /// variables (see IsSharpVar).
        /// </summary>
        public static readonly string Prefix_Phoenix_G = "Phoenix.G.";
        public static readonly string Prefix_Sharp = "#";
        /// <summary>
        /// Also names the saved report file in GeneralHtmlHelper.SaveFilePath.
        /// </summary>
        public static readonly string DateTimeFormat = "yyyy-MM-dd-HH-mm-ss";
        public static readonly string ObsoleteZuaTag = "$";
        internal static readonly string DotDelim = ".";
        internal static readonly string Prefix_G = "G.";
        internal static readonly string Plc_Suffix = ".plc";
        internal static readonly string LuaFile = "*.lua";
        /// <summary>
        /// HTML entity for a double quote; scanned paths have it replaced by a real quote
        /// character.
        /// </summary>
        internal static readonly string quot = "&quot;";


		/// <summary>
		/// Merges Lua files from anywhere under BootDir with the .plc, .ncprog and .target entries
		/// from the tables of contents, then scans them all in one dictionary. Keys use the default
		/// case-sensitive comparison.
		/// </summary>
		public static Dictionary<string,List< GFileInfo >> PathPhoenixFromFiles()
		{
		    List<string> files=new List<string>();
            string[] luaFile = Directory.GetFiles(Phoenix.Instance.BootDir, LuaFile, SearchOption.AllDirectories);
		    List<string> plcFile =GetTocFilesBySuffix(Plc_Suffix);
		    List<string> NcProgFile =GetTocFilesBySuffix(".ncprog");
		    List<string> targetFile =GetTocFilesBySuffix(".target");
            /////所有的lua文件 plc文件 ncprog文件 target文件
		    files.AddRange(luaFile);
            files.AddRange(plcFile);
            files.AddRange(NcProgFile);
            files.AddRange(targetFile);
            return PathPhoenixFromFiles(files);
		}

        /// <summary>
        /// 获取PLC中的Phoenix.G名称，区分大小写，返回的字典键不为空
        /// </summary>
        /// <returns></returns>
	    internal static Dictionary<string, List<GFileInfo>> PathPhoenixFromPlcFiles()
	    {
            // Re-keys the PLC scan result, turning any "&quot;" left in a key into a double quote,
            // and keeps each key's list of hits.
            var dicts =PathPhoenixFromFiles(GetTocFilesBySuffix(Plc_Suffix));
            var dict = new Dictionary<string, List<GFileInfo>>();
	        foreach (var item in dicts.Keys)
	        {
	            if (item.Contains(quot))
	            {
                    dict.Add(item.Replace(quot,"\""),dicts[item]);
                }
	            else
	            {
                    dict.Add(item,dicts[item]);
                }
	        }
	        return dict;
	    }

	    private static Dictionary<string, List<GFileInfo>> PathPhoenixFromFiles(List<string> list)
		{
			// One dictionary collects hits from all files: a path met again gets another GFileInfo
			// appended to its list.
			Dictionary<string,List<GFileInfo>> glist = new Dictionary<string, List<GFileInfo>>();
			foreach(string file in list)
			{
			    string[] lines = File.ReadAllLines(file);
				// done counts open "--[[" blocks and is not reset per line, so a block comment
				// spanning several lines keeps the following lines skipped until its "]]".
				int lineNumber = 0, done=0;
				foreach ( string line in lines )
				{
				    lineNumber++;
				    // PLC files are scanned line by line with no comment stripping.
				    if (Path.GetExtension(file) == Plc_Suffix)
                    {
                        CheckPathPhoenix(line, file, glist, lineNumber);
                        continue;
                    }
				    string item = line;
                    //去除lua中的注释
                    int index1 = item.IndexOf("--[[");
				    int index2 = item.IndexOf("]]");
                    // Each pass handles the markers in the remaining text: an opening raises the
                    // depth, and a closing lowers it only while a block is open.
                    while(index1!=-1||index2!=-1)
					{
						if(index1!=-1){
							done++;
						}
						if(index2!=-1 && done>0){
							done--;
						}
						// Handles a line that closes the current block and then opens another: the
						// text from "]]" up to the next "--[[" lies outside any comment and is
						// scanned on its own. Example: with one block open from an earlier line,
						// "x]] #5 --[[ y" raises done to 2, lowers it to 1, and scans "]] #5 ".
						if (done == 1 && index2 < index1 && index2 != -1)
						{
                            int iIndex = item.IndexOf("--[[");
						    if (iIndex != -1)
						    {
						        CheckPathPhoenix(item.Substring(index2, iIndex - index2), file, glist, lineNumber);
						    }
						    else
						    {
                                CheckPathPhoenix(item.Substring(index2), file, glist, lineNumber);
						    }
						}
						 
						// Cuts the text just past whichever marker comes later (4 characters for
						// "--[[", 2 for "]]") before searching again.
						item=item.Substring(((index1>index2)?index1+4:index2+2));
						index1 = item.IndexOf("--[[");
						index2 = item.IndexOf("]]");
					}
					// Skips lines still inside a block and single-line "--" comments; all other
					// lines are scanned whole, from their original text.
					if (done > 0 || line.Trim().StartsWith("--"))
						continue;
                    CheckPathPhoenix(line, file, glist,lineNumber);
                }
			  }
			return glist;
		}

        /// <summary>
        /// G.XXXX, #var, "G.xxxx" 路径解析
        /// </summary>
        /// <param name="line"></param>
        /// <param name="file"></param>
        /// <param name="glist"></param>
        /// <param name="lineNumber"></param>
        private static void CheckPathPhoenix(string line, string file, Dictionary<string, List<GFileInfo>> glist, int lineNumber)
        {
            
            // The token starts at the earlier of "Phoenix.G." and "#"; a -1 from either search is
            // ignored.
            int index1 = line.IndexOf(Prefix_Phoenix_G);
            int index2 = line.IndexOf(Prefix_Sharp);
            if (index1 == -1 && index2 == -1)
                return ;
            if (index2 >= 0)
            {
                if (index1 < 0)
                    index1 = index2;
                if (index2 < index1)
                        index1 = index2;
            }

            int totalLength = line.Length;
            // A token ends at the first of these characters after its start; the second set, used
            // after a ".." concatenation, leaves out the parentheses.
            char[] seperator1 = {' ', '=', ',', '，', '\t', '/', '\\', '(', ')', '\0', '<', '>', '+', '*'};
            char[] seperator2 = {' ', '=', ',', '，', '\t', '/', '\\', '\0', '<', '>', '+', '*'};

            int index3 = line.IndexOfAny(seperator1, index1 + 1);
            // Without a separator the token runs to the end of the line.
            if (index3 == -1)
            {
                index3 = line.Length;
            }

            string path = line.Substring(index1, index3 - index1).Trim();
            // A token ending in a quote at index 2 or later is treated as a quoted Lua string: its
            // start moves back over the opening quote, and each following ".." joins the next
            // operand into the path. Example: in s = "Phoenix.G.a" .. i the token first ends at
            // the space after the closing quote (index 17), and the loop extends it to index 22,
            // so the stored path is "Phoenix.G.a" .. i with its quotes.
            if (path.EndsWith("\"")&&index1-1>0)
            {
                int nextIndex = index3;
                string input = line;
                if (input[nextIndex-1] == '"')
                {
                    index1 = index1 - 1;
                    if (nextIndex < totalLength - 1)
                    {
                        // Each pass skips the "..", any whitespace after it, and the next operand
                        // up to a character from the second separator set.
                        while (line.Substring(nextIndex).Trim().StartsWith(".."))
                        {
                            int length = line.Substring(nextIndex).IndexOf("..") + 2;
                            nextIndex = nextIndex + length;
                            input = line.Substring(nextIndex);
                            length = input.Length;
                            length = length - input.TrimStart().Length;
                            nextIndex = nextIndex + length;
                            input = input.Substring(length);
                            length = input.IndexOfAny(seperator2);
                            if (length == -1)
                            {
                                length = input.Length;
                            }
                            nextIndex = nextIndex + length;
                        }
                    }
                }
                path = line.Substring(index1, nextIndex - index1).Trim();
            }
            // Keys store a real quote character instead of the HTML entity.
            path = path.Replace(quot,"\"");
            if (glist.ContainsKey(path))
            {
                glist[path].Add(new GFileInfo(lineNumber,file));
                }
                else
                {
                List<GFileInfo> list = new List<GFileInfo>();
                list.Add(new GFileInfo(lineNumber,file));
                    glist.Add(path, list);
                }
                
            // Continues with the text after the token, so every occurrence on a line is recorded
            // with the same line number; it restarts from index3 even when the quoted branch read
            // further.
            if (index3 < totalLength - 1)
            {
                CheckPathPhoenix(line.Substring(index3), file, glist,lineNumber);
            }
        }
        /// <summary>
        /// True only for "#" followed by a digit: "#12" yes, "#a" or a lone "#" no.
        /// </summary>
        internal static bool IsSharpVar(string item)
        {
            return (item.StartsWith(Prefix_Sharp) && item.Length > 1 && (item[1] >= '0' && item[1] <= '9') ? true : false);
        }

        /// <summary>
        /// 获取所有tal文件中标记废弃函数FUidle列表
        /// </summary>
        /// <returns></returns>
        public static List<string> GetObsoleteZuaFunctions()
        {
            // Reads the Lua files under BootDir\PE recursively. On lines starting with "-- @local"
            // it takes the trimmed text between the first and last "$", so "-- @local $Foo$" gives
            // "Foo"; lines with a single "$" are ignored.
            List<string> ret = new List<string>();
            string[] files = Directory.GetFiles(Path.Combine(Phoenix.Instance.BootDir, "PE"), LuaFile, SearchOption.AllDirectories);
            List<string> allFiles = new List<string>();
            allFiles.AddRange(files);
            foreach (string path in allFiles)
            {
                string[] lines = File.ReadAllLines(path);
                foreach (var line in lines)
                {
                    if (line.Trim().StartsWith("-- @local"))
                    {
                        int index1 = line.IndexOf(ObsoleteZuaTag);
                        int index2 = line.LastIndexOf(ObsoleteZuaTag);
                        if (index2 != -1 && index1 != index2)
                        {
                            string str = line.Substring(index1 + 1, index2 - index1 - 1);
                            if (!string.IsNullOrEmpty(str) && !ret.Contains(str))
                                ret.Add(str.Trim());
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// 单个Phoenix.G进路路径格式检测(.Num.Value.Value,[abc][Test],["sf"][NAME])
        /// 该方法不支持Phoenix.G变量名的jianche
        /// </summary>
        /// <param name="phoenixPath"></param>
        /// <returns></returns>
        public static bool isPathFormatCorrect(string phoenixPath)
        {
            // Accepts one optional leading "#" and checks only the syntax of the rest; the
            // segments are thrown away. Example: "#abc.d" is checked as "abc.d".
            List<PathItem> segments = new List<PathItem>();
            if (phoenixPath.StartsWith(Prefix_Sharp))
            {
                return IsPathFormatCorrect(phoenixPath.Substring(1, phoenixPath.Length - 1), ref segments);
            }
            return IsPathFormatCorrect(phoenixPath, ref segments);
        }
        //检测路径格式并分解路径项=======================start============================
        const char splitChar = '\\';
        /// <summary>
        /// A backslash and both quote characters are allowed only inside brackets.
        /// </summary>
        const char quatoted = '\'';
        const char doubleQuated = '\"';

        /// <summary>
        /// 检查路径格式并分解路径项(phoenix名称不能以数字开头)
        /// </summary>
        /// <param name="phoenixPath"></param>
        /// <param name="segments"></param>
        /// <returns></returns>
        internal static bool IsPathFormatCorrect(string phoenixPath, ref List<PathItem> segments)
        {
            // Clears the caller's list first, so no segments from an earlier call survive.
            // leftCount is the bracket depth and strBuilder holds the current key. A segment is
            // added at each "." or "[" that ends a name and at each "]" that returns to depth 0;
            // its Path is the prefix up to that point. Example: "abc.def[2]['x']" gives abc (key),
            // abc.def (key), abc.def[2] (index 2) and abc.def[2]['x'] (key x).
            segments.Clear();
            if (string.IsNullOrEmpty(phoenixPath)) return false;
            var path = phoenixPath.Trim();//路径首位空白字符不合法
            // The first character must be a letter, "_" or "#", and the last a letter, digit, "_"
            // or "]", so "1a" and "a." fail here.
            char first = path[0], last = path[path.Length - 1];
            bool isFirstAvailable = (first >= 'A' && first <= 'Z') || (first >= 'a' && first <= 'z') ||
                                    (first == '_' || first == '#');
            bool isLastAvailable = (last >= 'A' && last <= 'Z') || (last >= 'a' && last <= 'z') ||
                                   (last == ']') || (last >= '0' && last <= '9') || last == '_';
            if (!isFirstAvailable || !isLastAvailable) return false;
            int leftCount = 0;//“[”个数
            // Starting as '0' means no rule about a preceding "." or "]" fires on the first
            // character.
            char preChar = '0';//前一字符
            StringBuilder strBuilder = new StringBuilder();
            int maxIndex = path.Length;
            for (int i = 0; i < maxIndex; i++)
            {
                var ch = path[i];
                if (leftCount < 0)
                {
                    return false;//[]不匹配
                }
                switch (ch)
                {
                    //1、路径中不包含“\”,IO例外
                    case splitChar:
                        if (leftCount == 0)
                            return false;
                        break;
                    //2、路径中双引号，单引号与[ ]的匹配不影响，但是引号必须存在[ ]中
                    case doubleQuated:
                    case quatoted:
                        if (leftCount == 0)
                            return false;
                        strBuilder.Append(ch);
                        break;
                    //3、“.”后且[ 前不能为空白字符，phoenix不能以数字开始
                    case '.':
                        // Outside brackets, ".." fails. After "]" the bracket segment is already
                        // added, so the dot only clears the buffer. Otherwise the text before the
                        // dot is a name, and an empty or whole-integer name fails, as in "a.1.b".
                        if (leftCount == 0)
                        {
                            if (preChar == '.')//控制“..”
                                return false;
                            if (preChar == ']')//“][xxxxx”
                            {
                                strBuilder.Clear();
                            }
                            else //路径项key
                            {
                                var key = strBuilder.ToString().Trim();
                                if (string.IsNullOrEmpty(key))
                                {
                                    return false;
                                }
                                int dummy;
                                if (int.TryParse(key, out dummy))
                                {
                                    return false;
                                }
                                segments.Add(new PathItem
                                {
                                    Path = path.Substring(0, i).Trim(),
                                    IsIndex = false,
									KeyString=key,
                                    Key = key
                                });
                                strBuilder.Clear();
                            }
                        }
                        else
                        {
                            strBuilder.Append(ch);
                        }
                        break;
                    //3、“[”前不能为字母,但可以为“]”
                    case '[':
                        // After "]" this opens a chained bracket and skips the name checks; the
                        // break also skips the depth increment below, so it is done here.
                        // Otherwise the text before "[" is a name with the same checks as at a
                        // dot.
                        if (leftCount == 0)
                        {
                            if (preChar == ']')//“][”
                            {
                                strBuilder.Clear();
                                leftCount++;
                                break;
                            }
                            //字母数字下划线，以及number不合法
                            var key = strBuilder.ToString().Trim();
                            if (string.IsNullOrEmpty(key))//“]”与“[”中无字符
                            {
                                return false;
                            }
                            int dummy;
                            if (int.TryParse(key, out dummy))
                            {
                                return false;
                            }
                            segments.Add(new PathItem
                            {
                                Path = path.Substring(0, i).Trim(),
                                IsIndex = false,
                                KeyString = key,
                                Key = key
                            });
                            strBuilder.Clear();
                        }
                        else
                        {
                            strBuilder.Append(ch);
                        }
                        // A nested "[" inside brackets is kept as key text but still counts toward
                        // the depth.
                        leftCount++;
                        break;
                    //5、“]”key 必须以类型（[123]为index , [“123”],[‘test’]为key）
                    case ']':
                        // Only the "]" that brings the depth back to 0 ends a key. A quoted key
                        // needs the same quote at both ends of the untrimmed text and a
                        // non-integer body: ['x'] gives key x, while ['1'], [""] and ['x"] fail.
                        // An unquoted key must parse as an int and gives an index segment whose
                        // Key is the boxed int, as in [2].
                        leftCount--;
                        if (leftCount < 0)
                            return false;
                        if (leftCount == 0)
                        {
                            var key = strBuilder.ToString().Trim();
                            if (string.IsNullOrEmpty(key))//“[]”
                            {
                                return false;
                            }
                            //必须为数字或字符
                            char f = strBuilder[0], l = strBuilder[strBuilder.Length - 1];
                            if (f == quatoted || f == doubleQuated ||
                                l == quatoted || l == doubleQuated)//为string
                            {
                                //格式
                                if (f != l || strBuilder.Length < 2)
                                {
                                    return false;
                                }
                                strBuilder.Remove(0, 1);
                                strBuilder.Remove(strBuilder.Length - 1, 1);
                                key = strBuilder.ToString().Trim();
                                if (string.IsNullOrEmpty(key))//“[\"\"]”
                                {
                                    return false;
                                }
                                int dummy;
                                if (int.TryParse(key, out dummy))
                                {
                                    return false;
                                }
                                segments.Add(new PathItem
                                {
                                    Path = path.Substring(0, i+1).Trim(),
                                    IsIndex = false,
                                    KeyString = key,
                                    Key = key
                                });
                                strBuilder.Clear();
                            }
                            else//numeric
                            {
                                int index;
                                if (!int.TryParse(key, out index))
                                {
                                    return false;//格式错误
                                }
                                segments.Add(new PathItem
                                {
                                    Path = path.Substring(0, i + 1).Trim(),
                                    IsIndex = true,
                                    KeyString = key,
                                    Key = index
                                });
                                strBuilder.Clear();
                            }
                        }
                        else
                        {
                            strBuilder.Append(ch);
                        }
                        break;
                    //2、不合法字符只能在“”'' 中
                    default:
                        strBuilder.Append(ch);
                        break;
                }
                // preChar is the previous raw character, spaces included.
                preChar = ch;
            }

            //如果“”,[],'' 个数不对称，则路径非法
            if (leftCount != 0)
            {
                return false;
            }
            //剩余部分仍然验证（number and ""）
            if (strBuilder.Length > 0)
            {
                var key = strBuilder.ToString();
                int dummy;
                if (int.TryParse(key, out dummy))
                {
                    return false;
                }
                segments.Add(new PathItem
                {
                    Path = path.Substring(0, maxIndex),
                    IsIndex = false,
                    Key = key,
                    KeyString = key
                });
                strBuilder.Clear();
            }
            return true;
        }

        //检测路径格式并分解路径项==============================end=========================
        public static List <string> GetTocFilesBySuffix(string suffix)
        {
            // Collects entries from every table-of-contents list in PInstance.TocsDict whose
            // extension, dot included, equals suffix exactly. The comparison is case-sensitive, so
            // ".PLC" does not match ".plc".
            List<string> sList =new List<string>();
            foreach(var dict in PInstance.TocsDict)
            {
                foreach (var val in dict.Value)
                {
                    if (Path.GetExtension(val)==suffix )
                        {
                        sList.Add(val);
                    }
                }
            }

            return sList;
        }

        /// <summary>
        /// Same scan as PathPhoenixFromPlcFiles, but the keys skip that method's extra quote
        /// replacement.
        /// </summary>
        public static Dictionary<string, List<GFileInfo>> PathPhoenixFromPLC()
        {
            return PathPhoenixFromFiles(GetTocFilesBySuffix(Plc_Suffix));
        }
    }

    /// <summary>
    /// One path segment: Path is the path prefix through this segment, KeyString is its text, and
    /// Key is that text or, when IsIndex is true, the parsed int.
    /// </summary>
    internal struct PathItem
    {
        public string Path;
        public bool IsIndex;
        public object Key;
        public string KeyString;
    }
}
