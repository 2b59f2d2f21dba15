using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Power-on self test: collects logs per flag and compares the application version with the
    /// active configuration version.
    /// </summary>
    public static class POST
    {
        static string version;
        static string userVersion;
        /// <summary>
        /// Keyed by flag; each flag has its own warning and error lists.
        /// </summary>
        static ConcurrentDictionary<String, SelfTestLogs> transformLogs = new ConcurrentDictionary<string, SelfTestLogs>();

        /// <summary>
        /// Static constructor reads Runtime settings, so it runs on first use of POST and needs
        /// Runtime.Instance ready by then; an exception here makes POST unusable for the rest of
        /// the process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static POST()
        {
            POST.version = GetVersion(Path.Combine(Runtime.Instance.Setting.BootDir, "App.cfg"));
            String path = Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, "Config.cfg");
            // When the active Config.cfg is missing it is written first, so the user version read
            // next comes from a file.
            if (!File.Exists(path))
            {
                UpdateUserVersion(path);
            }

            POST.userVersion = GetVersion(path);
        }
        
        /// <summary>
        /// Nullable so the result can be computed once and reused.
        /// </summary>
        private static Boolean? needSynVersion;
        public static Boolean NeedSynVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddSelfTestInfo(string flag, SelfTestLogLevel level, SelfTestLogInfo context)
        {
            transformLogs.GetOrAdd(flag, f => new SelfTestLogs()).Add(level, context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SynVersion()
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetVersion(string path)
        {
            return null;
        }


        /// <summary>
        /// Writes the logs as HTML using HtmlTextWriter from System.Web.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSelfTestLog()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateUserVersion(string path)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteHead(System.Web.UI.HtmlTextWriter htw)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSummary(System.Web.UI.HtmlTextWriter htw)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDetails(System.Web.UI.HtmlTextWriter htw)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDetailTable(System.Web.UI.HtmlTextWriter htw, string key, SelfTestLogs item)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDetailInfo(System.Web.UI.HtmlTextWriter htw, SelfTestLogs item)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSynInfo(System.Web.UI.HtmlTextWriter htw, SelfTestLogLevel level, List<SelfTestLogInfo> logs)
        {
        }
    }
}
