/*
 * Tracks removable drives through a WMI event watcher and tells listeners about insertions and
 * removals. A single instance is built by the static constructor; its private constructor starts a
 * ManagementEventWatcher on the query below, and Watcher_EventArrived turns each event into
 * RemovableDirveChangedArgs carrying the drive root and a DriveChangeType before raising the
 * private RemovableDriveChanged event. Subscribers join and leave only through
 * AddDriveChangedHandler and RemoveDriveChangedHandler and must cast the EventArgs they receive.
 * ObservableObject, also declared here, is a minimal INotifyPropertyChanged base.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.IO;

namespace Bravevia.Phoenix.UI.Controls
{
    class RemovableDirveChangedArgs : EventArgs
    {
        public DriveChangeType ChangeType { get; set; }

        public string ChangedDrive { get; set; }
    }

    class RemovableDriveWatcher
    {
        ManagementEventWatcher watcher;
        protected bool isDispose = false;

        #region Public Properties

        /// <summary>
        /// Each read rescans the machine through ScanRemovableDisk and returns a newly built list.
        /// </summary>
        public List<string> RemovableDriveList
        {
            get
            {
                return ScanRemovableDisk();
            }
        }

        public static RemovableDriveWatcher Instance { get; set; }

        static RemovableDriveWatcher()
        {
            Instance = new RemovableDriveWatcher();
        }
        #endregion

        #region Event

        private event EventHandler RemovableDriveChanged;
        #endregion

        /// <summary>
        /// Polls WMI once per second for creation, deletion or modification of logical disks that
        /// meet the DriveType condition.
        /// </summary>
        WqlEventQuery query = new WqlEventQuery(
            "__InstanceOperationEvent",
            TimeSpan.FromSeconds(1),
            "TargetInstance ISA 'Win32_LogicalDisk' And TargetInstance.DriveType = 2");

        private RemovableDriveWatcher()
        {
            try
            {
                watcher = new ManagementEventWatcher(query);
                watcher.EventArrived += new EventArrivedEventHandler(Watcher_EventArrived);
                watcher.Start();
            }
            catch (Exception ex)
            {
                // If the watcher cannot be created, the failure is only logged; watcher stays null
                // and no drive events will arrive.
                Bravevia.Phoenix.LogService.Log.Warning(String.Format(
                    Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.RWatcherOpenFail", "移动盘监控创建失败！{0}"), ex.Message));
            }
        }



        public void AddDriveChangedHandler(EventHandler handler)
        {
            RemovableDriveChanged += handler;
        }

        public void RemoveDriveChangedHandler(EventHandler handler)
        {
            RemovableDriveChanged -= handler;
        }

        void Watcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            // The TargetInstance Name is a drive letter with colon, such as "E:"; appending a
            // backslash gives "E:\", the same form DriveInfo.Name uses, so it compares equal to
            // entries from ScanRemovableDisk.
            string driveSymbol = ((ManagementBaseObject)e.NewEvent["TargetInstance"])["Name"].ToString() + "\\";
            RemovableDirveChangedArgs args = new RemovableDirveChangedArgs();
            args.ChangedDrive = driveSymbol;
            if (e.NewEvent.ClassPath.ClassName == "__InstanceCreationEvent")
            {
                if (!RemovableDriveList.Contains(driveSymbol))
                {
                    RemovableDriveList.Add(driveSymbol);
                }
                args.ChangeType = DriveChangeType.Create;

            }
            else if (e.NewEvent.ClassPath.ClassName == "__InstanceDeletionEvent")
            {
                if (RemovableDriveList.Contains(driveSymbol))
                {
                    RemovableDriveList.Remove(driveSymbol);
                }
                args.ChangeType = DriveChangeType.Delete;
            }
            // No dispatching happens here; handlers run on whatever thread delivered the WMI
            // event.
            if (RemovableDriveChanged != null)
            {
                RemovableDriveChanged(this, args);
            }
        }

        private List<string> ScanRemovableDisk()
        {
            List<string> resultList = new List<string>();
            foreach (DriveInfo item in DriveInfo.GetDrives())
            {
                // Drives whose root starts with A or B are left out even when they report as
                // removable.
                if (item.DriveType == DriveType.Removable
                    && !item.Name.StartsWith("A", StringComparison.OrdinalIgnoreCase)
                    && !item.Name.StartsWith("B", StringComparison.OrdinalIgnoreCase))
                {
                    resultList.Add(item.Name);
                }
            }
            return resultList;
        }

        #region Public methods

        /// <summary>
        /// isDispose makes repeated calls stop the watcher only once, and a watcher that was never
        /// created is skipped.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.isDispose)
            {
                if (watcher != null)
                {
                    watcher.Stop();
                }
                this.isDispose = true;
            }
        }

        // 不要更改此代码。请将清理代码放入上面的 Dispose(bool disposing) 中。
        public void Dispose()
        {
            // 必须为 true
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    public class ObservableObject : System.ComponentModel.INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name and does nothing when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyname));
            }
        }

        #endregion
    }
}
