using System;
using System.IO;
using System.Linq;

namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// The log as offered to scripts (the framework's Lua_Log library): writing, the disk
    /// threshold of the log archives, erasing old archives and reading the newest entries.
    /// </summary>
    public class LogHelper
    {
        public static LogHelper Default { get; } = new LogHelper();

        public void Log(string flag, string message, string source = null)
        {
            LogService.Log.Write(flag, message, source);
        }

        public void LogInner(string message, string source = null)
        {
            LogService.Log.Inner(message, source);
        }

        public void LogInformation(string message, string source = null)
        {
            LogService.Log.Information(message, source);
        }

        public void LogWarning(string message, string source = null)
        {
            LogService.Log.Warning(message, source);
        }

        public void LogError(string message, string source = null)
        {
            LogService.Log.Error(message, source);
        }

        /// <summary>
        /// The first position in message of any of signals, or -1.
        /// </summary>
        public int IndexOfAny(string message, string[] signals)
        {
            int index = -1;
            foreach (string signal in signals)
            {
                int at = message.IndexOf(signal, StringComparison.Ordinal);
                if (at >= 0 && (index < 0 || at < index))
                    index = at;
            }
            return index;
        }

        /// <summary>Size in MB of the archives at which the log reports the disk full.</summary>
        public uint GetLogDiskThreshold()
        {
            return DBHelper.DiskThreshold;
        }

        public void SetLogDiskThreshold(uint diskThreshold)
        {
            DBHelper.DiskThreshold = diskThreshold;
        }

        /// <summary>
        /// Deletes the log archives (.datsav, .daterr) last written more than goBackDay days
        /// ago. False if one could not be deleted.
        /// </summary>
        public bool LogErase(uint goBackDay)
        {
            string folder = LogService.Log.Folder;
            if (folder == null || !Directory.Exists(folder))
                return true;
            DateTime limit = DateTime.Now.AddDays(-goBackDay);
            bool result = true;
            foreach (string file in Directory.GetFiles(folder, "Log-*.dat*")
                .Where(f => f.EndsWith(".datsav") || f.EndsWith(".daterr")))
            {
                if (File.GetLastWriteTime(file) >= limit)
                    continue;
                try
                {
                    File.Delete(file);
                }
                catch (Exception e)
                {
                    LogService.Log.Inner(e.Message, file);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// The newest count entries, newest first, one line each: time, flag, text.
        /// </summary>
        public string[] LogQuery(int count)
        {
            return LogService.Log.Query(count).Select(i => string.Format("{0} [{1}] {2}", i.CreateTime, i.Flag, i.Text)).ToArray();
        }
    }
}
