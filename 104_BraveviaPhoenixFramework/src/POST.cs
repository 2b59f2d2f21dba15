/*
 * Collects self-test warnings and errors from any part of the program, grouped by a flag string,
 * and writes them as an HTML report once the host has loaded. The static constructor reads the
 * application version from App.cfg in the boot directory and the configuration version from
 * Config.cfg in the active configuration. It first creates Config.cfg with the application version
 * when the file is missing, then subscribes to core messages. The report shows both versions,
 * totals per level and one table per flag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Xml.Linq;
using GalaSoft.MvvmLight.Messaging;

namespace Bravevia.Phoenix.Framework
{
    public static class POST
    {
        static string version;
        static string userVersion;
        /// <summary>
        /// Keyed by flag. GetOrAdd in AddSelfTestInfo lets several threads add entries for the same
        /// flag into one shared SelfTestLogs.
        /// </summary>
        static ConcurrentDictionary<String, SelfTestLogs> transformLogs = new ConcurrentDictionary<string, SelfTestLogs>();

        /// <summary>
        /// The HTML report, under the active configuration's _Diagnostics folder.
        /// </summary>
        static string ReportPath => Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, "_Diagnostics", "POST.html");

        [MethodImpl(MethodImplOptions.NoInlining)]
        static POST()
        {
            // A malformed App.cfg makes XElement.Load throw here, which surfaces as a
            // TypeInitializationException on the first use of POST.
            POST.version = GetVersion(Path.Combine(Runtime.Instance.Setting.BootDir, "App.cfg"));
            String path = Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, "Config.cfg");
            if (!File.Exists(path))
            {
                // The new file carries the application version, so the two versions read next
                // match and NeedSynVersion is false on a first run.
                UpdateUserVersion(path);
            }

            POST.userVersion = GetVersion(path);
            // The report is written once the host has loaded: every part has added its entries by then.
            Messenger.Default.Register<CoreMessage>(typeof(POST), OnCoreMessage);
        }

        private static void OnCoreMessage(CoreMessage msg)
        {
            if (msg == CoreMessage.HOST_LOAD_COMPLETE)
                WriteSelfTestLog();
        }
        
        /// <summary>
        /// Computed on first read and then cached. Version and userVersion are assigned only in the
        /// static constructor, so the cached result stays in step with them. Null on both sides
        /// counts as equal.
        /// </summary>
        private static Boolean? needSynVersion;
        public static Boolean NeedSynVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (needSynVersion == null)
                    needSynVersion = version != userVersion;
                return needSynVersion.Value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddSelfTestInfo(string flag, SelfTestLogLevel level, SelfTestLogInfo context)
        {
            // Entries at levels other than Error and Warn are dropped by SelfTestLogs.Add, yet the
            // flag still gets an empty table in the report.
            transformLogs.GetOrAdd(flag, f => new SelfTestLogs()).Add(level, context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SynVersion()
        {
        }


        /// <summary>
        /// A missing file or a missing Version element gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetVersion(string path)
        {
            // The <Version> element of App.cfg or Config.cfg.
            return File.Exists(path) ? XElement.Load(path).Element("Version")?.Value : null;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSelfTestLog()
        {
            try
            {
                // The report is overwritten on each run because append is false. The _Diagnostics
                // folder is created first so the writer does not fail on a fresh configuration.
                // Any failure is logged and swallowed, so host loading goes on.
                Directory.CreateDirectory(Path.GetDirectoryName(ReportPath));
                using (var writer = new StreamWriter(ReportPath, false, Encoding.UTF8))
                using (var htw = new HtmlTextWriter(writer))
                {
                    htw.RenderBeginTag(HtmlTextWriterTag.Html);
                    WriteHead(htw);
                    htw.RenderBeginTag(HtmlTextWriterTag.Body);
                    WriteSummary(htw);
                    WriteDetails(htw);
                    htw.RenderEndTag();
                    htw.RenderEndTag();
                }
            }
            catch (Exception ex)
            {
                LogService.Log.Error("POST report: " + ex.Message, "POST");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateUserVersion(string path)
        {
            // The configuration takes the application's version; its other elements stay.
            var doc = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("Config"));
            // Under XElement.SetElementValue, a null version removes the Version element rather
            // than writing an empty one.
            doc.Root.SetElementValue("Version", version);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            doc.Save(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteHead(System.Web.UI.HtmlTextWriter htw)
        {
            htw.RenderBeginTag(HtmlTextWriterTag.Head);
            // HtmlTextWriter attaches added attributes to the next RenderBeginTag, so the charset
            // must be added before the meta tag begins.
            htw.AddAttribute("charset", "utf-8");
            htw.RenderBeginTag(HtmlTextWriterTag.Meta);
            htw.RenderEndTag();
            htw.RenderBeginTag(HtmlTextWriterTag.Title);
            htw.WriteEncodedText("POST");
            htw.RenderEndTag();
            htw.RenderEndTag();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSummary(System.Web.UI.HtmlTextWriter htw)
        {
            htw.RenderBeginTag(HtmlTextWriterTag.H1);
            htw.WriteEncodedText(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            htw.RenderEndTag();
            htw.RenderBeginTag(HtmlTextWriterTag.P);
            htw.WriteEncodedText(string.Format("Version {0}, configuration {1}{2}", version, userVersion, NeedSynVersion ? " (differs)" : string.Empty));
            htw.RenderEndTag();
            htw.RenderBeginTag(HtmlTextWriterTag.P);
            // Counts are summed over every flag; for example, two flags holding 1 and 3 errors
            // give "4 errors".
            htw.WriteEncodedText(string.Format("{0} errors, {1} warnings", transformLogs.Values.Sum(l => l.Errors.Count), transformLogs.Values.Sum(l => l.Warnings.Count)));
            htw.RenderEndTag();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDetails(System.Web.UI.HtmlTextWriter htw)
        {
            // Tables appear in key order, so the layout does not depend on the order in which
            // flags were first added.
            foreach (var pair in transformLogs.OrderBy(p => p.Key))
                WriteDetailTable(htw, pair.Key, pair.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDetailTable(System.Web.UI.HtmlTextWriter htw, string key, SelfTestLogs item)
        {
            htw.RenderBeginTag(HtmlTextWriterTag.H2);
            htw.WriteEncodedText(key);
            htw.RenderEndTag();
            htw.AddAttribute(HtmlTextWriterAttribute.Border, "1");
            htw.RenderBeginTag(HtmlTextWriterTag.Table);
            WriteDetailInfo(htw, item);
            htw.RenderEndTag();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDetailInfo(System.Web.UI.HtmlTextWriter htw, SelfTestLogs item)
        {
            // Within each table, errors are listed before warnings.
            WriteSynInfo(htw, SelfTestLogLevel.Error, item.Errors);
            WriteSynInfo(htw, SelfTestLogLevel.Warn, item.Warnings);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteSynInfo(System.Web.UI.HtmlTextWriter htw, SelfTestLogLevel level, List<SelfTestLogInfo> logs)
        {
            // One row per entry: level, file or path, message.
            lock (logs)
            {
                // Runs under a lock on the list itself, the same object SelfTestLogs.AddContext
                // locks, so no entry is added while the rows are enumerated.
                foreach (var log in logs)
                {
                    htw.RenderBeginTag(HtmlTextWriterTag.Tr);
                    foreach (var cell in new[] { level.ToString(), log.Path, log.Context })
                    {
                        htw.RenderBeginTag(HtmlTextWriterTag.Td);
                        // A null path or message gives an empty cell. WriteEncodedText
                        // HTML-encodes the text, so markup inside a message is shown literally.
                        htw.WriteEncodedText(cell ?? string.Empty);
                        htw.RenderEndTag();
                    }
                    htw.RenderEndTag();
                }
            }
        }
    }
}
