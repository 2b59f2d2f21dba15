/*
 * Stores self-test entries, each a path and a message, in separate warning and error lists.
 * POST.AddSelfTestInfo fills them, and POST reads them when it writes the report.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Runtime.Versioning;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// A value type: each add stores a copy, so changing a local SelfTestLogInfo afterwards does
    /// not alter the stored entry.
    /// </summary>
    public struct SelfTestLogInfo
    {
        string path;
        string context;
        public string Path
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return path; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { path = value; }
        }
        public string Context
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return context; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { context = value; }
        }
    }

    public class SelfTestLogs
    {
        public List<SelfTestLogInfo> Warnings;
        public List<SelfTestLogInfo> Errors;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SelfTestLogs()
        {
            Warnings = new List<SelfTestLogInfo>();
            Errors = new List<SelfTestLogInfo>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(SelfTestLogLevel level, SelfTestLogInfo context)
        {
            // Any level other than Error or Warn is ignored without error.
            if (level == SelfTestLogLevel.Error)
                AddContext(Errors, context);
            else if (level == SelfTestLogLevel.Warn)
                AddContext(Warnings, context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddContext(List<SelfTestLogInfo> list, SelfTestLogInfo context)
        {
            // The list itself is the lock, shared with POST.WriteSynInfo, so adds from several
            // threads neither race each other nor race the report's enumeration.
            lock (list)
                list.Add(context);
        }

        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The sum of both lists, read without the lock; for example, 2 warnings and 1
                // error give 3.
                return Warnings.Count + Errors.Count;
            }

        }
    }
}
