/*
 * Represents a folder holding a .toc file in the solution tree; it is named after that file, and
 * its icon depends on its TocType and enabled state. Its DirectoryInfo is built lazily from Path
 * and dropped whenever Path changes. The name, file path and ID are worked out from the disk again
 * on each read.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;

namespace NcConfig.ConfigHelper.Toc
{
    public class TocDirectory : ISolutionDirectoryItem
    {
        System.IO.DirectoryInfo directoryInfo;

        public ObservableCollection<ISolutionItem> ChildItems { get; set; } = new ObservableCollection<ISolutionItem>();

        public TocDirectory(string path)
        {
            Path = path;
        }
        /// <summary>
        /// Leaves Path null, so DirectoryInfo and the members built on it throw until Path is set.
        /// </summary>
        public TocDirectory()
        {

        }

        public System.IO.DirectoryInfo DirectoryInfo
        {
            get
            {
                if (directoryInfo == null)
                    directoryInfo = new System.IO.DirectoryInfo(Path);
                return directoryInfo;
            }
        }

        public string TocName
        {
            get
            {
                string tocname = string.Empty;
                try
                {
                    tocname = FolderName;
                    // The first *.toc file returned by GetFiles names the directory, so
                    // Axis/Motion.toc gives Motion; with no toc file, or on an I/O error, the
                    // folder name is used.
                    var val = DirectoryInfo.GetFiles("*.toc");
                    if (val.Length > 0)
                    {
                        tocname = System.IO.Path.GetFileNameWithoutExtension(val[0].Name);
                    }
                }
                catch (Exception)
                {
                    tocname = FolderName;
                }
                if (string.IsNullOrEmpty(tocname))
                    tocname = FolderName;
                return tocname;
            }
        }

        public bool TocFileExist
        {
            get
            {
                return File.Exists(TocFileFullPath);
            }
        }


        public string FolderName
        {
            get
            {
                return DirectoryInfo.Name;
            }
        }

      
        /// <summary>
        /// True when the toc file has the folder's name ignoring case, as in Axis/axis.toc; a
        /// folder with no toc file also matches, because TocName then falls back to the folder
        /// name.
        /// </summary>
        public bool IsFitFolderAndToc
        {
            get
            {
                var buf1 = TocName ?? string.Empty;
                var buf2 = FolderName ?? string.Empty;
                return buf1.Equals(buf2, StringComparison.OrdinalIgnoreCase);
            }
        }

        public string TocFileFullPath
        {
            get
            {
                // Tries <TocName>.toc first, then the first *.toc found. When neither exists the
                // combined path is returned anyway, so TocFileExist is false.
                var result = System.IO.Path.Combine(Path, $"{TocName}.toc");
                if (!File.Exists(result))
                {
                    var info = DirectoryInfo.GetFiles("*.toc");
                    if (info != null && info.Length > 0)
                    {
                        result = info[0].FullName;
                    }
                }
                return result;
            }
        }

        public TocDirectory BaseToc { get; set; }

        String path;

        
        public string Path
        {
            // Returns the stored string as given, unlike ID, which returns the full path from
            // DirectoryInfo.
            get { return path; }
            set
            {
                path = value;
                directoryInfo = null;
            }
        }

        public TocType TocType { get; set; }

        public bool IsEnable { get; set; }

        public string ImageSource
        {
            get
            {
                // Icon keys depend on TocType and IsEnable: a disabled OEMNew toc gets
                // ConfigTree.32x32.OEM.New.Disable, and any other TocType uses the Default keys.
                var imagestr = "ConfigTree.32x32.Default";
                if (IsEnable)
                {
                    switch (TocType)
                    {
                        case TocType.OEMModify:
                            imagestr = "ConfigTree.32x32.OEM";
                            break;
                        case TocType.OEMNew:
                            imagestr = "ConfigTree.32x32.OEM.New";
                            break;
                        default:
                            imagestr = "ConfigTree.32x32.Default";
                            break;
                    }
                }
                else
                {
                    switch (TocType)
                    {
                        case TocType.OEMModify:
                            imagestr = "ConfigTree.32x32.OEM.Disable";
                            break;
                        case TocType.OEMNew:
                            imagestr = "ConfigTree.32x32.OEM.New.Disable";
                            break;
                        default:
                            imagestr = "ConfigTree.32x32.Default.Disable";
                            break;
                    }
                }
                return imagestr;
            }
        }

        public string Name
        {
            get { return TocName; }
        }

        public string ParentID
        {
            get; set;
        }

        public string ID
        {
            get { return DirectoryInfo.FullName; }
        }

        /// <summary>
        /// IsShow is another name for IsEnable, so hiding the item also switches its icon to the
        /// disabled variant.
        /// </summary>
        public bool IsShow
        {
            get
            {
                return IsEnable;
            }
            set
            {
                IsEnable = value;
            }
        }

        public bool IsKeepShow
        {
            get; set;
        }

        public bool IsDefaultShow
        {
            get; set;
        }

        public bool IsExpanded { get; set; }
    }
}
