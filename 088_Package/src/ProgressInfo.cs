/*
 * Singleton that holds the packing run's progress message, skipped files and error list, together
 * with a static log file in a temp subfolder. Setting Message logs the text and raises change
 * notification; WriteError also records the error in ErrorInfo. Reset clears the state and
 * recreates the log; WriteLog does nothing while no stream is open, so entries are dropped before
 * Reset or after CloseLogStream.
 */
using System;
using System.IO;
using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.Threading;

namespace Package
{
    public class ProgressInfo:ObservableObject
    {
        private static string tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Bravevia");
        private static FileStream logstream = null;

        internal static readonly string LogPath = System.IO.Path.Combine(tempPath, "Dia_Pack.log");

        private static ProgressInfo instance = null;
        private static object locker = new object();
        private string message = string.Empty;

        public List<string> UnpackagedFiles { get; set; } = new List<string>();

        public List<string> ErrorInfo { get; set; } = new List<string>();

        private ProgressInfo(){}

        /// <summary>
        /// Double-checked locking: the lock is taken only while no instance exists, and
        /// Volatile.Write publishes the fully constructed object to other threads.
        /// </summary>
        public static ProgressInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            ProgressInfo tempInstance = new ProgressInfo();
                            Volatile.Write(ref instance, tempInstance);
                        }
                    }
                }

                return instance;
            }
        }

        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                message = value;
                WriteLog(value);
                base.RaisePropertyChanged(() => this.Message);
            }
        }

        internal void WriteError(string info,Exception e)
        {
            this.Message = info;
            // With a null exception this records just the info text, as e?.Message yields null;
            // the detailed text is logged only when e is non-null.
            this.ErrorInfo.Add(info + e?.Message);
            if (e != null)
            {
                WriteLog(info + MessageHelper.GetExceptionMessage(e));
            }
        }

        internal void Reset()
        {
            // The field is set directly, so no change event is raised and nothing is logged while
            // the log is being replaced.
            this.message = "";
            this.UnpackagedFiles.Clear();
            this.ErrorInfo.Clear();
            CreateFile();
        }

        static void CreateFile()
        {
            try
            {
                // An existing old log has its attributes reset to Normal and this process's stream
                // closed first, so the delete is not blocked by a read-only flag or an open
                // handle.
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                else if (File.Exists(LogPath))
                {
                    File.SetAttributes(LogPath, FileAttributes.Normal);
                    CloseLogStream();
                    File.Delete(LogPath);
                }
                // FileShare.Read lets other processes read the log while it stays open for
                // writing.
                logstream = new FileStream(LogPath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            }
            catch (Exception ex)
            {
                // If creation fails, the stream is released and a warning shown; later WriteLog
                // calls then do nothing.
                CloseLogStream();
                System.Windows.MessageBox.Show(ResourceService.GetString("NcConfig.Package.FailedToCreatePackupLogFile")
                    + ex.Message,ResourceService.GetString("NcConfig.Warning"));
            }
        }

        internal static void WriteLog(string text)
        {
            if (logstream != null)
            {
                string printstring = text + Environment.NewLine;
                // Text is written as UTF-8 with a trailing newline; flushing happens only in
                // CloseLogStream.
                logstream.Write(System.Text.Encoding.UTF8.GetBytes(printstring), 0, System.Text.Encoding.UTF8.GetByteCount(printstring));
            }
        }

        /// <summary>
        /// Safe to call repeatedly: after the first call the stream is null and later calls do
        /// nothing.
        /// </summary>
        internal static void CloseLogStream()
        {
            if (logstream != null)
            {
                logstream.Flush();
                logstream.Close();
                logstream = null;
            }
        }
    }
}
