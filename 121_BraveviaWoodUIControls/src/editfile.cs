/*
 * MEF-exported action that opens the file in FilePath for editing when Show is assigned. CanEdit
 * rejects an empty path, a missing file or one over 200 MB, logging a warning for the last two.
 * Files of 500 KB or more go to NcTexter.exe as a separate process, while a modal LockWindow
 * blocks the UI until that process exits; smaller files open in the modal EditFileWindow.
 * Exceptions are rethrown wrapped in a message naming EditFile.
 */
using Bravevia.Phoenix.UI.Controls;
using Bravevia.Phoenix.UI.Interactions;
using System;
using System.ComponentModel.Composition;
using Bravevia.Phoenix.Framework;
using System.IO;
using Bravevia.Phoenix.Localization;
using System.Windows;
using System.Windows.Interop;
using System.Diagnostics;

namespace Bravevia.Wood.UI.Controls
{
    [Export("EditFile")]
    public class EditFile
    {
        /// <summary>
        /// 500 * 1024 = 512000 bytes; a file of exactly this size already counts as large.
        /// </summary>
        protected const Int64 FILE_SIZE_LARGE = 500 * 1024; // 大于此值则使用 NcTexter
        /// <summary>
        /// 200 * 1024 * 1024 = 209715200 bytes; the check uses &gt;, so a file of exactly this size
        /// can still be opened.
        /// </summary>
        protected const Int64 FILE_SIZE_MAX = 200 * 1024 * 1024; // 能够打开的最大文件
        private bool IsLargeFile(string filePath)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            return fileInfo.Length >= FILE_SIZE_LARGE;
        }

        /// <summary>
        /// Setter-only trigger: the assigned value is ignored, and any assignment starts the edit.
        /// </summary>
        public bool Show
        {
            set
            {
                try
                {
                    if (!CanEdit)
                        return;
                    if (IsLargeFile(FilePath))
                    {
                        LockWindow lockWindow = new LockWindow();
                        Process process = new Process();
                        ProcessStartInfo p = new ProcessStartInfo();
                        string sArg = Localizer.Lang;
                        string startupPath = Runtime.Instance.Setting.BootDir;
                        Window window = Application.Current.MainWindow;
                        IntPtr iMain = new WindowInteropHelper(window).Handle;
                        // Passes the UI language, boot directory, file path and main window handle
                        // to the external editor; the handle is narrowed with ToInt32.
                        p.Arguments = string.Format("/l:\"{0}\" /b:\"{1}\" /f:\"{2}\" /o:\"{3}\" ", sArg, startupPath, FilePath, iMain.ToInt32());
                        p.FileName = "NcTexter.exe";
                        process.StartInfo = p;
                        // Required for Exited to be raised; the handler runs on a non-UI thread,
                        // hence the dispatcher call to close the lock window.
                        process.EnableRaisingEvents = true;
                        process.Exited += (sender, e) =>
                        {
                            Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                lockWindow.Close();
                            }));

                        };
                        process.Start();
                        // ShowDialog blocks here until the Exited handler closes the lock window.
                        lockWindow.ShowDialog();
                        // Returning stops the built-in editor from also opening for a large file.
                        return;
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("在{0}中显示窗体失败: {1}", "EditFile", e.ToString()));
                }
                // Reached only for files under 512000 bytes.
                try
                {
                    EditFileWindow settingWindow = new EditFileWindow(FilePath);
                    settingWindow.ShowDialog();
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("在{0}中显示窗体失败: {1}", "EditFile", e.ToString()));
                }


            }
    
        }

        public EditFile()
            : this("EditFile") { }
        public EditFile(string name)
            : base() { }

        public string FilePath
        {
            get;
            set;
        }

        public bool CanEdit
        {
            get
            {
                try
                {
                    // An empty path is rejected without a warning, unlike a missing or oversized
                    // file.
                    if (string.IsNullOrWhiteSpace(FilePath))
                        return false;

                    if (!File.Exists(FilePath))
                    {
                        Bravevia.Phoenix.LogService.Log.Warning(Localizer.LS("UI.Controls.NoFile", "文件不存在！无法编辑！"));
                        return false;
                    }

                    FileInfo fileInfo = new FileInfo(FilePath);
                    if (fileInfo.Length > FILE_SIZE_MAX)
                    {
                        Bravevia.Phoenix.LogService.Log.Warning(Localizer.LS("UI.Controls.FileTooBig200MB", "文件应该小于等于200MB！"));
                        return false;
                    }

                    return true;
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("在{0}中显示窗体失败: {1}", "EditFile", e.ToString()));
                }
            }
        }

    }
}
