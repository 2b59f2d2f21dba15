/*
 * Creates empty files in a chosen folder through property setters, keeping the outcome in Result
 * for the caller to read. Setting Directory proposes a free default Name, the caller may overwrite
 * Name, then setting Start to true validates the name, adds ".nc" when it has no extension, and
 * creates the file only if it does not already exist. When Result is FileExist, the caller can set
 * Cover to true to truncate the file at FullPath instead. The directory is cleared after Success
 * or Fail, and after every Cover, but kept after FileExist, NameIllegal and NameNull so the same
 * folder can be retried.
 */
using Bravevia.Phoenix.LogService;
using System;
using System.IO;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    public class CreateFileTarget
    {
        public string Directory
        {
            get { return this.directory; }
            set 
            { 
                // An empty value only clears the folder; Name keeps whatever it held before.
                if (string.IsNullOrEmpty(value))
                {
                    this.directory = string.Empty;
                    return;
                }
                this.directory = value;
                this.Name =  GetName(value);
            }
        }
        /// <summary>
        /// Finds the first unused "UntitledN.nc" in the folder, counting up from 1. For example, if
        /// Untitled1.nc and Untitled2.nc exist, the loop stops at 3 and returns "Untitled3.nc". If
        /// building a candidate path throws, the empty string is returned, so a later Start reports
        /// NameNull.
        /// </summary>
        private string GetName(string path)
        {
            try
            {
                string result = "Untitled";
                int i = 1;
                while (File.Exists(System.IO.Path.Combine(path, result + i.ToString() + ".nc")))
                {
                    i++;
                }
                result = result + i.ToString() + ".nc";
                return result;
            }
            catch { return string.Empty; }
        }
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        public string FullPath
        {
            get { return this.fullPath; }
            set { this.fullPath = value; }
        }
        /// <summary>
        /// Read after setting Start or Cover; every path through CreateFile and Cover assigns it.
        /// </summary>
        public ResultEnum Result { get; set; }
        private string directory = string.Empty;
        private string name = string.Empty;
        private string fullPath = string.Empty;
        public bool Start
        {
            set 
            {
                if (!value) { return;} 
                this.CreateFile(); 
            }
        }
        private void CreateFile()
        {
            try
            {
                // Checked against the property, so a folder cleared by an earlier Success or Fail
                // must be set again before the next Start.
                if (string.IsNullOrEmpty(this.Directory))
                {
                    Log.Warning(Localizer.LS("UI.Controls.R_CurPathIsNull","当前路径为空，请检查！"));
                    this.Result = ResultEnum.Fail;
                    return;                  
                }
                //文件名为空，检查文件名是否正确
                if (!this.CheckFileName())
                { return; }
                // "part1" becomes "part1.nc", while "part1.txt" is kept as is. Name itself is
                // changed, so the caller sees the final name.
                if (string.IsNullOrWhiteSpace(Path.GetExtension(this.Name)))
                {
                    this.Name += ".nc";
                }
                this.FullPath = System.IO.Path.Combine(this.Directory, this.Name);
                // A name that is already taken is reported as FileExist without logging, leaving
                // the decision to overwrite to the caller through Cover.
                if (File.Exists(this.FullPath))
                {
                    this.Result = ResultEnum.FileExist;
                    return;
                }
                // CreateNew throws IOException if the file appears after the check above; that
                // lands in the IOException handler and again yields FileExist.
                FileStream stream = new FileStream(this.FullPath, FileMode.CreateNew);
                stream.Close();
                this.Result = ResultEnum.Success;
            }
            catch (ArgumentException)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.PathInvalid","{0} 路径中包含非法字符，请检查！"), this.Directory));
                this.Result = ResultEnum.Fail;
                return;
            }
            catch (DirectoryNotFoundException)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.PathNotExist","{0} 路径不存在，请检查！"), this.Directory));
                this.Result = ResultEnum.Fail;
                return;
            }
            catch (PathTooLongException)
            {
                Log.Warning(Localizer.LS("UI.Controls.R_FilePathTooLong","路径名或文件名长度超过系统定义的最大长度。"));
                this.Result = ResultEnum.Fail;
                return;
            }
            catch (IOException)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.R_CreateFileFail","创建文件失败！要创建的文件{0}已存在。"), this.FullPath));
                this.Result = ResultEnum.FileExist;
                return;
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.CreateFileFail","{0} 新建失败！{1}"), this.FullPath, ex.Message));
                this.Result = ResultEnum.Fail;
                return;
            }
            finally
            {
                // Checks the outcome after every exit, including the early returns. Only the
                // backing field is cleared, so Name is not regenerated.
                if (this.Result == ResultEnum.Success || this.Result == ResultEnum.Fail)
                {
                    this.directory = string.Empty;
                }
            }
        }
        /// <summary>
        /// An empty name sets NameNull; otherwise NcExplorerCheck is given FileName before
        /// CheckFileName is set, and CheckFileNameResult is read last. Failure sets NameIllegal
        /// without logging.
        /// </summary>
        private bool CheckFileName()
        {
            if (string.IsNullOrEmpty(this.Name))
            {
                this.Result = ResultEnum.NameNull;
                return false;
            }
            NcExplorerCheck check = new NcExplorerCheck();
            check.FileName = this.Name;
            check.CheckFileName = true;
            if (!check.CheckFileNameResult)
            {
                this.Result = ResultEnum.NameIllegal;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Works on FullPath from the last Start, so it is meant to follow a FileExist result.
        /// FileMode.Create truncates an existing file to zero length, or creates it if it has
        /// vanished.
        /// </summary>
        public bool Cover
        {
            set 
            {
                if (!value) { return; }
                try
                {
                    FileStream stream = new FileStream(this.FullPath, FileMode.Create);
                    stream.Close();
                    this.Result = ResultEnum.Success;
                }
                catch (Exception ex)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.CoverFailed","{0} 覆盖操作失败！{1}"), this.FullPath, ex.Message));
                    this.Result = ResultEnum.Fail;
                }
                finally
                {
                    this.directory = string.Empty;
                }
            }
        }
        /// <summary>
        /// Success and Fail end an attempt; FileExist, NameIllegal and NameNull leave the folder
        /// set for a retry.
        /// </summary>
        public enum ResultEnum
        {
            Success,
            Fail,
            FileExist,
            NameIllegal,
            NameNull
        }
    }
}
