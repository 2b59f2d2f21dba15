/*
 * Data filled from a client's stop message: the session id, the call stack whose first entry gives
 * the file and line shown, and the reported elapsed time.
 */
using System;
using System.Collections.Generic;

namespace ZuaEditor
{
    public class StackInfo
    {
        public int currentline;
        public int linedefined;
        public string src = string.Empty;
        public string scoreName = string.Empty;
        public string what = string.Empty;
        public string nameWhat = string.Empty;
    }

    public class HitBreakPointInfo
    {
        public Guid sId;
        public List<StackInfo> stacks;

        public double ElaspedTime;
    }
}
