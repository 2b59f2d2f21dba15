/*
 * Holds the state of a restore run: the target TOC, its folder and kind, and the chosen backup
 * zip. It also holds the merge-mode flags and the list of copy operations with their log.
 * Initialize finds the bundled WinMerge executable and sets a temp folder beside this assembly. It
 * also builds a per-user registry path under the current user's SID and resets the lists and merge
 * defaults. As with the backup model, the newest constructed instance becomes the one Instance
 * returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using System.Security.Principal;
using System.Text;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// One copy operation from Source to Target. IsFile defaults to true, so a directory entry must
    /// pass false explicitly.
    /// </summary>
    public class CopyItem
    {
        public string Source { get; set; }
        public string Target { get; set; }
        public bool IsFile { get; set; }
        public CopyItem(string source, string target, bool isFile = true)
        {
            this.Source = source;
            this.Target = target;
            this.IsFile = isFile;
        }
    }

    public class RestoreModel
    {
        private static RestoreModel instance = null;

        /// <summary>
        /// Lists are created before Initialize so that its Clear calls have objects to work on.
        /// </summary>
        public RestoreModel()
        {
            instance = this;
            FileList = new List<CopyItem>();
            CopyRecord = new List<string>();
            Initialize();
        }
        
        public void Initialize()
        {
            TocName = null;
            TargetDirectory = null;
            BackupFileFullName = null;
            DefaultBackupDirectory = Path.Combine(Directory.GetParent(Phoenix.Instance.ActiveConfigDir).FullName, "NcConfig", "TocBackupRestore");
            // 检查WinMerge的运行环境
            FileInfo appFile = new FileInfo(Assembly.GetExecutingAssembly().Location);
            // The tool path is resolved from the application's data directory, one level up, into
            // AddIns\NcConfig\Tools\WinMerge. FileInfo.FullName below collapses the ".." into an
            // absolute path.
            var path = Path.Combine((string)SD.PropertyService.DataDirectory, @"..", "AddIns", "NcConfig", "Tools", "WinMerge", "WinMergeU.exe");
            if (!File.Exists(path))
            {
                MessageBox.Show(string.Format(ResourceService.GetString(@"NcConfig.Toc.Compare.FailedToOpenTool"), path), "NcConfig");
                // Returning here skips all later steps. TempDirectory, WinMergeRegPath, the list
                // clearing and the merge flags keep their previous values; on a fresh model they
                // are null or false.
                return;
            }
            var file = new FileInfo(path);
            WinMergeFullPath = file.FullName;

            // 临时目录
            TempDirectory = Path.Combine(appFile.DirectoryName, "Temp");

            // 记住当前用户语言
            string userSid = WindowsIdentity.GetCurrent().User.ToString();
            Console.WriteLine(userSid);
            // The path is rooted at the user's SID string, so it names that user's hive under
            // HKEY_USERS rather than HKEY_CURRENT_USER.
            WinMergeRegPath = userSid + @"\Software\Thingamahoochie\WinMerge\Locale";

            // 清空该模型
            FileList.Clear();
            CopyRecord.Clear();

            // environment
            CompletelyOverride = false;
            AutoMerge = true;
            CustomMerge = false;

            OverrideMerge = true;
            CleanMerge = false;
        }

        public static RestoreModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new RestoreModel();
                return instance;
            }
        }

        public string WinMergeFullPath { get; private set; }
        public string TocName { get; set; }
        public string TargetDirectory { get; set; }
        public bool IsBinToc { get; set; }
        public string SourceDirectory { get; set; }

        public string DefaultBackupDirectory { get; private set; }  // XXX/Tocs/NcConfig/TocBackupRestore
        public string TempDirectory { get; private set; }
        public string BackupFileFullName { get; set; }
        public string DefaultBackupFileFullName 
        {
            get
            {
                // Same formula as the backup model. Unlike BackupModel, Initialize here does not
                // create this folder.
                return DefaultBackupDirectory + @"\" + TocName + ".zip";
            }
        }
        public bool CompletelyOverride { get; set; }
        public bool OverrideMerge { get; set; }
        public bool CleanMerge { get; set; }
        public bool AutoMerge { get; set; }
        public bool CustomMerge { get; set; }
        public string WinMergeRegPath { get; set; }
        public List<CopyItem> FileList { get; set; }
        public List<string> CopyRecord { get; set; }
    }
}
