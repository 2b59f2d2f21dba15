/*
 * Appends timestamped lines to a log file in a fixed subfolder of the temp directory, through one
 * static FileStream opened lazily by the first Write. Opening the stream renames any existing log
 * with its last-write time as a suffix and deletes the oldest copies beyond LogLeaveCount.
 * CloseLogStream flushes and releases the stream; the next Write opens it, and rotates, again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Packup.Library
{
    public class Log
    {
        public static string BuildDirectory { get; set; } = string.Empty;

        public static string LogFileName { get; set; } = "PackUp.log";

        /// <summary>
        /// Clamped to 0 through 100 by the setter; setting 250 stores 100 and setting -3 stores 0.
        /// </summary>
        private static int logLeaveCount = 10;
        public static int LogLeaveCount
        {
            get
            {
                return logLeaveCount;
            }
            set
            {
                logLeaveCount = value;
                if (logLeaveCount < 0)
                    logLeaveCount = 0;
                if (logLeaveCount > 100)
                    logLeaveCount = 100;
            }
        }

        private static readonly string tempPath = Path.Combine(Path.GetTempPath(), "Bravevia");
        private static string logPath
        {
            get
            {
                return Path.Combine(tempPath, LogFileName);
            }
        }

        /// <summary>
        /// Null before the first successful open and after CloseLogStream or a failed open; Write
        /// uses that to decide whether to open.
        /// </summary>
        private static FileStream logstream = null;

        private static void CreateLogStream()
        {
            try
            {

                // A folder created just now holds no old log, so rotation is tried only when the
                // folder already existed.
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                else if (File.Exists(logPath))
                {
                    string newname = logPath + "." + File.GetLastWriteTime(logPath).ToString("yyyyMMdd_HHmmssfff");
                    PathLib.RenameFile(logPath, newname);
                    try
                    {
                        // The pattern matches the base name and every suffixed copy. Example: with
                        // LogLeaveCount 10 and 12 matches, the 2 with the oldest LastWriteTime are
                        // deleted.
                        List<string> lstFile = Directory.GetFiles(tempPath, LogFileName + "*", SearchOption.TopDirectoryOnly)?.ToList();
                        if (lstFile.Count > LogLeaveCount)
                        {
                            List<FileInfo> fileInfoOrdered = lstFile.ConvertAll(s => new FileInfo(s)).OrderBy(f => f.LastWriteTime).ToList();
                            var delFileCount = lstFile.Count - LogLeaveCount;
                            for (int i = 0; i < delFileCount; i++)
                            {
                                try
                                {
                                    var tmpFile = fileInfoOrdered[i];
                                    // Attributes are reset first so read-only copies can be
                                    // deleted; a failure on one file skips only that file.
                                    File.SetAttributes(tmpFile.FullName, FileAttributes.Normal);
                                    File.Delete(tmpFile.FullName);
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                // Any failure in this method leaves logstream null, so the next Write tries to
                // open it again.
                logstream = File.Create(logPath);
            }
            catch
            {
                CloseLogStream();
            }
        }

        public static void CloseLogStream()
        {
            if (logstream != null)
            {
                logstream.Flush();
                logstream.Close();
                logstream = null;
            }
        }


        public static void Write(string text)
        {
            if (logstream == null)
            {
                CreateLogStream();//当前创建失败，进行下一次尝试
            }
            if (logstream != null)
            {
                string showText = DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss.fff", CultureInfo.CurrentCulture) + " " + text + "\r\n";
                // Bytes use Encoding.Default and stay in the FileStream buffer until it fills or
                // CloseLogStream flushes it.
                logstream.Write(System.Text.Encoding.Default.GetBytes(showText), 0, System.Text.Encoding.Default.GetByteCount(showText));
            }
        }

        /// <summary>
        /// Appends the message, source and stack trace, plus one level of inner exception, to the
        /// caller's builder, then logs the builder's whole content, including anything it already
        /// held.
        /// </summary>
        public static void WriteExceptionString(Exception ex, StringBuilder sb)
        {
            sb.AppendLine("Exception:" + ex.Message);
            sb.AppendLine("ExceptionSource:<" + ex.Source + ">");
            sb.AppendLine(ex.StackTrace);
            if (ex.InnerException != null)
            {
                Exception innerEx = ex.InnerException;
                sb.AppendLine("--------------------InnerException--------------------");
                sb.AppendLine(innerEx.Message);
                sb.AppendLine("ExceptionSource:<" + innerEx.Source + ">");
                sb.AppendLine(innerEx.StackTrace);
            }
            Log.Write(sb.ToString());
        }
    }
}
