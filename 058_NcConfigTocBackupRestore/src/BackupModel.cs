/*
 * Holds the state of one TOC backup run as a lazily created singleton: the name and source
 * directory the run starts from, the target archive path, the files and folders collected for it,
 * and a log of archived items. Every constructor call replaces the shared instance, and Initialize
 * resets every field to null or empty.
 */
using System.Collections.Generic;
using System.IO;


namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 备份和恢复的数据模型
    /// </summary>
    public class BackupModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BackupModel()
        {
            instance = this;
            // Both collections are created before Initialize runs, because Initialize clears them
            // and would throw on null.
            FileSystemItems = new Dictionary<string, string>();
            Records = new List<string>();
            Initialize();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            TocName = null;
            BackupDirectory = null;
            BackupFileName = null;
            BackupFileFullName = null;
            SourceDirectory = null;
            FileSystemItems.Clear();
            Records.Clear();
        }

        /// <summary>
        /// 实例访问
        /// </summary>
        public static BackupModel Instance
        {
            // Creates a model on first access; a later `new BackupModel()` replaces whatever this
            // returns.
            get { return instance ?? (instance = new BackupModel()); }
        }

        /// <summary>
        /// Toc名称
        /// </summary>
        public string TocName { get; set; }

        /// <summary>
        /// 备份目录
        /// </summary>
        public string BackupDirectory { get; set; }

        /// <summary>
        /// 备份文件名称
        /// </summary>
        public string BackupFileName { get; set; }

        /// <summary>
        /// 备份文件全称
        /// </summary>
        public string BackupFileFullName { get; set; }

        /// <summary>
        /// 备份原目录
        /// </summary>
        public string SourceDirectory { get; set; }

        /// <summary>
        /// 需要搜索出来的文件集合<相对路径，绝对文件路径/文件夹绝对路径>
        /// </summary>
        public Dictionary<string, string> FileSystemItems { get; set; }

        /// <summary>
        /// 默认备份目录
        /// </summary>
        public string DefaultBackupDirectory
        {
            // Takes the parent of the active config directory and appends
            // NcConfig\TocBackupRestore. For example, a config directory of C:\X\Config gives
            // C:\X\NcConfig\TocBackupRestore.
            get { return Path.Combine(Directory.GetParent(Phoenix.Instance.ActiveConfigDir).FullName, "NcConfig", "TocBackupRestore"); }
        }

        /// <summary>
        /// 操作记录
        /// </summary>
        public List<string> Records { get; private set; }

        /// <summary>
        /// 单例
        /// </summary>
        private static BackupModel instance;
    }
}
