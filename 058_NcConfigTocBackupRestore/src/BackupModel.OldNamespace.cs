/*
 * Holds the state of one backup run: the TOC's name and source folder, the chosen zip path, and
 * lists of files and record lines. It also sets the default backup folder, a
 * NcConfig\TocBackupRestore folder beside the active configuration directory, which it creates if
 * absent. The constructor makes the newest instance the one Instance returns. Instance builds a
 * model only when none exists yet.
 */
using ConfigHelper;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using ICSharpCode.Core;

namespace NcConfig.TocBackupRestore
{
    public class BackupModel
    {
        private static BackupModel instance = null;

        /// <summary>
        /// The lists must be created before Initialize runs, because Initialize calls Clear on
        /// them.
        /// </summary>
        public BackupModel()
        {
            instance = this;
            FileList = new List<string>();
            Records = new List<string>();
            Initialize();
        }
        public static BackupModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new BackupModel();
                return instance;
            }
        }
        
        /// <summary>
        /// Resets the run state and recomputes the default folder. For example, an ActiveConfigDir
        /// of X\Tocs\A gives X\Tocs\NcConfig\TocBackupRestore.
        /// </summary>
        public void Initialize()
        {
            FileList.Clear();
            Records.Clear();
            TocName = null;
            SourceDirectory = null;
            BackupFileFullName = null;
            DefaultBackupDirectory  = Directory.GetParent(Phoenix.Instance.ActiveConfigDir).FullName;
            DefaultBackupDirectory = Path.Combine(DefaultBackupDirectory, "NcConfig", "TocBackupRestore");
            if (!Directory.Exists(DefaultBackupDirectory))
                Directory.CreateDirectory(DefaultBackupDirectory);
        }

        public string DefaultBackupDirectory { get; private set; }  // XXX\Tocs\NcConfig\TocBackupRestore
        public string TocName { get; set; }
        public string SourceDirectory { get; set; }
        public string BackupFileFullName { get; set; }
        /// <summary>
        /// Plain concatenation: TocName "Mill" gives DefaultBackupDirectory\Mill.zip. A null
        /// TocName gives a name of just ".zip".
        /// </summary>
        public string DefaultBackupFileFullName 
        {
            get
            {
                return DefaultBackupDirectory + @"\" + TocName + ".zip";
            }
        }

        public List<string> FileList { get; set; }
        public List<string> Records { get; set; }
    }
}
