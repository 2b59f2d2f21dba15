using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// The product's log. Entries are raised to LogItemCallBack subscribers at once, queued, and
    /// saved to the SQLite file Log/Log.dat under the program folder once a second (and before
    /// each query), from where Query reads them back newest first.
    /// </summary>
    public static class Log
    {
        public delegate void LogItemDelegate(LogItem item);

        public static event LogItemDelegate LogItemCallBack;

        const string LOG_FOLDER = "Log";
        const string LOG_FILE = "Log.dat";
        const string EVENT_SOURCE = "Bravevia.Phoenix.LogService";
        const int SAVE_PERIOD = 1000;

        static readonly LogQueue buffer = new LogQueue();
        static readonly Dictionary<string, LogFlag> flags = new Dictionary<string, LogFlag>();
        static readonly bool initialized;
        static readonly Timer saveTimer;
        /// <summary>Keeps the timer's saves and the queries off the shared connection at once.</summary>
        static readonly object store = new object();

        static Log()
        {
            DBHelper.AttachBuffer(buffer);
            initialized = DBHelper.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LOG_FOLDER, LOG_FILE));
            if (!initialized)
                return;
            saveTimer = new Timer(_ => { lock (store) DBHelper.Save(); }, null, SAVE_PERIOD, SAVE_PERIOD);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => DBHelper.Close();
            // A domain that is unloaded gets no ProcessExit: what is queued is saved, and no save is left running
            // when the domain's threads are aborted (a cut-off save would raise the log's error dialog there).
            AppDomain.CurrentDomain.DomainUnload += (s, e) =>
            {
                lock (store)
                {
                    saveTimer.Dispose();
                    DBHelper.Close();
                    DBHelper.SetSaveForbid(true);
                }
            };
        }

        public static LogItem Information(string text, string source = null)
        {
            return Write("Information", text, source);
        }

        public static LogItem Warning(string text, string source = null)
        {
            return Write("Warning", text, source);
        }

        public static LogItem Error(string text, string source = null)
        {
            return Write("Error", text, source);
        }

        public static LogItem Inner(string text, string source = null)
        {
            return Write("Inner", text, source);
        }

        /// <summary>
        /// A plain entry under any flag; the flag "Inner" gives an Inner entry.
        /// </summary>
        public static LogItem Write(string flag, string text, string source = null)
        {
            return Add(flag, flag == "Inner" ? LogType.Inner : LogType.INFO, null, text, source);
        }

        /// <summary>
        /// Enters the state stateId (a Status entry) until StateOut with the same id.
        /// </summary>
        public static LogItem StateIn(string flag, string stateId, string text, string source = null)
        {
            return Add(flag, LogType.Status, stateId, text, source);
        }

        /// <summary>
        /// Leaves the state stateId (a Reset entry).
        /// </summary>
        public static LogItem StateOut(string flag, string stateId, string text = null, string source = null)
        {
            return Add(flag, LogType.Reset, stateId, text, source);
        }

        public static void AddFlag(LogFlag flag)
        {
            lock (flags)
                flags[flag.Flag] = flag;
        }

        /// <summary>
        /// The newest count entries, newest first.
        /// </summary>
        public static List<LogItem> Query(int count)
        {
            if (!initialized)
                return new List<LogItem>();
            lock (store)
            {
                DBHelper.Save();
                return DBHelper.Query("select * from Log order by ID desc limit @count", new SQLiteParameter("@count", count));
            }
        }

        /// <summary>
        /// Entries selected by the caller's SQL over the Log table.
        /// </summary>
        public static List<LogItem> Query(string queryCMD)
        {
            if (!initialized)
                return new List<LogItem>();
            lock (store)
            {
                DBHelper.Save();
                return DBHelper.Query(queryCMD);
            }
        }

        /// <summary>
        /// Marks every entry written so far as history for later queries.
        /// </summary>
        public static void SetHistoryID()
        {
            if (!initialized)
                return;
            lock (store)
            {
                DBHelper.Save();
                DBHelper.SetMaxId();
            }
        }

        /// <summary>The folder of the log file and its archives.</summary>
        internal static string Folder
        {
            get { return DBHelper.dbFolderName; }
        }

        internal static string ToSqliteDateTimeString(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Reports a failure of the log store itself to the system event log (type is an
        /// EventLogEntryType name), or to the trace where there is none.
        /// </summary>
        internal static void WriteEventLog(string type, string message, string source)
        {
            EventLogEntryType entryType;
            if (!Enum.TryParse(type, out entryType))
                entryType = EventLogEntryType.Information;
            try
            {
                EventLog.WriteEntry(EVENT_SOURCE, message + Environment.NewLine + source, entryType);
            }
            catch (Exception)
            {
                Trace.WriteLine(string.Format("[{0}] {1} {2}", type, message, source));
            }
        }

        internal static LogItem Add(string flag, LogType type, string stateId, string text, string source)
        {
            LogFlag logFlag;
            lock (flags)
                flags.TryGetValue(flag ?? string.Empty, out logFlag);
            if (source == null && logFlag != null && logFlag.TraceStack)
                source = Environment.StackTrace;

            DateTime now = DateTime.Now;
            LogItem item = new LogItem
            {
                Flag = flag ?? string.Empty,
                Type = type,
                StateId = stateId ?? string.Empty,
                Source = source ?? string.Empty,
                Text = text ?? string.Empty,
                CreateTime = ToSqliteDateTimeString(now),
                CreateTicks = now.Ticks,
            };
            if (initialized)
                buffer.Enqueue(item);
            LogItemCallBack?.Invoke(item);
            return item;
        }
    }
}
