/*
 * Pastes the first file on the clipboard's file-drop list into a directory, and assigning
 * Directory runs the whole operation. Bad input is logged as a warning and the paste is abandoned
 * without throwing. Otherwise a target name that does not collide is worked out, and
 * ShellFileOperation.Copy runs on a BackgroundWorker. The isPasting flag rejects a new paste until
 * the previous worker's completion handler resets it, and the result is logged either way.
 */
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using System;
using System.IO;
using System.Windows;
using System.ComponentModel;

namespace Bravevia.Phoenix.UI.Controls
{
    public class PasteFileTarget
    {
        public string Directory
        {
            set
            { PasteFile(value); }
        }

        /// <summary>
        /// True means idle. It turns false when a copy is started and back to true when that copy
        /// completes.
        /// </summary>
        private bool isPasting = true;

        /// <summary>
        /// 文件粘贴功能
        /// </summary>
        private void PasteFile(string pasteDirectory)
        {
            string pastePath = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(pasteDirectory))
                {
                    Log.Warning(Localizer.LS("UI.Controls.PasteDirectoryIsNull", "粘贴目录路径为空，请检查！"));
                    return;
                }
                if (!System.IO.Directory.Exists(pasteDirectory))
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.PasteDirectoryNotExis", "{0} 粘贴目录不存在，请检查！"), pasteDirectory));
                    return;
                }
                if (Clipboard.GetFileDropList().Count == 0)
                {
                    Log.Warning(Localizer.LS("UI.Controls.ClipboardIsNull", "剪贴板中可粘贴文件列表为空，请检查！"));
                    return;
                }
                // Only the first entry of the file-drop list is pasted; any further entries are
                // ignored.
                string pasteFile = Clipboard.GetFileDropList()[0];
                if (string.IsNullOrEmpty(pasteFile))
                {
                    Log.Warning(Localizer.LS("UI.Controls.PasteContentNull", "粘贴内容为空，请检查！"));
                    return;
                }
                // File.Exists is false for directories, so a folder on the clipboard stops here.
                if (!File.Exists(pasteFile))
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.PasteFileNotExist", "{0} 粘贴文件不存在，请检查！"), pasteFile));
                    return;
                }
               
                #region 计算粘贴路径
                pastePath = Path.Combine(pasteDirectory, Path.GetFileName(pasteFile));
                // Collision naming example: if a.txt already exists, the target becomes a-副本.txt.
                // If that exists too, the loop tries a-副本 (0).txt, then a-副本 (1).txt, and so on,
                // and takes the first free name.
                if (File.Exists(pastePath))
                {
                    int copyCount = 0;
                    string extention = Path.GetExtension(pastePath);
                    string fileName = Path.GetFileNameWithoutExtension(pastePath)+ "-副本";
                    if (File.Exists(Path.Combine(pasteDirectory, fileName + extention)))
                    {
                        while (File.Exists(Path.Combine(pasteDirectory, fileName + " (" + copyCount + ")" + extention)))
                        { copyCount += 1; }

                        pastePath = Path.Combine(pasteDirectory, fileName + " (" + copyCount.ToString() + ")" + extention);
                    }
                    else
                    {
                        pastePath = Path.Combine(pasteDirectory, fileName + extention);
                    }
                }
                #endregion
                // The busy check runs after the target path has been resolved. A paste that
                // arrives during a copy is logged and dropped, not queued.
                if (!isPasting)
                {
                    Log.Warning(Localizer.LS("UI.Controls.PasteFileProcessing", "粘贴失败！正在粘贴文件，请粘贴完成后再进行。"));
                    return;
                }
                isPasting = false;

                using (BackgroundWorker worker = new BackgroundWorker())
                {
                    worker.DoWork += (o, e) =>
                    {
                        // The lambda captures pasteFile and pastePath from the enclosing method,
                        // so the copy uses the path resolved above.
                        ShellFileOperation.Copy(pasteFile, pastePath);
                    };
                    worker.RunWorkerAsync(pasteFile);
                    worker.RunWorkerCompleted += (o, e) =>
                    {
                        // The busy flag is reset on success and on failure alike, so a failed copy
                        // does not block later pastes.
                        isPasting = true;
                        // Errors thrown inside the copy arrive here through e.Error, not in the
                        // catch block below.
                        if (e.Error != null)
                        { Log.Warning(string.Format(Localizer.LS("UI.Controls.PasteFailed", "{0} 粘贴失败！{1}"), pastePath, e.Error.Message)); }
                        else
                        { Log.Information(string.Format(Localizer.LS("UI.Controls.PasteSuccessed", "{0} 粘贴完成。"), pastePath)); }
                    };
                }
            }
            catch (Exception ex)
            {                     
                // Catches failures in the synchronous part: clipboard access, path building and
                // starting the worker. pastePath is still empty if the failure came before the
                // path was computed.
                Log.Warning(string.Format(Localizer.LS("UI.Controls.PasteFailed", "{0} 粘贴失败！{1}"), pastePath, ex.Message));
            }
        }       
    }
}
