/*
 * Describes one file or folder of a backup tree by absolute path, path relative to a root, root
 * path, name and a file/folder flag. When both absolute and root paths are given, the relative
 * path and name are derived. For example, C:\r\a\b.toc with root C:\r gives \a\b.toc and b.toc.
 * Otherwise the arguments are stored as given, and FileName stays null.
 */
using System.IO;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 文件节点
    /// </summary>
    public class FileItem
    {
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="absolutePath">绝对目录</param>
        /// <param name="relativePath">相对根目录</param>
        /// <param name="rootDirPath">根目录</param>
        /// <param name="isFile">是否是一个文件 如果是false则是文件夹</param>
        public FileItem(string absolutePath = null, string relativePath = null, string rootDirPath = null,
            bool isFile = true)
        {
            if (absolutePath != null && rootDirPath != null)
            {
                this.AbsolutePath = absolutePath;
                this.RootDirPath = rootDirPath;
                // Cuts the root prefix by length without comparing text; a root longer than the
                // absolute path makes Substring throw.
                this.RelativePath = this.AbsolutePath.Substring(this.RootDirPath.Length,
                    this.AbsolutePath.Length - this.RootDirPath.Length);

                // Name is taken from the last path segment, so it also works for folder paths.
                FileInfo fileInfo = new FileInfo(absolutePath);
                this.FileName = fileInfo.Name;
                this.IsFile = isFile;
            }
            else
            {
                // The given relativePath is used only on this branch; the branch above always
                // recomputes it.
                this.AbsolutePath = absolutePath;
                this.RelativePath = relativePath;
                this.RootDirPath = rootDirPath;
                this.IsFile = isFile;
            }
        }

        /// <summary>
        /// 绝对路径
        /// </summary>
        public string AbsolutePath { get; set; }

        /// <summary>
        /// 相对根目录的路径
        /// </summary>
        public string RelativePath { get; set; }

        /// <summary>
        /// 根目录
        /// </summary>
        public string RootDirPath { get; set; }

        /// <summary>
        /// 是否为文件 是文件的情况下可以计算HashCode
        /// </summary>
        public bool IsFile { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件的HashCode
        /// </summary>
        public byte[] HashCode { get; set; }
    }
}
