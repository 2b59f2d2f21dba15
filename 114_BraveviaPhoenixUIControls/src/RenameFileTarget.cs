/*
 * Renames a file or folder within its own parent folder once Path and NewName are set and Start is
 * set to true. It rejects an empty path, a root path and an empty or illegal new name, then moves
 * a folder with Directory.Move or a file with File.Move. Every outcome is logged; nothing is
 * returned to the caller.
 */
using Bravevia.Phoenix.LogService;
using System;
using System.IO;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    public class RenameFileTarget
    {
        public string Path { get; set; }
        public string NewName { get; set; }
        public bool Start
        {
            set 
            {
                if (!value) { return; }
                this.Rename(); 
            }
        }
        private void Rename()
        {
            try
            {
                if (string.IsNullOrEmpty(this.Path))
                {
                    Log.Warning(Localizer.LS("UI.Controls.CurFilePathIsNull", "当前文件路径为空，请检查！"));
                    return;
                }
                // GetParent returns null for a root path such as "C:\", which has no parent to
                // rename within. This runs before the name check, so a root path is reported even
                // when NewName is empty.
                if (Directory.GetParent(this.Path) == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.PathIsRoot","重命名失败！{0} 路径为根目录，无法进行重命名。"), this.Path));
                    return;
                }
                if (!this.CheckFileName())
                {
                    return;
                }
                if (Directory.Exists(this.Path))
                {
                    // The new name is joined with the parent folder. For example, Path
                    // "D:\nc\a.nc" and NewName "b.nc" give "D:\nc\b.nc". No extension is added,
                    // unlike CreateFileTarget.
                    string dirname = System.IO.Path.Combine(Directory.GetParent(this.Path).FullName, this.NewName);
                    Directory.Move(this.Path, dirname);
                    return;
                }
                if (!File.Exists(this.Path))
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.RenameFileNotExist","重命名失败！{0}文件不存在。"), this.Path));
                    return;
                }
                string fileName = System.IO.Path.Combine(Directory.GetParent(this.Path).FullName, this.NewName);
                File.Move(this.Path, fileName);
            }
            catch (ArgumentException) 
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.PathInvalid","{0} 路径中包含非法字符，请检查！"), this.Path));
            }
            catch (DirectoryNotFoundException)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.PathNotExist","{0} 路径不存在，请检查！"), this.Path));
            }
            catch (IOException)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.R_FileExists","重命名失败！{0} 文件已经存在。"), System.IO.Path.Combine(Directory.GetParent(this.Path).FullName, this.NewName)));
                return;
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.RenameFailed","{0} 重命名失败！{1}"), this.Path , ex.Message));
            }
        }
        /// <summary>
        /// Only an empty name is logged here; an illegal name returns false without a message of
        /// its own.
        /// </summary>
        private bool CheckFileName()
        {
            if (string.IsNullOrEmpty(this.NewName))
            {
                Log.Warning(Localizer.LS("UI.Controls.RenameFileNewNameIsNull","重命名名字（NewName）为空，请检查！"));
                return false;
            }
            NcExplorerCheck check = new NcExplorerCheck();
            check.FileName = this.NewName;
            check.CheckFileName = true;
            if (!check.CheckFileNameResult)
            {
                return false;
            }
            return true;
        }

    }
}
