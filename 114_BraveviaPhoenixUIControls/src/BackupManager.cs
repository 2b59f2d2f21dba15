/*
 * Backs up and restores a settings directory as zip archives kept two folders above it. The
 * constructor reads the directory from the runtime settings and fills DataList with the existing
 * archive names, newest first. It also creates a BackgroundWorker that zips the directory into a
 * timestamped archive and, once finished, inserts the new name at the top of DataList. Setting
 * Recover moves the current directory aside and extracts the chosen archive; if extraction throws,
 * it puts the old directory back. When the application exits, the oldest archives are deleted
 * until only deleteLimit remain.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System;
using System.Windows;
using System.Linq;

namespace Bravevia.Phoenix.UI.Controls
{
    public class BackupManager
    {
        /// <summary>
        /// Both paths stay empty if the settings give no directory, and every later file operation
        /// uses them.
        /// </summary>
        private string pmtDir = string.Empty;
        private string pmtParentDir = string.Empty;
        /// <summary>
        /// Archive file names start with this prefix, and listing and cleanup only match files that
        /// begin with it.
        /// </summary>
        private const string pmtZipName = "MelroRix-Pmt-";
        /// <summary>
        /// The number of newest archives that AutoClear keeps when the application exits.
        /// </summary>
        private const int deleteLimit = 60;
        /// <summary>
        /// A single worker allows at most one backup at a time; BackupFunc refuses to start while
        /// it is busy.
        /// </summary>
        private BackgroundWorker worker;

        public ObservableCollection<string> DataList { get; set; }

        /// <summary>
        /// A write-only trigger: the assigned value is never read.
        /// </summary>
        public bool Backup
        {
            set
            {
                BackupFunc();
            }
        }

        private void BackupFunc()
        {
            if (worker.IsBusy)
            {
                Log.Warning(Localizer.LS("UI.Controls.ParameterBackup_DoBackup", "参数正在备份中,请稍等！"));
                return;
            }
            // The timestamp has one-second resolution, so two backups within the same second
            // produce the same name and take the replace path below.
            string zipIndex = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
            string zipFullName = pmtZipName + zipIndex + ".zip";
            string destFileName = Path.Combine(pmtParentDir, zipFullName);
            if (File.Exists(destFileName))
            {
                try
                {
                    // The loop breaks right after Remove, because moving the enumerator on after
                    // the collection changes would throw.
                    foreach (string s in DataList)
                    {
                        if (s.Equals(zipFullName))
                        {
                            DataList.Remove(s);
                            break;
                        }
                    }
                    File.Delete(destFileName);
                }
                catch
                {
                    // When the old file can't be deleted, the backup is abandoned before the
                    // worker starts.
                    Log.Warning(Localizer.LS("UI.Controls.ParameterBackup_ToError", "备份失败,有重名文件且原文件受保护不可替代！"));
                    return;
                }
            }
            // The full destination path is passed as the argument to DoWork; RunWorkerCompleted is
            // raised through the starting thread's synchronization context, so when started from
            // the UI thread the DataList update happens there.
            worker.RunWorkerAsync(destFileName);
        }

        /// <summary>
        /// Takes an archive name relative to pmtParentDir, the same form that DataList holds.
        /// </summary>
        public string Recover
        {
            set
            {
                try
                {
                    RecoverFunc(value);
                }
                catch (Exception ex)
                {
                    // Any failure from RecoverFunc ends here, including the rethrow after
                    // rollback, and leaves RecoverResult false.
                    RecoverResult = false;
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.ParameterRecover_Ex", "参数恢复出现错误: {0}"), ex.Message));
                }
            }
        }

        public bool RecoverResult { get; set; }

        private void RecoverFunc(string filename)
        {
            // The temporary folder has a fixed name next to the archives; if it already exists,
            // Directory.Move throws before the try below, so nothing is rolled back and the
            // Recover setter logs the error.
            string tempOldPath = Path.Combine(pmtParentDir, "~oldPmts");
            if (Directory.Exists(pmtDir))
            {
                Directory.Move(pmtDir, tempOldPath);
            }

            try
            {
                string decompressFileName = Path.Combine(pmtParentDir, filename);
                FastZip fz = new FastZip();
                // A null file filter extracts every entry into pmtDir.
                fz.ExtractZip(decompressFileName, pmtDir, null);
                RecoverResult = true;
                Log.Information(Localizer.LS("UI.Controls.ParameterRecover_Success", "数据恢复完成，请重启软件使数据生效！"));
                // The saved copy is deleted only after extraction has succeeded, so the rollback
                // below always has it available.
                Directory.Delete(tempOldPath, true);
                // Sets the framework's restart flag, matching the message that a restart is needed
                // for the restored data to take effect.
                Framework.Phoenix.SetObject("Phoenix.G.AppInfo.Restart", true);
            }
            catch (Exception e)
            {
                // Removes the partly extracted directory first, because Directory.Move fails when
                // the destination exists.
                if (Directory.Exists(pmtDir))
                {
                    Directory.Delete(pmtDir, true);
                }
                Directory.Move(tempOldPath, pmtDir);
                // Only the message is carried over into the new exception, and the Recover setter
                // logs it.
                throw new Exception(e.Message);
            }
        }

        public BackupManager()
        {
            DataList = new ObservableCollection<string>();
            // Runs before the worker is created; it only fills the paths and the list, so the
            // order doesn't matter here.
            OnInitialize();

            // Application.Current must exist, so a manager can only be built inside a running WPF
            // application.
            Application.Current.Exit -= Current_Exit;
            Application.Current.Exit += Current_Exit;

            worker = new BackgroundWorker();
            worker.DoWork += (o, e) =>
            {
                string fileName = e.Argument.ToString();
                FastZip zip = new FastZip();
                // Recursion is false, so only files directly in pmtDir are archived and its
                // subfolders are left out.
                zip.CreateZip(fileName, pmtDir, false, null);
                e.Result = fileName;
            };

            worker.RunWorkerCompleted += (o, e) =>
            {
                // An exception thrown in DoWork arrives here as e.Error instead of propagating.
                if (e.Error != null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.ParameterBackup_Ex", "参数备份出现错误: {0}"), e.Error.Message));
                }
                else
                {
                    // Inserting at index 0 keeps the newest-first order set up by OnInitialize.
                    AddCollection(e.Result.ToString());
                    Log.Information(Localizer.LS("UI.Controls.ParameterBackup_Success", "参数备份成功！"));
                }
            };
        }

        private void Current_Exit(object sender, ExitEventArgs e)
        {
            AutoClear();
        }

        private void AutoClear()
        {
            try
            {
                FileInfo[] dirInfo = new DirectoryInfo(pmtParentDir).GetFiles(pmtZipName + "*");
                // Sorts oldest first by creation time, so the first entries are the ones to
                // delete.
                Array.Sort(dirInfo, (a, b) => { return a.CreationTime.CompareTo(b.CreationTime); });
                // With 65 archives, the loop deletes indices 0 to 4, the five oldest, and leaves
                // 60.
                if (dirInfo.Count() > deleteLimit)
                {
                    for (int i = 0; i < dirInfo.Count() - deleteLimit; i++)
                    {
                        // Clearing the attributes lets File.Delete remove read-only archives.
                        File.SetAttributes(dirInfo[i].FullName, FileAttributes.Normal);
                        File.Delete(dirInfo[i].FullName);
                    }
                }
            }
            catch { }
        }
        private void OnInitialize()
        {
            try
            {
                pmtDir = Framework.Runtime.Instance.Setting.PmtDir;
                if (string.IsNullOrEmpty(pmtDir))
                {
                    Log.Warning(Localizer.LS("UI.Controls.Backup_Warning", "参数备份错误: 备份指定路径为空"));
                    return;
                }

                // For a path with no trailing separator, such as C:\App\Data\Pmt, this gives
                // C:\App, where the archives are written and listed.
                pmtParentDir = Directory.GetParent(pmtDir).Parent.FullName;
                DirectoryInfo root = new DirectoryInfo(Path.GetFullPath(pmtParentDir));
                FileInfo[] fileInfos = root.GetFiles(pmtZipName + "*");
                // Sorted oldest first and each name inserted at index 0, so for archives A, B, C
                // the list ends up as C, B, A.
                Array.Sort(fileInfos, (a, b) => { return a.CreationTime.CompareTo(b.CreationTime); });
                foreach (FileInfo fileInfo in fileInfos)
                {
                    DataList.Insert(0, fileInfo.Name);
                }
            }
            catch (Exception e)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "BackupManager", e.Message));
            }
        }

        private void AddCollection(string filePath)
        {
            // Only the name is stored, because Recover combines it with pmtParentDir again.
            string fileName = Path.GetFileName(filePath);
            DataList.Insert(0, fileName);
        }
    }
}
