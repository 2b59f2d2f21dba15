/*
 * Drives a wizard that builds a diagnosis package. One shared instance serves as the data context
 * for the wizard pages. It loads two settings from the app config and holds five packaging steps
 * in a fixed order. A background worker runs those steps in that order. Overall progress is the
 * average of the steps' progress. The page buttons are relayed to routed commands found by name on
 * the wizard, so pages hold no direct references to the wizard's navigation logic.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq.Expressions;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Input;
using Package.Wizard;

namespace Package
{
    public class DiagnosisPackViewModel : ViewModelBase
    {
        /// <summary>
        /// Created on the first Execute call and reused afterwards; its busy state is what
        /// CanExecute and Execute check to stop two runs overlapping.
        /// </summary>
        BackgroundWorker worker;

        public List<PackageEntity> PackEntities { get; private set; } = new List<PackageEntity>();

        /// <summary>
        /// Lazily created by Instance; all pages bind to this one object, so its state is shared
        /// across the wizard.
        /// </summary>
        static DiagnosisPackViewModel instance;

        /// <summary>
        /// Static, so any code can read it without the instance; DoWork clears it at the start of a
        /// run and Cancel sets it.
        /// </summary>
        internal static bool IsCancel{ get; set ;}

        internal bool IsPacking { get; set ;}

        internal bool IsFinished { get; set ;}

        bool isOpenTargetDir = true;

        string finishContent = ResourceService.GetString("NcConfig.Package.Begin");

        private DiagnosisPackViewModel() { }

        /// <summary>
        /// The first access both creates the object and runs Init, so the config values and the
        /// step list are in place before any page binds.
        /// </summary>
        public static DiagnosisPackViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DiagnosisPackViewModel();
                    instance.Init();
                }
                return instance;
            }
        }
        /// <summary>
        /// Each config value replaces its default only if it parses as a bool; otherwise
        /// IsOpenTargetDir stays true and IsAIO stays false.
        /// </summary>
        private void Init()
        {
            var cfa = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            bool isopen;
            if (bool.TryParse(cfa.AppSettings.Settings["DefaultOpenBagPath"].Value, out isopen))
            {
                IsOpenTargetDir = isopen;
            }

            bool isAIO;
            if (bool.TryParse(cfa.AppSettings.Settings["IsAIO"].Value, out isAIO))
            {
                IsAIO = isAIO;
            }

            PackageInfo = Package.PackageInfo.Instance;
            UserInfo = Package.UserInfo.Instance;
            ProgressInfo = Package.ProgressInfo.Instance;

            // The steps run in this order, and GetProgressValue divides by this count, so adding
            // or removing a step changes each step's weight.
            PackEntities.Add(new BackupSoftware());
            PackEntities.Add(new CollectSoftwareData());
            PackEntities.Add(new CollectSystemInfo());
            PackEntities.Add(new BackupDump());
            PackEntities.Add(new CreateInstallation());
        }

        public bool IsAIO { get; set; }
        public PackageInfo PackageInfo { get; set; }
        public ProgressInfo ProgressInfo { get; set; }
        /// <summary>
        /// Computed on each read and has no setter, so the UI only refreshes when
        /// NotifyProgressChanged raises the change.
        /// </summary>
        public int ProgressValue {
            get {
                return GetProgressValue();
            }
        }
        public bool IsOpenTargetDir
        {
            get
            {
                return isOpenTargetDir;
            }
            set
            {
                isOpenTargetDir = value;

                RaisePropertyChanged(() => IsOpenTargetDir);
            }
        }
        public UserInfo UserInfo { get; set; }

        /// <summary>
        /// Does nothing until a run has finished and the package file exists. Example: TargetPath
        /// "D:\out" and PackageName "diag" give "D:\out\diag.exe". Errors are logged, not thrown.
        /// </summary>
        internal void OpenBagDirectory()
        {
            try
            {
                if (!IsFinished)
                {
                    return;
                }
                string targetFile = Path.Combine(PackageInfo.TargetPath, PackageInfo.PackageName + ".exe");
                targetFile = Path.GetFullPath(targetFile);
                if (!File.Exists(targetFile))
                {
                    return;
                }
                
                // The "/select," argument makes Explorer open the folder with the file
                // highlighted; the short wait gives the process time to create a window before it
                // is brought forward.
                var p = System.Diagnostics.Process.Start( "explorer.exe" , "/select," + targetFile);
                Thread.Sleep(200);
                if (!p.HasExited )
                {
                    NativeMethods.ShowWindowAsync(p.MainWindowHandle, 1);
                    NativeMethods.SetForegroundWindow(p.MainWindowHandle);
                }

            }
            catch (Exception ex)
            {
                Package.ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.OpenPackageDirectoryError") + ex.Message + MessageHelper.GetExceptionMessage(ex));
            }
        }

        #region Method

        /// <summary>
        /// Checks run in order: busy worker, then source, then target path. Message holds the
        /// reason from the first failing check, and the method returns true only when all three
        /// pass.
        /// </summary>
        internal bool CanExecute(out string message)
        {
            message = "";
            if ( worker != null && worker.IsBusy )
            {
                message = ResourceService.GetString("NcConfig.Package.DiagnosisPackageMakingToolBusy");
                return false;
            }
            
            if (!PackageInfo.IsSourceValid)
            {
                message = PackageInfo.SourceError;
                return false;
            }
            if (!PackageInfo.CheckTargetPath(out message))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The completed handler is attached only when the worker is created, so the handler given
        /// on the first call is the one used for every later run. A call while a run is active
        /// returns silently.
        /// </summary>
        internal void Execute(RunWorkerCompletedEventHandler completed)
        {
            if (worker == null)
            {
                worker = new BackgroundWorker();
                worker.DoWork -= Worker_DoWork;
                worker.DoWork += Worker_DoWork;
                worker.RunWorkerCompleted -= completed;
                worker.RunWorkerCompleted += completed;
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
            }
            if (worker.IsBusy)
            {
                return;
            }

            worker.RunWorkerAsync();
        }
        
        /// <summary>
        /// Must be called after any step's progress changes, since ProgressValue has no setter of
        /// its own to raise the change.
        /// </summary>
        internal void NotifyProgressChanged()
        {
            RaisePropertyChanged(() => ProgressValue);
        }
        /// <summary>
        /// Clears the finished flag and the progress of the shared info and of every step, so a new
        /// run starts from zero.
        /// </summary>
        internal void Reset()
        {
            IsFinished = false;
            ProgressInfo.Reset();
            foreach (var dpe in PackEntities)
            {
                dpe.Reset();
            }
        }
        /// <summary>
        /// The static flag is set even when no worker exists. The worker request is only seen
        /// between steps in DoWork, so a step that is already running completes first.
        /// </summary>
        internal void Cancel()
        {
            IsCancel = true;
            if ( worker == null )
            {
                return;
            }
            if (worker.WorkerSupportsCancellation)
            {
                worker.CancelAsync();
            }
        }

        public string FinishContent
        {
            get
            {
                return finishContent;
            }
            set
            {
                finishContent = value;

                RaisePropertyChanged( () => FinishContent);
            }
        }
        #endregion

        /// <summary>
        /// Logs before and after clearing; a failure is logged with the directory and message
        /// instead of being thrown.
        /// </summary>
        internal void TryClearTemp()
        {
            try
            {
                ProgressInfo.WriteLog( ResourceService.GetString("NcConfig.Package.CleanTempDirectory") + PackageInfo.TempDir);

                FileHelper.ClearDirectory(PackageInfo.TempDir);

                ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.CleanTempDirectoryCompleted"));


            }
            catch( Exception ex)
            {
                Package.ProgressInfo.WriteLog(PackageInfo.TempDir + ResourceService.GetString("NcConfig.Package.FailedToCleanTempFile") + ex.Message);
            }
            
        }

        /// <summary>
        /// Integer average over all steps, truncated. Example: step values 100, 100, 50, 0, 0 sum
        /// to 250, and 250 / 5 gives 50.
        /// </summary>
        private int GetProgressValue()
        {
            int progressValue = 0;
            foreach (var dpe in PackEntities)
            {
                progressValue += dpe.ProgressValue;
            }
            return progressValue / PackEntities.Count;
        }

        /// <summary>
        /// Runs on a worker thread. The temp directory is emptied before any step runs, and the
        /// parameters are logged. Steps whose CanExecute is false are skipped. An exception from a
        /// step ends the run and reaches the completed handler through the worker.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            IsPacking = true;
            IsCancel = false;
            FileHelper.ClearDirectory(PackageInfo.TempDir);
            Thread.Sleep(1000);
            ProgressInfo.Message = ResourceService.GetString("NcConfig.Package.StartMakeDiagnosisPackage");
            Package.ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.DiagnosisPackageName") + PackageInfo.PackageName);
            Package.ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.DiagnosisPackagePath") + PackageInfo.TargetPath);
            Package.ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.SoftwareSourcePath") + PackageInfo.SourcePath);
            Package.ProgressInfo.WriteLog(ResourceService.GetString("NcConfig.Package.ToolPathFile") + PackageInfo.ToolPath);

            foreach (PackageEntity dpe in PackEntities)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                if (!dpe.CanExecute)
                {
                    continue;
                }
                dpe.Execute();
            }

        }

        #region Commands
        ICommand goNextCommand;

        public ICommand GoNextCommand
        {
            get
            {
                // Created on first read; the false argument is MvvmLight's keepTargetAlive flag.
                return goNextCommand ?? (goNextCommand = new RelayCommand(  GoNext, false ));
            }
            set
            {
                goNextCommand = value;
            }
        }
        ICommand nextCommand;
        /// <summary>
        /// The lookup result is cached only when found; a null result is retried on the next click.
        /// </summary>
        private void GoNext()
        {
            if ( nextCommand == null )
            {
                nextCommand = GetCommand("NextPage");
            }
            ExecCommand(nextCommand);
        }

        ICommand goPreviousCommand;

        public ICommand GoPreviousCommand
        {
            get
            {
                return goPreviousCommand ?? (goPreviousCommand = new RelayCommand(GoPrevious, false));
            }
            set
            {
                goPreviousCommand = value;
            }
        }
        ICommand previousCommand;
        private void GoPrevious()
        {
            if (previousCommand == null)
            {
                previousCommand = GetCommand("PreviousPage");
            }
            ExecCommand(previousCommand);
        }

        ICommand completeCommand;
        public ICommand CompleteCommand
        {
            get
            {
                return completeCommand ?? ( completeCommand = new RelayCommand(DoFinish, false));
            }
            set
            {
                completeCommand = value;
            }
        }
        ICommand finishCommand;
        private void DoFinish()
        {
            if (finishCommand == null)
            {
                finishCommand = GetCommand("Finish");
            }
            ExecCommand(finishCommand);
        }

        ICommand cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(DoCancel, false));
            }
            set
            {
                cancelCommand = value;
            }
        }
        ICommand execCancelCommand;
        private void DoCancel()
        {
            if (execCancelCommand == null)
            {
                execCancelCommand = GetCommand("Cancel");
            }
            ExecCommand(execCancelCommand);
        }

        /// <summary>
        /// Matches the RoutedCommand's name ignoring case. Any exception during the search is
        /// swallowed, and null is returned.
        /// </summary>
        private ICommand GetCommand(string name)
        {
            ICommand cmd = null;
            try
            {
                foreach (var cb in Package.Wizard.Wizard.Instance.CommandBindings)
                {
                    var c = ((CommandBinding)cb).Command as RoutedCommand;
                    if (c != null && c.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    {
                        cmd = c;
                        break;
                    }
                }
            }
            catch { }
            return cmd;
        }
        /// <summary>
        /// Focus is moved to the wizard first because a RoutedCommand executed through ICommand
        /// routes from the focused element, so the wizard's bindings receive it; the wizard's items
        /// are passed as the parameter.
        /// </summary>
        private void ExecCommand(ICommand cmd)
        {
            if (cmd != null)
            {
                Package.Wizard.Wizard.Instance.Focus();
                cmd.Execute(Package.Wizard.Wizard.Instance.Items);
            }
        }

        ICommand openBagCheckCommand;
        public ICommand OpenBagCheckCommand
        {
            get
            {
                return openBagCheckCommand ?? ( openBagCheckCommand = new RelayCommand(
                    () =>
                    {
                        // Goes through the property setter so the bound check box sees the change.
                        IsOpenTargetDir = !IsOpenTargetDir;
                    }, false ));
            }
            set
            {
                openBagCheckCommand = value;
            }
        }
        #endregion

    }
}
