using System.IO;
using ICSharpCode.SharpDevelop;

namespace NcConfig.ConfigHelper.Toc
{
    /// <summary>
    /// The ID is the full path, so two items for the same path share an ID, and renaming changes
    /// the ID.
    /// </summary>
    public class TocFile : ISolutionFileItem
    {
        private FileInfo fileInfo;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="fullName">文件路径</param>
        public TocFile(string fullName)
        {
            FullName = fullName;
        }

        /// <summary>
        /// 所属的文件夹
        /// </summary>
        public TocDirectory TocDirectory { get; set; }

        /// <summary>
        /// 文件信息
        /// </summary>
        public FileInfo FileInfo
        {
            get
            {
                if (fileInfo == null)
                {
                    // Created lazily and cached; the same instance is reused until Rename clears
                    // it, so its cached attributes may reflect the file as first read.
                    fileInfo = new FileInfo(FullName);
                }
                return fileInfo;
            }
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FullName { get; protected set; }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string Name
        {
            // Taken from the path string alone, so it works even if the file no longer exists on
            // disk.
            get { return System.IO.Path.GetFileName(this.FullName); }
        }

        /// <summary>
        /// 文件类型
        /// </summary>
        public string Extension
        {
            get { return FileInfo.Extension; }
        }

        /// <summary>
        /// 文件所在路径
        /// </summary>
        public string Path
        {
            get { return FileInfo.DirectoryName; }
        }

        /// <summary>
        /// 对应Toc的类型
        /// </summary>
        public TocType TocType { get; set; }

        /// <summary>
        /// 对应文件的图标
        /// </summary>
        public string ImageSource
        {
            get
            {
                string fileName = IconService.GetImageForFile(FullName);
                // A null or empty icon name falls back to the generic icon, so every tree node
                // always gets an image.
                if (string.IsNullOrEmpty(fileName))
                {
                    fileName = "ConfigTree.16x16.OtherFile";
                }
                return fileName;
            }
        }

        /// <summary>
        /// 是否显示子对象
        /// </summary>
        public bool IsShow { get; set; }

        /// <summary>
        /// 初始情况下是否显示文件
        /// </summary>
        public bool IsDefaultShow { get; set; }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName => FileInfo.Name;

        /// <summary>
        /// 父ID
        /// </summary>
        public string ParentID { get; set; }

        /// <summary>
        /// ID值
        /// </summary>
        public string ID => this.FullName;


        /// <summary>
        /// 是否一直保持显示
        /// </summary>
        public bool IsKeepShow { get; set; }

        /// <summary>
        /// 是否展开对象
        /// </summary>
        public bool IsExpanded { get; set; }

        /// <summary>
        /// 子对象
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ISolutionItem> ChildItems => null;

        /// <summary>
        /// 重命名文件名字
        /// </summary>
        public void Rename(string path)
        {
            this.FullName = path;
            // Drop the cached FileInfo so Extension, Path and FileName are rebuilt from the new
            // path on next access; without this they keep reporting the old file.
            fileInfo = null;
        }
    }
}
