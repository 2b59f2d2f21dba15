/*
 * Backs the software-update screen: it keeps the list of removable drives and the chosen one,
 * RDiskSymbol, and when given an .exe path it shuts the application down and launches that program
 * from the Exit event. The chosen drive starts as the first drive found, follows insertions and
 * removals once StartWatcher has subscribed to the shared RemovableDriveWatcher, and can be cycled
 * by setting SwitchRDisk. Only RDiskSymbol raises PropertyChanged; a refreshed RemovableDisks list
 * is not announced.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    public class UpdateSoftWareViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        private string rdiskSymbol;
        private RemovableDriveWatcher removableWatcher = RemovableDriveWatcher.Instance;

        public UpdateSoftWareViewModel()
        {
            RemovableDisks = removableWatcher.RemovableDriveList;
            RDiskSymbol = RemovableDisks.Count > 0 ? RemovableDisks[0] : null;
        }

        private void RemovableWatcher_RemovableDriveChanged(object sender, EventArgs e)
        {
            // The watcher raises this event only with RemovableDirveChangedArgs, so the cast is
            // expected to succeed.
            RemovableDirveChangedArgs args = e as RemovableDirveChangedArgs;
            RemovableDisks = removableWatcher.RemovableDriveList;
            if (args.ChangeType == DriveChangeType.Create)
            {
                // An inserted drive is selected only when nothing is selected yet; an existing
                // choice is kept.
                if (String.IsNullOrWhiteSpace(RDiskSymbol))
                {
                    RDiskSymbol = args.ChangedDrive;
                }
            }
            else if (args.ChangeType == DriveChangeType.Delete)
            {
                // Removing some other drive leaves the selection alone; removing the selected one
                // falls back to the first remaining drive, or null when none is left.
                if (RDiskSymbol != args.ChangedDrive)
                {
                    return;
                }
                RDiskSymbol = RemovableDisks.Count > 0 ? RemovableDisks[0] : null;
            }
        }

        private string UpdateProcess
        {
            set;
            get;
        }
        public string Update
        {
            set
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        return;
                    }
                    if (!File.Exists(value))
                    {
                        return;
                    }
                    // The comparison is case-sensitive, so "setup.exe" passes but "SETUP.EXE"
                    // returns without doing anything.
                    if (Path.GetExtension(value) != ".exe")
                    {
                        return;
                    }
                    UpdateProcess = value;
                    // Removing before adding keeps a single Exit subscription even if Update is
                    // set more than once; the program is started from Exit, so it runs only once
                    // this application is shutting down.
                    Application.Current.Exit -= new ExitEventHandler(Current_Exit);
                    Application.Current.Exit += new ExitEventHandler(Current_Exit);
                    Application.Current.Shutdown();
                }
                catch
                {
                    Bravevia.Phoenix.LogService.Log.Warning(
                        Localizer.LS("Startup.UpdateSoftwareFail", "软件升级失败！"));
                }
            }
        }

        void Current_Exit(object sender, ExitEventArgs e)
        {
            // Checked again at exit; if the file has disappeared by then, nothing is launched.
            if (!File.Exists(UpdateProcess))
            {
                return;
            }
            ProcessStartInfo startInfo = new ProcessStartInfo()
            {
                FileName = UpdateProcess,
                WorkingDirectory = System.IO.Path.GetTempPath()
            };
            Process.Start(startInfo);
        }

        public List<string> RemovableDisks
        {
            get;
            set;
        }

        public bool SwitchRDisk
        {
            set
            {
                if (!value)
                {
                    return;
                }
                List<string> drives = RemovableDisks;
                if (drives.Count <= 0)
                {
                    return;
                }
                // IndexOf yields -1 for a selection not in the list, so stepping starts at the
                // first drive; with ["E:\", "F:\"] and F:\ selected, (1 + 1) % 2 = 0 wraps back to
                // E:\.
                int currentIndex = drives.IndexOf(RDiskSymbol) + 1;
                int nextIndex = currentIndex % drives.Count;
                RDiskSymbol = drives[nextIndex];
            }
        }
        public string RDiskSymbol
        {
            get
            {
                return rdiskSymbol;
            }
            set
            {
                rdiskSymbol = value;
                OnPropertyChanged("RDiskSymbol");
            }
        }

        /// <summary>
        /// The assigned value is ignored: every set adds one more subscription, so StartWatcher and
        /// StopWatcher sets must be paired or each change is handled twice.
        /// </summary>
        public bool StartWatcher
        {
            set
            {
                removableWatcher.AddDriveChangedHandler(RemovableWatcher_RemovableDriveChanged);
            }
        }

        public bool StopWatcher
        {
            set
            {
                removableWatcher.RemoveDriveChangedHandler(RemovableWatcher_RemovableDriveChanged);
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyname));
            }
        }
    }
}
