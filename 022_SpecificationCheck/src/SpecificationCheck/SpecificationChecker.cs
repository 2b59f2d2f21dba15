/*
 * Scans every .ncprog and .target file from CNCData for calls to functions in its obsolete Zua
 * function list, and reports each call as one detail of a single check result. DoScan drives the
 * work: ZuaObsoleteFuncAnalyze reads each file line by line, drops "--[[ ]]" block comments and
 * "--" line comments, and passes the remaining code to CheckPrivateFuncByLine. That method fills a
 * shared dictionary mapping each function name to the line and file of each call. Block-comment
 * state carries from line to line and starts fresh for each file.
 */
using Diagnosis;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.Core;

namespace SpecificationCheck
{
    public class SpecificationChecker : IScanItem
    {
        private const string START_COMMENT_TAG = "--[[";
        private const string END_COMMENT_TAG = "]]";
        private const string SIMPLE_COMMENT_TAG = "--";
        /// <summary>
        /// Returns each called obsolete name with every location where it is called outside
        /// comments; a name never called gets no key.
        /// </summary>
        private Dictionary<string, List<GFileInfo>> ZuaObsoleteFuncAnalyze()
        {
            Dictionary<string, List<GFileInfo>> result = new Dictionary<string, List<GFileInfo>>();
            List<string> tocFiles = CNCData.GetTocFilesBySuffix(".ncprog");
            tocFiles.AddRange(CNCData.GetTocFilesBySuffix(".target"));
            List<string> funcList = CNCData.GetObsoleteZuaFunctions();
            foreach (string tocFile in tocFiles)
            {
                string[] lines = File.ReadAllLines(tocFile);
                int lineNumber = 0;
                // Stays true while inside an unclosed block comment, so lines between a "--[["
                // line and a later "]]" line are skipped.
                bool isComment = false;
                foreach (var line in lines)
                {
                    lineNumber++;
                    string matchLine = line;
                    // Holds text that comes before an opening "--[[" tag; it is checked even when
                    // the line ends inside a comment.
                    List<string> checkLines = new List<string>();
                    int startIndex = -1;
                    int endIndex = -1;
                    // Strips comment tags from matchLine until none are left. For "a --[[ x ]] b"
                    // the start is 2 and the end is 9, so "a " is kept, matchLine becomes " b" and
                    // isComment is cleared.
                    do
                    {
                        // Outside a block comment, a line starting with "--" but not "--[[" is a
                        // whole-line comment, so nothing after it is scanned.
                        if (!isComment && matchLine.Trim().StartsWith(SIMPLE_COMMENT_TAG) && !matchLine.Trim().StartsWith(START_COMMENT_TAG))
                        {
                            break;
                        }
                        startIndex = matchLine.IndexOf(START_COMMENT_TAG);
                        endIndex = matchLine.IndexOf(END_COMMENT_TAG);
                        string tempLine = matchLine;
                        if (!isComment && startIndex != -1)
                        {
                            string subLine = matchLine.Substring(0, startIndex);
                            if (!string.IsNullOrWhiteSpace(subLine))
                            {
                                checkLines.Add(subLine);
                            }
                        }
                        if (startIndex != -1)
                        {
                            isComment = true;
                            matchLine = matchLine.Substring(startIndex + START_COMMENT_TAG.Length);
                        }
                        if (endIndex != -1)
                        {
                            // Cuts from tempLine, which is the text before the start tag was
                            // removed, because endIndex was measured in that text.
                            matchLine = tempLine.Substring(endIndex + END_COMMENT_TAG.Length);
                            isComment = false;
                        }
                    } while (startIndex != -1 || endIndex != -1);

                    // A line lying wholly inside a block comment is not checked. For a whole-line
                    // "--" comment, the leftover text is cut to the blank part before "--" and
                    // then ignored.
                    if (!isComment || checkLines.Count != 0)
                    {
                        if (!isComment)
                        {
                            checkLines.Add(matchLine);
                        }

                        foreach (var checkLine in checkLines)
                        {
                            // Text after "--" is a line comment and is dropped before matching.
                            int simpleCommentStart = checkLine.IndexOf(SIMPLE_COMMENT_TAG);
                            if (simpleCommentStart != -1)
                            {
                                CheckPrivateFuncByLine(funcList, checkLine.Substring(0, simpleCommentStart), result, lineNumber, tocFile);
                            }
                            else
                            {
                                CheckPrivateFuncByLine(funcList, checkLine, result, lineNumber, tocFile);
                            }
                        }
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Counts a name only at its first occurrence in the line. That occurrence must be followed
        /// by "(" or by the end of the line, and must not come after an ASCII letter or underscore.
        /// So "foo(" matches, but "myfoo(" and "foo.x" do not.
        /// </summary>
        private void CheckPrivateFuncByLine(List<string> privateFuncs, string line, Dictionary<string, List<GFileInfo>> dict, int num, string file)
        {
            if (string.IsNullOrWhiteSpace(line))
            {
                return;
            }
            foreach (string funcName in privateFuncs)
            {
                int index = line.IndexOf(funcName);
                if (index != -1)
                {
                    bool contain = true;
                    if (index + funcName.Length < line.Length)
                    {
                        contain = line[index + funcName.Length] == '(' && contain;
                    }
                    if (index - 1 >= 0)
                    {
                        char chFront = line[index - 1];
                        contain = ((chFront < 'A' || chFront > 'Z') && (chFront < 'a' || chFront > 'z') && chFront != '_') && contain;
                    }
                    if (contain)
                    {
                        // The first call found for a name creates its list, and later calls are
                        // appended, so each list stays in file and line order.
                        if (!dict.ContainsKey(funcName))
                        {
                            List<GFileInfo> files = new List<GFileInfo>();
                            files.Add(new GFileInfo(num, file));
                            dict.Add(funcName, files);
                        }
                        else
                        {
                            dict[funcName].Add(new GFileInfo(num, file));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Always returns exactly one result. It has one detail per recorded call, or no details
        /// when no obsolete function was found.
        /// </summary>
        public List<ICheckResult> DoScan()
        {
            Dictionary<string, List<GFileInfo>> dict = ZuaObsoleteFuncAnalyze();
            List<ICheckResult> result = new List<ICheckResult>();
            List<AnalyzeItem> details = new List<AnalyzeItem>();
            DefaultCheckResult defaultResult = new DefaultCheckResult();
            defaultResult.Title = ResourceService.GetString("NcConfig.HealthAnalyze.CheckZuaPrivateFunctionCaller");
            foreach (var key in dict)
            {
                foreach (var item in key.Value)
                {
                    string well = string.Format(ResourceService.GetString("NcConfig.HealthAnalyze.Function"), key.Key);
                    string level = ResourceService.GetString("NcConfig.HealthAnalyze.CannotCallPEPrivateFunction");
                    details.Add(new AnalyzeItem(well, level, string.Format("({0})", item.ToString())));
                }
            }
            defaultResult.Details.AddRange(details);
            result.Add(defaultResult);
            return result;
        }
		
    }
}
