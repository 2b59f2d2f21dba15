/*
 * Gates and opens a modal editor for one file: setting Show asks CanEdit whether FilePath names an
 * existing .nc, .g or .txt file of at most 500 KB, and only then opens EditFileWindow for it.
 * Every rejection and every caught exception is logged as a warning instead of being thrown, so
 * callers never see an error from either member.
 */
using System;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using System.IO;
namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 编辑文件类
    /// </summary>
    public class EditFile
    {
        /// <summary>
        /// 显示
        /// </summary>
        public bool Show
        {
            // Any assigned value, true or false, triggers the check; ShowDialog blocks the caller
            // until the editor window is closed.
            set
            {
                try
                {
                    if (CanEdit)
                    {
                        EditFileWindow window = new EditFileWindow(FilePath);
                        window.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    Log.Warning("EditFile:" + ex.Message);
                }
            }
        }

        public string FilePath
        {
            get; set;
        }

        public bool CanEdit
        { 
            get
            {
                try
                {
                    // File.Exists returns false for a null or empty FilePath, so an unset path is
                    // refused here with the missing-file warning.
                    if (!System.IO.File.Exists(FilePath))
                    {
                        Log.Warning(Localizer.LS("UI.Controls.NoFile", "文件不存在！无法编辑！"));
                        return false;
                    }
                    // Lower-casing makes the extension test case-insensitive, so "PART.NC" is
                    // accepted just like "part.nc".
                    string extension = Path.GetExtension(FilePath).ToLower();
                    if (!extension.Equals(".nc") && !extension.Equals(".g") && !extension.Equals(".txt"))
                    {
                        Log.Warning(Localizer.LS("UI.Controls.WrongFile", "当前仅支持编辑.g、.nc、.txt格式的文件"));
                        return false;
                    }
                    FileInfo finfo = new FileInfo(FilePath);
                    // The limit is 1024 * 500 = 512000 bytes; a file of exactly that length is
                    // accepted, while one byte more is refused.
                    if (finfo.Length > 1024 * 500)
                    {
                        Log.Warning(Localizer.LS("UI.Controls.FileTooBig", "文件应该小于500KB！"));
                        return false;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Warning("EditFile:" + ex.Message);
                    return false;
                }
            }
        }
    }
}
