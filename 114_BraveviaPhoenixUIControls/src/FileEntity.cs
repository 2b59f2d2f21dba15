/*
 * Holds one row of a file list: a root "..", folder or file entry with display text, modify time,
 * size in KB and full path, all fixed at construction. SortText prefixes "A-", "B-" or "C-" by
 * type, so an ascending sort on it keeps the root entry first, then folders, then files, each
 * group ordered by name. SearchText is the key that keyboard text search matches.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.UI.Controls
{
    public class FileEntity : INotifyPropertyChanged
    {
        public FileEntity(string name,string path = "",FileType type = FileType.Root,string modifyTime = "",string size = "")
        {
            this.ModifyTime = modifyTime;
            FileSize = size;
            this.Name = name;
            this.FileType = type;
            this.FullPath = path;
            // 生成搜索文字
            this.SearchText = ChineseForPY.GetFirstChar(name[0].ToString());
            // Example: a folder named "logs" gets "B-logs", which sorts after the root entry
            // "A-.." and before any file "C-..."; a type other than these three leaves SortText
            // null.
            if (type == FileType.Root)
            {
                this.SortText = "A-" + name;
            }
            else if (type == FileType.Folder)
            {
                this.SortText = "B-" + name;
            }
            else if (type == FileType.File)
            {
                this.SortText = "C-" + name;
            }
            this.OnPropertyChanged("ModifyTime");
            this.OnPropertyChanged("FileSize");
            this.OnPropertyChanged("Name");
            this.OnPropertyChanged("FileType");
            this.OnPropertyChanged("FullPath");
            this.OnPropertyChanged("SearchText");
            this.OnPropertyChanged("SortText");
        }
        /// <summary>
        /// 修改时间
        /// </summary>        
        public string ModifyTime { get; private set; }
        /// <summary>
        /// 文件大小KB
        /// </summary>
        public string FileSize { get; private set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// 文件类型
        /// </summary>
        public  FileType FileType { get; private set; }
        /// <summary>
        /// 完整路径名
        /// </summary>
        public string FullPath { get; private set; }

        public string SearchText { get; private set; }

        public string SortText { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
