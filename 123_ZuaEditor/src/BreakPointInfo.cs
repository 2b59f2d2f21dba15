/*
 * Plain data shapes for breakpoints: a list of files, each holding its file name and the line
 * numbers set in it.
 */
using System.Collections.Generic;

namespace ZuaEditor
{
    public class BreakPointInLine
    {
        public int line;
    }

    public class BreakPointInFile
    {
        public string fileName= string.Empty;
        public List<BreakPointInLine> breakDatas = new List<BreakPointInLine>();
    }

    public class BreakPointInfo : List<BreakPointInFile>
    {
    }
}
