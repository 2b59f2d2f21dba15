/*
 * Listens to the shared NetWorkDiskWatcher and, when it reports a network change, clears
 * RootDirectory if that is a backslash-prefixed network path and stops the file watcher. Dispose
 * unhooks this handler before the base disposal.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Bravevia.Phoenix.UI.Controls
{
    // 连接设备预备文件控件
    public class NetWorkFileList : FileList
    {
        private NetWorkDiskWatcher netWorkWatcher = NetWorkDiskWatcher.Instance;
        public NetWorkFileList()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            netWorkWatcher.AddNetChangedHandler(NetWorkWatcher_NetWorkChanged);
        }
        // 网络盘符改变触发事件
        private void NetWorkWatcher_NetWorkChanged(object sender, System.Management.EventArrivedEventArgs e)
        {
            // The check and reset are queued on the application dispatcher because RootDirectory
            // is a dependency property bound to the UI thread.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // 网络盘非空，并且当前目录是网络文件目录
                if (!string.IsNullOrWhiteSpace(RootDirectory) &&
                     RootDirectory.StartsWith("\\"))
                {
                    RootDirectory = string.Empty;
                    SetFileWatcher(false);
                }
            }));
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks from the shared watcher before the base class disposes the file watcher.
            netWorkWatcher.RemoveNetChangedHandler(NetWorkWatcher_NetWorkChanged);
            base.Dispose(disposing);
        }

    }
}
