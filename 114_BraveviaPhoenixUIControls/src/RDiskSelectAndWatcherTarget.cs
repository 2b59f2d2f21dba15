/*
 * Keeps a bindable selection of the current removable drive in step with
 * RemovableDriveWatcher.Instance's drive list. The write-only bool properties act as commands.
 * Setting StartWatcher, StopWatcher or SwitchRDisk to true subscribes, unsubscribes or rotates the
 * selection, and false is ignored. Drive arrival and removal events adjust CurrentRDiskSymbol,
 * which raises PropertyChanged on every set. RDisksList renders the list as space-separated drive
 * names.
 */
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;

namespace Bravevia.Phoenix.UI.Controls
{
    public class RDiskSelectAndWatcherTarget:INotifyPropertyChanged
    {
        public RDiskSelectAndWatcherTarget()
        {
            // Starts with the first listed drive, or null when no drive is listed.
            CurrentRDiskSymbol = RemovableDiskList.Count > 0 ? RemovableDiskList[0] : null;
        }

        private RemovableDriveWatcher removableWatcher = RemovableDriveWatcher.Instance;

        public bool StartWatcher
        {
            set
            {
                if (!value) { return; }
                removableWatcher.AddDriveChangedHandler(RemovableWatcher_RemovableDriveChanged);
                // The selection is checked again on start because drives may have changed while
                // unsubscribed. An empty selection, or one no longer in the list, falls back to
                // the first drive or null.
                if ((string.IsNullOrWhiteSpace(CurrentRDiskSymbol)) || (!RemovableDiskList.Contains(CurrentRDiskSymbol)))
                {
                    CurrentRDiskSymbol = RemovableDiskList.Count > 0 ? RemovableDiskList[0] : null;
                }
            }
        }

        public bool StopWatcher
        {
            set
            {
                if (!value) { return; }
                removableWatcher.RemoveDriveChangedHandler(RemovableWatcher_RemovableDriveChanged);
            }
        }

        private void RemovableWatcher_RemovableDriveChanged(object sender, EventArgs e)
        {
            RemovableDirveChangedArgs ee = e as RemovableDirveChangedArgs;
            // An arriving drive is selected only when nothing is selected yet.
            if (ee.ChangeType == DriveChangeType.Create)
            {               
                if (string.IsNullOrWhiteSpace(CurrentRDiskSymbol))
                { CurrentRDiskSymbol = ee.ChangedDrive; }               
            }
            else if (ee.ChangeType == DriveChangeType.Delete)
            {
                // A removed drive changes the selection only if it was the selected one. The
                // selection then takes the first drive in the list as the list stands when this
                // handler runs.
                if (CurrentRDiskSymbol != ee.ChangedDrive) { return; }                
                CurrentRDiskSymbol = RemovableDiskList.Count > 0 ? RemovableDiskList[0] : null;
            }
           
        }

        /// <summary>
        /// 检测到的移动盘文件列表
        /// </summary>
        private string rdiskList = string.Empty;       
        public string RDisksList
        {
            get
            {
                // The string is rebuilt from scratch on every read. For example, drives E:\ and
                // F:\ give "E F " with a trailing space.
                rdiskList = string.Empty;
                foreach (string rDisk in RemovableDiskList)
                {rdiskList += rDisk.Replace(":\\", "") + " "; }
                return rdiskList;
            }
        }

        public List<string> RemovableDiskList { get { return removableWatcher.RemovableDriveList; } }

        private string currentRDiskSymbol = string.Empty;
        /// <summary>
        /// 当前选中移动盘显示路径
        /// </summary>
        public string CurrentRDiskSymbol
        {
            get { return currentRDiskSymbol; }
            set
            {
                // There is no equality check, so assigning the same value still raises
                // PropertyChanged.
                currentRDiskSymbol = value;
                OnPropertyChanged("CurrentRDiskSymbol");
            }
        }

        /// <summary>
        /// 轮流切换插入移动存储设备
        /// </summary>
        public bool SwitchRDisk
        {
            set
            {
                if (!value) { return; }
                if (RemovableDiskList.Count == 0)
                { Log.Warning(Localizer.LS("UI.Controls.NoRemoveDisk", "未检测到移动盘！请检查是否已插入移动盘。")); return; }
                // Rotation example: with [E:\, F:\, G:\] and G:\ selected, index 2 becomes (2+1)%3
                // = 0, so E:\ is selected. A selection not in the list gives IndexOf -1, which
                // moves to index 0.
                int curIndex = RemovableDiskList.IndexOf(CurrentRDiskSymbol);
                curIndex = (curIndex + 1) % RemovableDiskList.Count;
                CurrentRDiskSymbol = RemovableDiskList[curIndex];
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }
}
