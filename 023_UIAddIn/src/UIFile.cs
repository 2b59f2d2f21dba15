/*
 * Describes one UI file by its full path and derives its name, extension, folder and tree icon
 * from that path. The FileInfo is created lazily on first use and cached. Rename swaps the path
 * and drops the cache, so Extension and Path follow the new name. IsShow and IsDefaultShow are
 * plain flags that callers set.
 */
using ICSharpCode.SharpDevelop;
using System.IO;
using System.Runtime.CompilerServices;

namespace UI.AddIn
{
    /// <summary>
    /// 功能模块UI文件
    /// </summary>
    public class UIFile
    {
        public UIFile(string fullName)
        {
            this.FullName = fullName;
        }

        private FileInfo fileInfo;

        /// <summary>
        /// 文件信息
        /// </summary>
        public FileInfo FileInfo
        {
            get
            {
                // Until first access no FileInfo exists; after Rename it is rebuilt here for the
                // new path.
                if (fileInfo == null)
                {
                    fileInfo = new FileInfo(FullName);
                }
                return fileInfo;
            }
        }

        /// <summary>
        /// 文件全名
        /// </summary>
        public string FullName { get; protected set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string Name
        {
            get
            {
                return System.IO.Path.GetFileName(FullName);
            }
        }

        /// <summary>
        /// 文件扩展名
        /// </summary>
        public string Extension {
            get {
                return FileInfo.Extension;
            }
        }

        /// <summary>
        /// 文件所在目录
        /// </summary>
        public string Path
        {
            get
            {
                return FileInfo.DirectoryName;
            }
        }

        /// <summary>
        /// 是否显示，在创建文件时，这个变量值就确定了，为true时表明此UI文件对应实例已经存在了，不需要生成实例
        /// </summary>
        public bool IsShow { get; set; }

        /// <summary>
        /// 文件第一次打开时是否自动显示
        /// </summary>
        public bool IsDefaultShow { get; set; }

        /// <summary>
        /// 获取文件图标
        /// </summary>
        public string FileIcon
        {
            get
            {
                string fileIcon = IconService.GetImageForFile(FullName);
                if (string.IsNullOrEmpty(fileIcon))
                {
                    // Uses the same fallback icon as the tree nodes built in
                    // OnProjectStartCommand.
                    fileIcon = "ConfigTree.16x16.OtherFile";
                }
                return fileIcon;
            }
        }
        /// <summary>
        /// 重命名
        /// </summary>
        /// <param name="path"></param>
        public void Rename(string path)
        {
            // Only the stored path changes, and no file on disk is moved. Clearing fileInfo makes
            // Extension and Path use the new name, e.g. renaming to D:\UI\b.cs gives ".cs" and
            // "D:\UI".
            FullName = path;
            fileInfo = null;
        }
    }
}
