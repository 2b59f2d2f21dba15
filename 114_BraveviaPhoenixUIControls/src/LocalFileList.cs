/*
 * Adds no behavior to FileList; it lists whatever directory RootDirectory names.
 */
using System.Windows;
using System.Windows.Controls;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 电脑盘符文件列表
    /// </summary>
    public class LocalFileList : FileList
    {
        public LocalFileList()
            :base()
        {
        }
    }
}
