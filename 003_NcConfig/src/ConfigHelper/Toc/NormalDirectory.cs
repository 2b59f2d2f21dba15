/*
 * Represents a plain folder in the solution tree. Its name, ID and full path come from a
 * DirectoryInfo built lazily from the stored path. Its toc file path and toc type come from the
 * TocDirectory it points to.
 */
using System.Collections.ObjectModel;

namespace NcConfig.ConfigHelper.Toc
{
    /// <summary>
    /// Normal Directory
    /// </summary>
    public class NormalDirectory : ISolutionDirectoryItem
    {
        System.IO.DirectoryInfo directoryInfo;

        /// <summary>
        /// Point to OEMDirectory
        /// </summary>
        public TocDirectory TocDirectory { get; set; }

        ObservableCollection<ISolutionItem> childItems = new ObservableCollection<ISolutionItem>();

        string path;

        public NormalDirectory(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Built on first access and rebuilt after Path is set, because the setter clears the
        /// cached instance.
        /// </summary>
        public System.IO.DirectoryInfo DirectoryInfo
        {
            get
            {
                if (directoryInfo == null)
                    directoryInfo = new System.IO.DirectoryInfo(path);
                return directoryInfo;
            }
        }

        public string FolderName
        {
            get
            {
                return DirectoryInfo.Name;
            }
        }

        public string TocFileFullPath
        {
            get
            {
                // TocDirectory must be assigned before this or TocType is read, or a
                // NullReferenceException follows.
                return this.TocDirectory.TocFileFullPath;
            }
        }
       

        

       

        public string ExpandedImage { get; } = "ProjectBrowser.Folder.Open";

        public string CollapsedImage { get; } = "ProjectBrowser.Folder.Closed";
        
        public string Path
        {
            // Returns the normalized full path, not the stored string, so a relative path comes
            // back resolved against the current directory; ID uses the same value.
            get { return DirectoryInfo.FullName; }
            set
            {
                path = value;
                directoryInfo = null;
            }
        }

        public TocType TocType => this.TocDirectory.TocType;

        public bool IsExpanded { get; set; }

        /// <summary>
        /// Picks the open or closed folder icon key from IsExpanded.
        /// </summary>
        public string ImageSource
        {
            get
            {
                if (IsExpanded)
                    return ExpandedImage;
                else
                    return CollapsedImage;
            }
        }

        public ObservableCollection<ISolutionItem> ChildItems
        {
            get { return childItems; }
            set { childItems = value; }
        }

        public string Name
        {
            get { return FolderName; }
        }

        public string ParentID
        {
            get; set;
        }

        public string ID
        {
            get { return Path; }
        }

        public bool IsKeepShow
        {
            get; set;
        }

        public bool IsDefaultShow
        {
            get; set;
        }

        public bool IsShow
        {
            get; set;
        }
    }
}
