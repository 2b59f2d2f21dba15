/*
 * Backs the backup wizard: it validates the target .zip path entered through BackupFileFullName
 * and runs the backup itself. BackupTocFilesAsyn collects entries from the model's SourceDirectory
 * into FileSystemItems, then writes them into a zip archive, reporting through the notifying
 * ProgressValue, StateMessage and FailedMessage properties. Results are pushed into
 * TocBackupRestoreWizard.Instance: Next is enabled only while the path is valid, and the run ends
 * with a jump to the progress page's next page or to BackupFailedPage. Model must be assigned
 * before any path property is used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using ICSharpCode.SharpZipLib.Zip;


namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 备份模型
    /// </summary>
    public class BackupViewModel : ViewModelBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BackupViewModel()
        {
            // The most recently constructed view model becomes the one Instance returns; the
            // backup window builds a fresh one per run, so progress starts at 0.
            instance = this;
            Initialize();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            // Until Model is reassigned, the path properties below throw NullReferenceException.
            this.Model = null;
            this.backupFileNameErrorMessage = null;
        }

        /// <summary>
        /// 实例访问
        /// </summary>
        public static BackupViewModel Instance
        {
            get { return instance ?? (instance = new BackupViewModel()); }
        }


        /// <summary>
        /// 备份模型
        /// </summary>
        public BackupModel Model { get; set; }

        /// <summary>
        /// 备份目录
        /// </summary>
        public string BackupDirectory
        {
            get
            {
                // Stored only on the model, so the directory travels with BackupModel.Instance to
                // the compression step.
                return Model.BackupDirectory;
            }
            set
            {
                Model.BackupDirectory = value;
                this.RaisePropertyChanged(() => BackupDirectory);
            }
        }

        /// <summary>
        /// 备份文件名称
        /// </summary>
        public string BackupFileName { get; set; }

        /// <summary>
        /// 备份文件全路径
        /// </summary>
        public string BackupFileFullName
        {
            get
            {
                return Model.BackupFileFullName;
            }
            set
            {
                try
                {
                    // For example, D:\bak\x.zip sets BackupFileName to x.zip and BackupDirectory
                    // to D:\bak before the full path is stored and checked.
                    FileInfo file = new FileInfo(value);
                    BackupFileName = file.Name;
                    this.BackupDirectory = file.DirectoryName;
                    Model.BackupFileFullName = value;
                    CheckBackupFileFullName();
                }
                catch
                {
                    // An unparsable path is still stored, so the validation below can report it
                    // and disable Next.
                    Model.BackupFileFullName = value;
                    CheckBackupFileFullName();
                }
                this.RaisePropertyChanged(() => BackupFileFullName);
            }
        }

        /// <summary>
        /// 备份文件命名错误信息
        /// </summary>
        public string BackupFileFullNameErrorMessage
        {
            get
            {
                return this.backupFileNameErrorMessage;
            }
            set
            {
                this.backupFileNameErrorMessage = value;
                this.RaisePropertyChanged(() => BackupFileFullNameErrorMessage);
            }
        }

        /// <summary>
        /// 检查备份文件输入是否合法
        /// </summary>
        /// <returns>是否成功</returns>
        public bool CheckBackupFileFullName()
        {
            // The checks run in this order and stop at the first failure, which sets the error
            // text and disables Next. The order is: empty, unparsable, not rooted, not a .zip,
            // already existing. For example, bak.zip fails as not rooted, and D:\bak\x.ZIP passes
            // the type check because of the upper-casing.
            FileInfo file = null;
            //判断是否为空
            if (string.IsNullOrEmpty(this.BackupFileFullName))
            {
                this.BackupFileFullNameErrorMessage = ResourceService.GetString("NcConfig.TocBR.FileNameCannotBeEmpty");
                TocBackupRestoreWizard.Instance.NextPageEnabled = false;
                return false;
            }

            //判断是否合法
            try
            {
                file = new FileInfo(this.BackupFileFullName);
            }
            catch
            {
                this.BackupFileFullNameErrorMessage = ResourceService.GetString("NcConfig.TocBR.InvalidName");
                TocBackupRestoreWizard.Instance.NextPageEnabled = false;
                return false;
            }

            //判断是否为绝对路径
            if (!Path.IsPathRooted(this.BackupFileFullName))
            {
                this.BackupFileFullNameErrorMessage = ResourceService.GetString("NcConfig.TocBR.PleaseInputFullPath");
                TocBackupRestoreWizard.Instance.NextPageEnabled = false;
                return false;
            }

            //判断文件类型是否为zip
            if (file.Extension.ToUpper() != ".ZIP")
            {
                // A bare directory path such as the one the browse button produces never passes,
                // so Next stays off until a .zip name is added.
                this.BackupFileFullNameErrorMessage = ResourceService.GetString("NcConfig.TocBR.FileTypeMustBeZip");
                TocBackupRestoreWizard.Instance.NextPageEnabled = false;
                return false;
            }

            //判断是否已存在
            if (file.Exists)
            {
                // File.Create in Compress would overwrite an existing archive; this check makes
                // the user pick a new name instead.
                this.BackupFileFullNameErrorMessage = ResourceService.GetString("NcConfig.TocBR.ExistFileWithSameName");
                TocBackupRestoreWizard.Instance.NextPageEnabled = false;
                return false;
            }

            // A successful check clears the message to an empty string, not null, and is the only
            // path that enables Next.
            this.BackupFileFullNameErrorMessage = "";
            TocBackupRestoreWizard.Instance.NextPageEnabled = true;
            return true;
        }


        /// <summary>
        /// 备份进度
        /// </summary>
        public double ProgressValue
        {
            get
            {
                return this.progressValue;
            }
            set
            {
                this.progressValue = value;
                this.RaisePropertyChanged(() => ProgressValue);
            }
        }

        /// <summary>
        /// 状态信息
        /// </summary>
        public string StateMessage
        {
            get
            {
                return this.stateMessage;
            }
            set
            {
                this.stateMessage = value;
                this.RaisePropertyChanged(() => StateMessage);
            }
        }

        /// <summary>
        /// 失败信息
        /// </summary>
        public string FailedMessage
        {
            get
            {
                return this.failedMessage;
            }
            set
            {
                this.failedMessage = value;
                this.RaisePropertyChanged(() => FailedMessage);
            }
        }

        /// <summary>
        /// 异步备份Toc文件
        /// </summary>
        public void BackupTocFilesAsyn()
        {
            // Everything inside runs off the UI thread, including the property change
            // notifications and the page jumps.
            Task.Run(() =>
            {
                try
                {
                    this.StateMessage = ResourceService.GetString("NcConfig.TocBR.SearchingFile");
                    // Collection must finish before compression, because Compress iterates the
                    // FileSystemItems this fills.
                    this.SearchTocFiles();
                    this.StateMessage = ResourceService.GetString("NcConfig.TocBR.compressingFile");
                    this.StartCompress();

                    //完成之后自动跳转到完成页面
                    string targetPageName = TocBackupRestoreWizard.Instance.CurrentPage.NextPageName;
                    // On the progress page this is the page name passed to its constructor,
                    // BackupFinishPage in the backup window; the jump records the progress page in
                    // history.
                    TocBackupRestoreWizard.Instance.JumpWizardPage(targetPageName);
                }
                catch (Exception e)
                {
                    //失败之后自动跳转到失败页面
                    this.FailedMessage = e.Message;
                    // Any exception from searching or compressing ends here, and its message is
                    // what the failed page can show through FailedMessage.
                    TocBackupRestoreWizard.Instance.JumpWizardPage("BackupFailedPage");
                }
            });
        }

        /// <summary>
        /// 浏览
        /// </summary>
        public ICommand BrowserCommand
        {
            // The command is created on first access and reused afterwards.
            get { return browserCommand ?? (browserCommand = new RelayCommand(BrowserExecute)); }
        }

        /// <summary>
        /// 搜索Toc文件
        /// 这里进行地址检查
        /// </summary>
        private void SearchTocFiles()
        {
            // Chooses what to collect by where the source directory sits. If it is named bin under
            // a folder named like Phoenix.Instance.AppName, only the files directly in it whose
            // names start with TocName followed by a dot are taken. If its parent is named Tocs,
            // or it directly holds any *.toc file, its whole tree is taken. Any other location
            // throws.
            DirectoryInfo sourceDir = null;
            try
            {
                sourceDir = new DirectoryInfo(this.Model.SourceDirectory);
            }
            catch
            {
                // The message carries the offending path, so the failed page shows which directory
                // was rejected.
                throw new Exception(ResourceService.GetString("NcConfig.TocBR.InvalidSourceDirectory") + this.Model.SourceDirectory);
            }

            //地址检查 右键单个Toc只支持 NcConfig/bin/Tocs/TocName NcConfig/bin/Toc/TocName 或者 //NcConfig/bin/Tocs
            if (sourceDir.Name.Equals("bin", StringComparison.OrdinalIgnoreCase) && sourceDir.Parent.Name.Equals(Phoenix.Instance.AppName, StringComparison.OrdinalIgnoreCase))
            {
                //bin 目录
                SearchFile(this.Model.FileSystemItems, this.Model.SourceDirectory, this.Model.SourceDirectory, "\\A" + Regex.Escape(this.Model.TocName ?? string.Empty) + "\\.[\\s\\S]*", false);
            }
            else if (sourceDir.Parent.Name.Equals("Tocs", StringComparison.OrdinalIgnoreCase))
            {
                //bin目录下 Tocs 目录
                SearchFile(this.Model.FileSystemItems, this.Model.SourceDirectory, this.Model.SourceDirectory, "[\\s\\S]*", true);
            }
            else if (sourceDir.GetFiles("*.toc").Length > 0)
            {
                //Toc路径
                SearchFile(this.Model.FileSystemItems, this.Model.SourceDirectory, this.Model.SourceDirectory, "[\\s\\S]*", true);
            }
            else
            {
                // This message reaches FailedMessage through the catch in BackupTocFilesAsyn.
                throw new Exception(ResourceService.GetString("NcConfig.TocBR.SourceDirectoryError"));
            }
        }

        /// <summary>
        /// 搜索文件
        /// </summary>
        /// <param name="fileSystemItemList">文件目录键值对</param>
        /// <param name="rootDir">根目录</param>
        /// <param name="currentDir">当前目录</param>
        /// <param name="matchPattern">匹配正则表达式</param>
        /// <param name="recursive">是否递归搜索</param>
        private void SearchFile(Dictionary<string, string> fileSystemItemList, string rootDir, string currentDir, string matchPattern, bool recursive)
        {
            // Cuts the root prefix off by length. Root C:\T\A and current C:\T\A\sub give \sub,
            // and the root itself gives an empty string. This relies on currentDir starting with
            // rootDir.
            string rootDirRelativePath = currentDir.Substring(rootDir.Length, currentDir.Length - rootDir.Length);

            DirectoryInfo info = null;
            try
            {
                info = new DirectoryInfo(currentDir);
            }
            catch
            {
                throw new Exception(ResourceService.GetString("NcConfig.TocBR.InvalidDirectory") + currentDir);
            }

            // Files of a directory are added before its subdirectories, and each subdirectory
            // entry comes before its contents.
            var files = info.GetFiles();
            for (int i = 0; i < files.Length; i++)
            {
                // Pattern [\s\S]* also matches the empty string, so it accepts every name. The
                // anchored TocName pattern with TocName Mill accepts Mill.toc and Mill.a.b but not
                // Mill2.toc.
                if (Regex.Matches(files[i].Name, matchPattern).Count > 0)
                {
                    string key = rootDirRelativePath + "\\" + files[i].Name;
                    // Keys look like \sub\file.toc. Dictionary.Add throws on a repeated key, so
                    // the collection must start empty for each run.
                    fileSystemItemList.Add(key, files[i].FullName);
                }
            }

            if (recursive)
            {
                var dirs = info.GetDirectories();
                for (int i = 0; i < dirs.Length; i++)
                {
                    string relativePath = rootDirRelativePath + "\\" + dirs[i].Name;
                    // Directories get their own key as well, so empty folders are kept as entries
                    // in the archive.
                    fileSystemItemList.Add(relativePath, dirs[i].FullName);
                    SearchFile(fileSystemItemList, rootDir, dirs[i].FullName, matchPattern, recursive);
                }
            }
        }

        /// <summary>
        /// 开始压缩
        /// </summary>
        private void StartCompress()
        {
            try
            {
                this.Compress(this.Model.BackupFileFullName);
            }
            catch (Exception e)
            {
                // Compress's own wrapper message is appended, so the failed page shows two
                // resource strings and not the underlying error text.
                throw new Exception(ResourceService.GetString("NcConfig.TocBR.FailedToCompress") + e.Message);
            }
        }

        /// <summary>
        /// 备份
        /// </summary>
        /// <param name="targetFile">备份后文件的全路径名</param>
        private void Compress(string targetFile)
        {
            // Files are copied to the archive in 4 KB chunks.
            int bufferSize = 1024 * 4;

            try
            {
                // File.Create cannot create missing folders, so the target's directory is made
                // first.
                string parentDir = Path.GetDirectoryName(this.Model.BackupFileFullName);
                if (!Directory.Exists(parentDir))
                    Directory.CreateDirectory(parentDir);

                // Each entry advances the bar equally. With 8 entries, each adds 12.5. With no
                // entries the step is infinite, but the loop never adds it.
                double progressStep = 100.0 / this.Model.FileSystemItems.Count;

                using (ZipOutputStream s = new ZipOutputStream(File.Create(targetFile)))
                {
                    // No password means the entries are written unencrypted.
                    s.Password = null;
                    s.SetComment(string.Empty); // SharpZipLib 1.4 refuses a null comment
                    s.SetLevel(9); //最高压缩级别

                    foreach (var item in this.Model.FileSystemItems)
                    {
                        // StateMessage shows the item in progress, and Records keeps a permanent
                        // line per item.
                        this.StateMessage = ResourceService.GetString("NcConfig.TocBR.Compressing") + item.Value;
                        this.Model.Records.Add(ResourceService.GetString("NcConfig.TocBR.Compress") + item.Value);
                        // Anything that is not an existing file is written as a directory entry,
                        // including a collected directory.
                        if (File.Exists(item.Value))
                        {
                            FileInfo file = new FileInfo(item.Value);
                            using (FileStream fs = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                //文件
                                ZipEntry entry = new ZipEntry(item.Key);
                                entry.DateTime = file.LastWriteTime;
                                // Size and time are set before PutNextEntry so the entry header
                                // carries them.
                                entry.Size = fs.Length;

                                s.PutNextEntry(entry);
                                // The loop ends at the first read shorter than the buffer. When
                                // each read fills it, a 10,000-byte file is written as 4096 + 4096
                                // + 1808 bytes.
                                int count = 0;
                                byte[] buffer = new byte[bufferSize];
                                do
                                {
                                    count = fs.Read(buffer, 0, bufferSize);
                                    s.Write(buffer, 0, count);
                                } while (count == bufferSize);
                                fs.Close();
                            }
                        }
                        else
                        {
                            //目录
                            ZipEntry entry = new ZipEntry(item.Key + "\\");
                            // The trailing separator is what marks this entry as a folder rather
                            // than an empty file.
                            s.PutNextEntry(entry);
                        }

                        // The status line is cleared once each item is written.
                        this.ProgressValue += progressStep;
                        this.StateMessage = "";
                    }

                    s.Flush();
                    s.Finish();
                    s.Close();
                }
                // Forced to exactly 100 because summed steps can fall short. For example, 3 ×
                // 33.333… may total 99.999….
                this.ProgressValue = 100;
                this.StateMessage = ResourceService.GetString("NcConfig.TocBR.CompressCompleted");
            }
            catch (Exception e)
            {
                // The original error is kept as InnerException here, but StartCompress passes on
                // only this message.
                throw new Exception(ResourceService.GetString("NcConfig.TocBR.FailedToCompressFile"), e);
            }
        }
        /// <summary>
        /// 浏览的执行函数
        /// </summary>
        private void BrowserExecute()
        {
            // The dialog opens at the current backup directory.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.SelectedPath = this.BackupDirectory;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.BackupDirectory = folderBrowserDialog.SelectedPath;
            }
            // Runs even when the dialog is cancelled, so any typed file name is replaced by the
            // directory plus a separator.
            this.BackupFileFullName = this.BackupDirectory + "\\";
        }

        /// <summary>
        /// 单例
        /// </summary>
        private static BackupViewModel instance;
        /// <summary>
        /// These backing fields feed the notifying properties above.
        /// </summary>
        private string backupFileNameErrorMessage;
        private double progressValue;
        private string stateMessage;
        private string failedMessage;

        /// <summary>
        /// 浏览按钮
        /// </summary>
        private ICommand browserCommand;
    }
}
