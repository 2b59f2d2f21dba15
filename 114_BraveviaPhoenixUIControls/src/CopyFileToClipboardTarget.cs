/*
 * Puts one existing file on the clipboard as a file-drop list, so it can be pasted as a file
 * rather than as text, whenever a path is assigned to the write-only Path property. Empty or
 * whitespace paths, folders and missing files are rejected with a logged warning and the clipboard
 * is left untouched.
 */
using Bravevia.Phoenix.LogService;
using System;
using System.Collections.Specialized;
using System.Windows;
using System.IO;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    public class CopyFileToClipboardTarget
    {
        /// <summary>
        /// Assigning the property is the whole operation; there is no getter, so the last path
        /// cannot be read back.
        /// </summary>
        public string Path { set { this.CopyFile(value); } }
        private void CopyFile(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                Log.Warning(Localizer.LS("UI.Controls.R_PathIsNull","复制的文件路径为空，请检查！"));
                return;
            }
            // The folder test must come before File.Exists, because a folder path is not a file
            // and would otherwise be reported as missing.
            if (Directory.Exists(filePath))
            {
                Log.Warning(Localizer.LS("UI.Controls.CopyFileToClipboardIsFolder","复制失败！不能复制文件夹。"));
                return;
            }
            if (!File.Exists(filePath))
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.CopyFileNotExist"," 复制失败！{0}文件不存在。") , filePath));
                return;
            }

            try
            {
                StringCollection strs = new StringCollection();
                strs.Add(filePath);
                // Clearing first means a failed SetFileDropList leaves an empty clipboard rather
                // than the previous content; any exception is only logged.
                Clipboard.Clear();
                Clipboard.SetFileDropList(strs);
                Log.Information(string.Format(Localizer.LS("UI.Controls.CopyFileToClipboardSuccess","{0} 复制成功。"), filePath));
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.CopyFileToClipboardFild","{0} 复制失败！{1}"), filePath, ex.Message)); 
            }
        }
    }

}
