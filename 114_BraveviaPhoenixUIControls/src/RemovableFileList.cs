/*
 * Keeps the list pointed at a removable drive taken from the shared RemovableDriveWatcher. Drive
 * events that arrive while the control is visible switch RootDirectory at once: an added drive
 * fills an empty root, and removing the shown drive switches to the first remaining drive or none.
 * Events that arrive while it is hidden only set hasBackgroundChanged, and the next Loaded or
 * IsVisibleChanged runs DoLoad to reconcile RootDirectory with the drive list or reload the
 * current drive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Bravevia.Phoenix.UI.Controls
{
    public class RemovableFileList : FileList
    {
        private RemovableDriveWatcher removableWatcher = RemovableDriveWatcher.Instance;
        /// <summary>
        /// Starts true, so the first load reconciles with the drive list; DoLoad clears it.
        /// </summary>
        private bool hasBackgroundChanged = true;
        public RemovableFileList()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }            
            this.Loaded += RemovableFileList_Loaded;
            // IsVisibleChanged fires on both showing and hiding, so a pending change is also
            // applied when the control is hidden.
            this.IsVisibleChanged += RemovableFileList_IsVisibleChanged;
            removableWatcher.AddDriveChangedHandler(RemovableWatcher_RemovableDriveChanged);
        }
        private void RemovableWatcher_RemovableDriveChanged(object sender, EventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (!this.IsVisible)
                {
                    hasBackgroundChanged = true;
                    return;
                }
                RemovableDirveChangedArgs args = e as RemovableDirveChangedArgs;
                //  磁盘增加，用户仍未选择列表
                if (args.ChangeType == DriveChangeType.Create)
                {
                    if (string.IsNullOrWhiteSpace(RootDirectory))
                    {
                        RootDirectory = args.ChangedDrive;
                    }// end if
                }// 磁盘移除，移除的是当前展示列表，则取另指定盘或者清空列表
                else if (args.ChangeType == DriveChangeType.Delete)
                {
                    if (this.RootDirectory == args.ChangedDrive)
                    {
                        // A null root reaches CurrentDirectory and clears the list.
                        this.RootDirectory = removableWatcher.RemovableDriveList.Count > 0 ? removableWatcher.RemovableDriveList[0] : null;
                    }// end if
                }// end if
            }));
        }
        // 显示可移动盘未展示过的可移动盘情况。避免改变移动盘列表时的卡顿情形
        private void RemovableFileList_Loaded(object sender, RoutedEventArgs e)
        {
            if (!hasBackgroundChanged)
            {
                return;
            }
            DoLoad();
        }
        private void RemovableFileList_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!hasBackgroundChanged)
            {
                return;
            }
            DoLoad();
        }

        /// <summary>
        /// Private to this class and separate from FileList's DoLoad, which still runs from the
        /// base Loaded handler.
        /// </summary>
        private void DoLoad()
        {
            hasBackgroundChanged = false;
            List<string> removableDriveList = removableWatcher.RemovableDriveList;
            // Assigning a different root reloads through FileList's change callbacks; a root still
            // present is reloaded directly, because assigning the same value raises no change.
            if (!removableDriveList.Contains(RootDirectory))
            {
                RootDirectory = removableDriveList.Count <= 0 ? string.Empty: removableDriveList[0];
            }
            else
            {
                // 给盘符文件赋值
                UpdateItemSource(RootDirectory);
            }// end if
        }
        protected override void Dispose(bool disposing)
        {
            // Unhooks from the shared drive watcher before the base class disposes the file
            // watcher.
            removableWatcher.RemoveDriveChangedHandler(RemovableWatcher_RemovableDriveChanged);
            base.Dispose(disposing);
        }
    }
}
