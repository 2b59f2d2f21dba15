using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using MessageBox = System.Windows.Forms.MessageBox;

namespace NcConfig.ConfigHelper.Toc
{
    /// <summary>
    /// Toc项元素
    /// </summary>
    public interface ISolutionItem
    {
        /// <summary>
        /// 项名称
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 项的根节点的路径值
        /// </summary>
        string Path { get; }

        /// <summary>
        /// 项的父节点ID
        /// </summary>
        string ParentID { get; set; }

        /// <summary>
        /// 项ID,当前项的相对路径
        /// </summary>
        string ID { get; }

        /// <summary>
        /// 显实在xaml中时的标记
        /// </summary>
        bool IsShow { get; }

        /// <summary>
        /// Stays shown regardless of the other show flags.
        /// </summary>
        bool IsKeepShow { get; }    //始终被显示标记

        /// <summary>
        /// 默认（不参与替换）时显示
        /// </summary>
        bool IsDefaultShow { get; }

        /// <summary>
        /// 子节点是否显示
        /// </summary>
        bool IsExpanded { get; }

        /// <summary>
        /// Path or URI of the icon shown for this item.
        /// </summary>
        string ImageSource { get; }

        /// <summary>
        /// Observable so that bound tree views update as children are added or removed.
        /// </summary>
        ObservableCollection<ISolutionItem> ChildItems { get; }
    }

    /// <summary>
    /// Toc项的文件夹
    /// </summary>
    public interface ISolutionDirectoryItem : ISolutionItem
    {
        /// <summary>
        /// The folder on disk that this item represents.
        /// </summary>
        DirectoryInfo DirectoryInfo { get; }

        /// <summary>
        /// 文件夹名称
        /// </summary>
        string FolderName { get; }
    }

    /// <summary>
    /// Toc项的文件
    /// </summary>
    public interface ISolutionFileItem : ISolutionItem
    {
        /// <summary>
        /// The file on disk that this item represents.
        /// </summary>
        FileInfo FileInfo { get; }
        /// <summary>
        /// km文件的全名
        /// </summary>
        string FullName { get; }
        /// <summary>
        /// km文件的全文件名
        /// </summary>
        string FileName { get; }
    }
}
