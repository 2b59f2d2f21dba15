/*
 * Deletes a file, or a folder with all its contents, when a path is assigned to the write-only
 * Path property. The setter rejects empty or missing paths, decides between file and folder, and
 * hands the work to a BackgroundWorker so the caller returns at once. The worker's helper catches
 * each expected error and turns it into a localized message in a shared local variable. The
 * completion handler reads that message, or any exception that escaped, and logs failure or
 * success, so the log is the only place the outcome appears.
 */
using Bravevia.Phoenix.LogService;
using System;
using System.IO;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    public class DeleteFileTarget
    {
        public string Path
        {
            set 
            {
                if (string.IsNullOrEmpty(value))
                {
                    Log.Warning(Localizer.LS("UI.Controls.CurFilePathIsNull","当前文件路径为空，请检查！"));
                    return;
                }
                bool isFile = true;
                
                // Folders are tested first because a folder path also fails File.Exists; a folder
                // is deleted recursively.
                if (Directory.Exists(value))
                {
                    isFile = false;
                }
                else if (!File.Exists(value))
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.DeleteFileNotExist","删除文件失败！{0}文件不存在。"), value));
                    return; 
                }
                this.Delete(value,isFile);
            }
        }

        private void Delete(string filePath,bool isFile)
        {
            // Captured by both handlers. The worker thread writes it in DoWork, and the completion
            // handler reads it only after DoWork has finished, so the two never touch it at the
            // same time.
            string msg = string.Empty;
            try
            {
                Log.Information(Localizer.LS("UI.Controls.Deleting", "正在删除......"));
                System.ComponentModel.BackgroundWorker lbackw = new System.ComponentModel.BackgroundWorker();
                lbackw.DoWork += new System.ComponentModel.DoWorkEventHandler((o, e) =>
                {
                    if (isFile)
                    {
                        DeleteFile(filePath, out msg);
                    }
                    else 
                    {
                        DeleteDirectory(filePath, out msg);
                    }
                });
                lbackw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler((o, e) =>
                {
                    // Error is set only if DoWork throws. Since both helpers end with a catch for
                    // Exception, most failures arrive through msg instead.
                    if (e.Error!= null)
                    {
                        Log.Warning( string.Format(Localizer.LS("UI.Controls.DelelteFailed", "删除操作失败！{0}"), e.Error.Message));
                        return;
                    }
                    
                    if (!string.IsNullOrEmpty(msg))
                    {
                        Log.Warning(string.Format(Localizer.LS("UI.Controls.DelelteFailed", "删除操作失败！{0}"), msg));
                        return;
                    }
                    Log.Information(string.Format(Localizer.LS("UI.Controls.DeleteFinished", "{0} 删除完成。"), filePath));
                });
                // Returns as soon as the worker starts. The outer catch covers only setting up and
                // starting the worker, not the deletion itself.
                lbackw.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.DelelteFailed", "删除操作失败！{0}"), ex.Message));
                return;
            }
            
        }

        /// <summary>
        /// Checks existence again because the file may be gone by the time the worker runs; a
        /// missing file leaves msg empty and is then logged as deleted. PathTooLongException and
        /// DirectoryNotFoundException are caught before IOException because they derive from it;
        /// any other IOException is reported as the file being in use.
        /// </summary>
        private  void DeleteFile(string filePath,out string msg)
        {
            try
            {
                msg = string.Empty;
                if (File.Exists(filePath)) { File.Delete(filePath); }
            }
            catch (ArgumentException) 
            {
                msg = string.Format(Localizer.LS("UI.Controls.PathEmptyOrInvalid", "{0} 路径为空或包含无效字符。"), filePath);
            }
            catch (PathTooLongException) 
            {
                msg = string.Format(Localizer.LS("UI.Controls.xxBeyondMaximumLength", "{0} 超出了系统定义的最大长度。"), filePath);
            }
            catch (DirectoryNotFoundException) 
            {
                msg = string.Format(Localizer.LS("UI.Controls.xxPathNotExist", "{0} 路径不存在。"), filePath);
            }
            catch (IOException) 
            {
                msg = string.Format(Localizer.LS("UI.Controls.xxIsInUse", "{0} 文件正在使用中！"), filePath);
            }
            catch (UnauthorizedAccessException) 
            {
                msg = string.Format(Localizer.LS("UI.Controls.xxReadOnlyOrNoPermission", "{0} 文件为只读文件或没有权限删除。"), filePath);
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }
        /// <summary>
        /// Directory.Delete with true removes every file and subfolder beneath the path. As with
        /// DeleteFile, a folder that has vanished counts as success, and the catch order keeps the
        /// IOException subclasses ahead of IOException.
        /// </summary>
        private void DeleteDirectory(string filePath, out string msg)
        {
            try
            {
                msg = string.Empty;
                if (Directory.Exists(filePath)) { Directory.Delete(filePath, true); }
            }
            catch (UnauthorizedAccessException) 
            {
                msg = string.Format(Localizer.LS("UI.Controls.xxReadOnlyOrNoPermission", "{0} 文件为只读文件或没有权限删除。"), filePath);
            }
            catch (ArgumentException) 
            {
                msg = string.Format(Localizer.LS("UI.Controls.PathEmptyOrInvalid", "{0} 路径为空或包含无效字符。"), filePath);
            }
            catch (PathTooLongException) 
            {
                msg = string.Format(Localizer.LS("UI.Controls.xxBeyondMaximumLength", "{0} 超出了系统定义的最大长度。"), filePath);
            }
            catch (DirectoryNotFoundException)
            {
                msg = string.Format(Localizer.LS("UI.Controls.xxPathNotExist", "{0} 路径不存在。"), filePath);
            }
            catch (IOException) 
            {
                // Every remaining IOException gets the current-working-directory message, whatever
                // its actual cause.
                msg = string.Format(Localizer.LS("UI.Controls.xxIsCurrentDirectory", "{0} 目录为应用程序的当前工作目录。"), filePath);
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }
    }
}
