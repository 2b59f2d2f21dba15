/*
 * Wraps one controller's firmware-update job (an InnerFirmwareUpdate) as a bindable row: the
 * constructor builds the display name and "major.minor.build" version text and wires a
 * BackgroundWorker. SetFirmwareFileCommand lets the user pick a .hexex file, storing the path both
 * here and on the job, and only while the job's StepState is Idle. UpdateCommand checks the row,
 * sets IsUpdating, starts the worker and shows a LockForm. Worker_DoWork starts the job and polls
 * its ErrorCode, State and Sechdule every 100 ms, then sets State and TipStr.
 * Worker_RunWorkerCompleted decides whether the row stays selectable, clears IsUpdating and closes
 * the LockForm. Every setter that changes a displayed value also raises PropertyChanged for the
 * properties derived from it.
 */
namespace NcTune.FirmwareUpdate
{
    using ControllerApp;
    using GalaSoft.MvvmLight.CommandWpf;
    using ICSharpCode.Core;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.LogService;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.IO;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Forms;
    using System.Threading;
    using Bravevia.MotionControl;

    public class FirmwareUpdateEntity:INotifyPropertyChanged, IDisposable
    {
        #region 字段
        /// <summary>
        /// Handle returned by LockForm.Show in UpdateCommand; Worker_RunWorkerCompleted passes it
        /// to LockForm.Close on both its error path and its normal path.
        /// </summary>
        private int lockID;
        /// <summary>
        /// The job this row drives: HexexPath is written by the file command, and DoUpdate, State,
        /// ErrorCode and Sechdule are used by the command checks and the worker.
        /// </summary>
        internal InnerFirmwareUpdate Update;
        /// <summary>
        /// Single worker reused for every update of this row, so a second RunWorkerAsync must not
        /// start while it is busy; UpdateCommand's CanExecute prevents this through IsUpdating.
        /// </summary>
        private BackgroundWorker worker;
        #endregion
        public FirmwareUpdateEntity(InnerFirmwareUpdate update, Controller ctrl,int ctrlIndex)
        {
            this.Update = update;
            // ctrlIndex is the per-type counter built by FirmwareUpdateViewModel: the first
            // controller of type "X" gets "X", the second gets "X_1", the third "X_2".
            this.CtrlName = ctrlIndex == 0 ? ctrl.TypeName : ctrl.TypeName+'_'+ctrlIndex;
            // The three controller fields are joined with dots, for example 2, 5 and 17 give
            // "2.5.17".
            this.CurVersion = string.Format("{0}.{1}.{2}", ctrl.FirmwareVersion, ctrl.FirmwareMinorVersion, ctrl.FirmwareBuildNo);
            this.worker = new BackgroundWorker();
            this.worker.DoWork += this.Worker_DoWork;
            this.worker.RunWorkerCompleted += this.Worker_RunWorkerCompleted;
            // Subscription to a static service event; it is removed only in Dispose(true), so a
            // row that is never disposed stays referenced by the service.
            ICSharpCode.SharpDevelop.SD.ResourceService.LanguageChanged += this.OnLanguageChanged;
        }
        private void OnLanguageChanged(object sender, System.EventArgs e)
        {
            // DisplayFilePath can return a localized placeholder, so it must be re-read when the
            // language changes.
            this.OnPropertyChanged("DisplayFilePath");
        }
        #region 布尔属性
        /// <summary>
        /// 是否启用
        /// </summary>
        private bool enable;
        /// <summary>
        /// 是否允许升级(如果不能升级,不允许选择)
        /// </summary>
        private bool canUpdate=true;
        /// <summary>
        /// 更新是否已经进行过至少一次
        /// </summary>
        private bool isUpdated;
        /// <summary>
        /// 是否正在升级中
        /// </summary>
        private bool isUpdating;
        #endregion
        #region string属性
        /// <summary>
        /// 提示信息
        /// </summary>
        private string tipStr = string.Empty;
        /// <summary>
        /// 固件升级文件路径
        /// </summary>
        private string firmwareFilePath = string.Empty;
        #endregion
        #region UpdateState属性
        /// <summary>
        /// 升级状态
        /// </summary>
        private UpdateState state;
        #endregion
        #region int属性
        /// <summary>
        /// 进度
        /// </summary>
        private int sechdule;
        #endregion
        #region 公开的字符串只读属性
        /// <summary>
        /// 控制器名称
        /// </summary>
        public string CtrlName { get; private set; }
        /// <summary>
        /// 当前版本
        /// </summary>
        public string CurVersion { get; private set; }
        /// <summary>
        /// 用于显示的升级文件路径
        /// </summary>
        public string DisplayFilePath
        {
            get
            {
                // Blank or whitespace path gives the localized "please set file" text; otherwise
                // only the part after the last backslash is shown, e.g. "C:\fw\ctrl.hexex" becomes
                // "ctrl.hexex".
                string filepath= string.IsNullOrWhiteSpace(this.firmwareFilePath)?ResourceService.GetString("NcTune.FirmwareUpdate.PleaseSetFile"): this.firmwareFilePath.Split('\\').Last();
                return filepath;
            }
        }
        /// <summary>
        /// 升级文件路径字段
        /// </summary>
        public string FirmwareFilePath
        {
            get
            {
                return this.firmwareFilePath;
            }
            // Set only by SetFirmwareFileCommand; it raises both the raw path and DisplayFilePath
            // because the display text is derived from it.
            private set
            {
                this.firmwareFilePath = value;
                this.OnPropertyChanged("FirmwareFilePath");
                this.OnPropertyChanged("DisplayFilePath");
            }
        }
        #endregion
        #region 公开的布尔属性
        /// <summary>
        /// 是否要进行固件升级
        /// </summary>
        public bool Enable
        {
            get
            {
                return this.enable;
            }
            set
            {
                // Equality guard: assigning the same value raises no PropertyChanged, which keeps
                // bound controls from refreshing needlessly.
                if (this.enable.Equals(value))
                { return; }
                this.enable = value;
                this.OnPropertyChanged("Enable");
            }
        }
        /// <summary>
        /// 是否已经成功升级的控制器 (是否允许选择)
        /// </summary>
        public bool CanUpdate
        {
            get
            {
                return this.canUpdate;
            }
            set
            {
                if (this.canUpdate == value)
                {
                    return;
                }
                this.canUpdate = value;
                this.OnPropertyChanged("CanUpdate");
            }
        }
        /// <summary>
        /// 是否进行过至少一次升级
        /// </summary>
        public bool IsUpdated
        {
            get
            {
                return this.isUpdated;
            }
            set
            {
                if (this.isUpdated == value)
                {
                    return;
                }
                this.isUpdated = value;
                this.OnPropertyChanged("IsUpdated");
            }
        }
        #endregion
        #region 公开的UpdateState属性
        /// <summary>
        /// 升级状态
        /// </summary>
        public UpdateState State
        {
            get
            {
                return this.state;
            }
            set
            {
                if (value == this.state)
                { return; }
                this.state = value;
                this.OnPropertyChanged("State");
                // ImageSource is computed from state, so its binding must be told to re-read it on
                // every state change.
                this.OnPropertyChanged("ImageSource");
            }
        }
        /// <summary>
        /// 状态图片路径
        /// </summary>
        public string ImageSource
        {
            get
            {
                // Idle and Updating (and any unknown value) give an empty path, so no icon is
                // shown; the other states map to relative image files.
                switch (this.state)
                {
                    case UpdateState.Idle: return "";
                    case UpdateState.Failed: return "Image\\错误.png";
                    case UpdateState.Interupted: return "Image\\中止.png";
                    case UpdateState.Succeed: return "Image\\对.png";
                    case UpdateState.Updating: return "";
                    case UpdateState.Waiting: return "Image\\等待.png";
                    default: return "";
                }
            }
        }
        #endregion
        #region 公开的字符串属性
        /// <summary>
        /// 提示信息
        /// </summary>
        public string TipStr
        {
            get
            {
                return tipStr;
            }
            set
            {
                // No equality guard here, so every assignment raises PropertyChanged even when the
                // text is unchanged.
                this.tipStr = value;
                this.OnPropertyChanged("TipStr");
            }
        }
        #endregion
        #region 公开的Int属性
        /// <summary>
        /// 升级进度
        /// </summary>
        public int Sechdule
        {
            get
            {
                return this.sechdule;
            }
            set
            {
                if (this.sechdule == value) { return; }
                this.sechdule = value;
                this.OnPropertyChanged("Sechdule");
                // SechduleDouble is derived from Sechdule, so both notifications are needed.
                this.OnPropertyChanged("SechduleDouble");
            }
        }
        /// <summary>
        /// 页面显示的
        /// </summary>
        public double SechduleDouble
        {
            get
            {
                // Converts the 0–100 percentage to a 0–1 fraction, e.g. 45 becomes 0.45.
                return (double)this.Sechdule / 100.0;
            }
        }
        #endregion
        #region 公开的命令属性
        /// <summary>
        /// 设置固件升级文件的路径
        /// </summary>
        private ICommand setFirmwareFileCommand;
        /// <summary>
        /// 设置固件升级文件的路径
        /// </summary>
        public ICommand SetFirmwareFileCommand
        {
            get
            {
                // Created lazily on first read and then cached, so the same command object is
                // returned to every binding.
                return this.setFirmwareFileCommand ?? (this.setFirmwareFileCommand = new RelayCommand(
                    () =>
                    {
                        OpenFileDialog openFileDialog = new OpenFileDialog()
                        {
                            Title = ResourceService.GetString("NcTune.FirmwareUpdate.Title"),
                            RestoreDirectory = true,
                            Filter = "*.hexex | *.hexex"
                        };
                        // Cancelling the dialog leaves both stored paths unchanged.
                        if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                        this.FirmwareFilePath = openFileDialog.FileName;
                        // The chosen path is written to the job as well; FirmwareFilePath on this
                        // row only feeds the display and CheckEntityStatus.
                        this.Update.HexexPath = openFileDialog.FileName;
                    }
                    ,
                    () =>
                    {
                        // The file can only be changed while the job reports StepState.Idle, so
                        // the path cannot be swapped during a running update.
                        if (this.Update.State != StepState.Idle)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    ,
                    false));
            }
        }
        /// <summary>
        /// 升级命令
        /// </summary>
        private ICommand updataCommand;
        /// <summary>
        /// 是否正在升级中
        /// </summary>
        public bool IsUpdating
        {
            get
            {
                return this.isUpdating;
            }

            private set
            {
                // No equality guard; UpdateCommand sets it to true and Worker_RunWorkerCompleted
                // sets it back to false.
                this.isUpdating = value;
                this.OnPropertyChanged("IsUpdating");
            }
        }
        public ICommand UpdateCommand
        {
            get
            {
                return this.updataCommand ?? (this.updataCommand = new RelayCommand(
                    () =>
                    {
                        // A failed check starts nothing: IsUpdating stays false and no LockForm is
                        // shown.
                        if (!this.CheckEntityStatus()) { return; }
                        // Set before RunWorkerAsync so CanExecute turns false at once;
                        // BackgroundWorker throws InvalidOperationException if RunWorkerAsync is
                        // called while it is still busy.
                        this.IsUpdating = true;
                        this.worker.RunWorkerAsync();
                        // The lock form is shown after the worker starts; its id is kept in lockID
                        // so the completion handler can close it.
                        this.lockID = LockForm.Show(null, -1, ResourceService.GetString("NcTune.FirmwareUpdate.NowIsUpdating"));

                    }
                    ,
                    () =>
                    {
                        // The command is enabled exactly when no update of this row is running.
                        if (this.IsUpdating)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    ,
                    false));
            }
        }

        /// <summary>
        /// Returns true only when CanUpdate is true, FirmwareFilePath is not blank and the file
        /// exists on disk; in any other case it returns false and no update starts.
        /// </summary>
        private bool CheckEntityStatus()
        {
            int entityCount = 0;
            string entityTip = string.Empty;
            var entity = this;
            // After an attempt, Worker_RunWorkerCompleted sets CanUpdate to false for most
            // outcomes, and this branch then rejects further updates of this row.
            if (entity.CanUpdate)
            {
                //---开始检查选中的升级文件,是否升级文件存在
                if (string.IsNullOrWhiteSpace(entity.FirmwareFilePath))
                {
                    if (!string.IsNullOrWhiteSpace(entityTip))
                    {
                        entityTip += "\r\n";
                    }
                    entityTip += string.Format(ResourceService.GetString("NcTune.FirmwareUpdate.CtrlFileIsNull"), entity.CtrlName);
                    return false;
                }
                if (!File.Exists(entity.FirmwareFilePath))
                {
                    if (!string.IsNullOrWhiteSpace(entityTip))
                    {
                        entityTip += "\r\n";
                    }
                    entityTip += string.Format(ResourceService.GetString("NcTune.FirmwareUpdate.CtrlFileIsNotExists"), entity.CtrlName);
                    return false;
                }

                // Counts rows that passed the checks; the zero-count test below logs the "nothing
                // selected" warning.
                entityCount += 1;
            }
            else
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(entityTip))
            {
                Log.Warning(entityTip, null);
                return false;
            }
            if (entityCount == 0)
            {
                Log.Warning(ResourceService.GetString("NcTune.FirmwareUpdate.SelectNull"), null);
                return false;
            }

            return true;
        }
        #endregion

        #region 后台线程执行函数
        /// <summary>
        /// 后台线程完成后的处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after Worker_DoWork ends; the error path and the normal path both clear
            // IsUpdating and close the LockForm, so the UI is unlocked whichever way the work
            // ends.
            var entity = this;
            // e.Error is set when Worker_DoWork threw; the row is marked Failed with the generic
            // message and the controller name is prefixed to the logged exception text.
            if (e.Error != null)
            {
                entity.State = UpdateState.Failed;
                entity.TipStr = ResourceService.GetString("NcTune.FirmwareUpdate.UnknownError");
                Log.Warning(entity.CtrlName + e.Error.Message, null);
                this.IsUpdating = false;
                LockForm.Close(lockID);
                return;
            }
            if (entity.IsUpdated)
            {
                // The row stays selectable only when the job ended with MajorVersionIncompatible
                // or FirmwareFileNameInvalid, so the user can pick another file; success and every
                // other error disable it.
                if (entity.Update.ErrorCode == SendFrameError.MajorVersionIncompatible||entity.Update.ErrorCode==SendFrameError.FirmwareFileNameInvalid)
                {
                    entity.CanUpdate = true;
                }
                else
                {
                    entity.CanUpdate = false;
                }
            }
            // A row still in Waiting at this point never reached the Updating step, so it is shown
            // as interrupted.
            if (entity.State == UpdateState.Waiting)
            {
                entity.State = UpdateState.Interupted;
                entity.TipStr = ResourceService.GetString("NcTune.FirmwareUpdate.UpdateInterrupted");
            }
            this.IsUpdating = false;
            LockForm.Close(lockID);
            if (!IsUpdated)
            {
                Log.StateIn("Warning",
                    "FirmwareUpdate_Completed",
                    ResourceService.GetString("NcTune.FirmwareUpdate.UpdateCompleted"),
                    null);
                this.isUpdated = true;
            }
            // The completion message box is skipped for the same two errors that keep the row
            // selectable; every other outcome, success included, shows it.
            if(entity.Update.ErrorCode!=SendFrameError.MajorVersionIncompatible&&entity.Update.ErrorCode!=SendFrameError.FirmwareFileNameInvalid)
            {
                System.Windows.MessageBox.Show(ResourceService.GetString("NcTune.FirmwareUpdate.UpdateCompleted"));
            }
        }
        /// <summary>
        /// 后台线程执行升级函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread's UI and formatting cultures are set to the resource service's
            // language before any localized string is fetched here, so culture-dependent work on
            // this thread follows the selected language.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ICSharpCode.SharpDevelop.SD.ResourceService.Language);
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(ICSharpCode.SharpDevelop.SD.ResourceService.Language);
            var entity = this;
            // Enable only decides whether Waiting and its tip are set; State is overwritten with
            // Updating on the next step either way.
            if (entity.Enable)
            {
                entity.State = UpdateState.Waiting;
                entity.TipStr = ResourceService.GetString("NcTune.FirmwareUpdate.WaitingForUpdate");
            }
            entity.State = UpdateState.Updating;
            // Starts the job; the loop below then polls the job rather than waiting for a return
            // value.
            entity.Update.DoUpdate();
            // Short pause before the first poll.
            Thread.Sleep(100);
            // Polling ends when the job reports any error or its State returns to Idle; while
            // Sechdule is null the loop re-checks at once without the 100 ms sleep.
            while (entity.Update.ErrorCode == SendFrameError.NoError && entity.Update.State != StepState.Idle)
            {
                if (entity.Update.Sechdule != null)
                {
                    entity.Sechdule = (int)entity.Update.Sechdule;
                    Thread.Sleep(100);
                }
            }
            // Marks that an attempt has run; Worker_RunWorkerCompleted reads this to decide
            // CanUpdate.
            entity.IsUpdated = true;
            if (entity.Update.ErrorCode == SendFrameError.NoError)
            {
                entity.State = UpdateState.Succeed;
                var tip = string.Format(ResourceService.GetString("NcTune.FirmwareUpdate.UpdateSuccess"), entity.CtrlName);
                entity.TipStr = tip;
                Log.Information(tip, null);
            }
            else
            {
                // The logged text is the controller name followed by the message, e.g. "X" plus
                // the timeout message, while TipStr gets the message alone.
                string tip = entity.CtrlName;
                string failedMsg = string.Empty;
                switch (entity.Update.ErrorCode)
                {
                    case SendFrameError.UpdateFailed:
                        failedMsg = ResourceService.GetString("NcTune.FirmwareUpdate.UpdateFailed");
                        tip += failedMsg;
                        break;
                    case SendFrameError.Overtime:
                        failedMsg = ResourceService.GetString("NcTune.FirmwareUpdate.OverTime");
                        tip += failedMsg;
                        break;
                    case SendFrameError.FileInvalid:
                        failedMsg = ResourceService.GetString("NcTune.FirmwareUpdate.FileInvalid");
                        tip += failedMsg;
                        break;
                    case SendFrameError.WritePacketError:
                        failedMsg = ResourceService.GetString("NcTune.FirmwareUpdate.WriteError");
                        tip += failedMsg;
                        break;
                    case SendFrameError.StepError:
                        failedMsg = ResourceService.GetString("NcTune.FirmwareUpdate.StepError");
                        tip += failedMsg;
                        break;
                    case SendFrameError.FirmwareFileNameInvalid:
                        failedMsg = ResourceService.GetString("NcTune.FirmwareUpdate.FirmwareFileNameInvalid");
                        tip += failedMsg;
                        break;
                    case SendFrameError.MajorVersionIncompatible:
                        failedMsg = ResourceService.GetString("NcTune.FirmwareUpdate.MajorVersionIncompatible");
                        tip += failedMsg;
                        break;
                    // Any ErrorCode not listed above gets the generic unknown-error text.
                    default:
                        failedMsg = ResourceService.GetString("NcTune.FirmwareUpdate.UnknownError");
                        tip += failedMsg;
                        break;
                }
                entity.State = UpdateState.Failed;
                entity.TipStr = failedMsg;
                // Setters called in this method run on the worker thread, so their PropertyChanged
                // events are raised there too.
                Log.Warning(tip, null);
            }
        }
        #endregion
        #region IDispose and INotify
        #region IDispose
        /// <summary>
        /// Guards Dispose(bool) so the unsubscribe and the worker disposal run at most once.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// The language-change handler is removed only when called from Dispose(); the worker is
        /// disposed on both the explicit and the finalizer path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    ICSharpCode.SharpDevelop.SD.ResourceService.LanguageChanged -= this.OnLanguageChanged;
                }
                if (this.worker != null)
                {
                    this.worker.Dispose();
                }
                this.disposedValue = true;
            }
        }

        /// <summary>
        /// Finalizer fallback: runs Dispose(false), which skips the event unsubscribe.
        /// </summary>
        ~FirmwareUpdateEntity()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region INotify
        /// <summary>
        /// Implement PropertyChangedEventHandler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // The event is raised only when something is subscribed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #endregion
    }
}
