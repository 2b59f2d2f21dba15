/*
 * Holds a QEC study view model for each channel and switches the bound DataContext to the current
 * channel's. InnerQECStudyViewModel wraps the channel's QEC study module. It exposes the two
 * circle axes, the radius and speed ranges to study, the studied area, and a list of per-quadrant
 * error records. Its commands start or stop a study, run a frame move, clear study data, and view
 * or remove error records. Most motion commands first switch the channel to Auto and require the
 * study to be in SpdFeed_StudyFinish. A started study hooks the application's MajorTimer to
 * refresh progress, and the study's finished event unhooks it and reloads the area and error list.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.MotionControl.QEC;
using GalaSoft.MvvmLight.CommandWpf;
using System.Collections.Generic;
using System.Linq;
using NcTune.Delegate;
using Bravevia.Phoenix.Framework;
using ICSharpCode.Core;
using Log = Bravevia.Phoenix.LogService.Log;
using System.IO;

namespace NcTune.QEC
{
    /// <summary>
    /// Binds the view to the inner view model of whichever channel is current.
    /// </summary>
    public class QECStudyViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        public InnerQECStudyViewModel DataContext { get; private set; }

        public QECStudyViewModel()
        {
            // Cache keyed by channel, so switching back to a channel reuses its inner view model
            // and its entered values.
            entityCollection = new Dictionary<Channel, InnerQECStudyViewModel>();
            // With no current channel the channel change handler builds the inner view model
            // later; the handler is attached after the build, so a failed build leaves none.
            if (ChannelManager.CurrentChannel != null)
            {
                var viewModel = new InnerQECStudyViewModel(ChannelManager.CurrentChannel);
                entityCollection.Add(ChannelManager.CurrentChannel, viewModel);
                DataContext = viewModel;
            }
            ChannelManager.CurrentChannelChanged += ChannelManager_ChannelChangedEventHandler;
        }

        private Dictionary<Channel, InnerQECStudyViewModel> entityCollection;

        /// <summary>
        /// Builds an inner view model on the first visit to a channel; if that constructor throws,
        /// nothing is cached and DataContext keeps its previous value.
        /// </summary>
        private void ChannelManager_ChannelChangedEventHandler(object o, Delegate.ChannelChangedEventArgs e)
        {
            var channel = e.NewChannel;

            if (entityCollection.ContainsKey(channel))
                DataContext = entityCollection[channel];
            else
            {
                var viewModel = new InnerQECStudyViewModel(channel);
                entityCollection.Add(channel, viewModel);
                DataContext = viewModel;
            }

            // DataContext has an auto-property setter that raises nothing, so the change is
            // announced here.
            RaisePropertyChanged("DataContext");
        }

    }

    /// <summary>
    /// Per-channel state and commands for QEC study; all study calls go through qecStudy, which
    /// comes from the channel's QEC module.
    /// </summary>
    public class InnerQECStudyViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private Bravevia.Phoenix.MotionControl.QEC.QEC ownerQEC;
        /// <summary>
        /// 拥有者通道
        /// </summary>
        private Channel ownerChannel;
        /// <summary>
        /// QEC学习模块
        /// </summary>
        private QECStudy qecStudy;
        /// <summary>
        /// 工件坐标系
        /// </summary>
        private WorkCoor workCoor;

        #region 轴设置
        #region 轴设置
        /// <summary>
        /// 轴状态
        /// </summary>
        public ChannelState State
        {
            get
            {
                return ownerChannel.State;
            }
        }
        /// <summary>
        /// 小圆半径轴索引
        /// </summary>
        public int HorizontalIndex
        {
            get
            {
                return qecStudy.HorizontalIndex;
            }
            set
            {
                // Changing one axis re-enables or disables the entries of the other list, so the
                // same axis cannot be picked for both.
                qecStudy.HorizontalIndex = value;
                UpdateVerticalAxisList();
            }
        }
        /// <summary>
        /// 大圆半径轴索引
        /// </summary>

        public int VerticalIndex
        {
            get
            {
                return qecStudy.VerticalIndex;
            }
            set
            {
                qecStudy.VerticalIndex = value;
                UpdateHorizontalAxisList();
            }
        }
        /// <summary>
        /// 小圆轴名
        /// </summary>
        public string HorizontalAxis
        {
            get
            {
                // Reads the axis name by the current index from the channel's axis array.
                return ownerChannel.Axes[HorizontalIndex].Name;
            }
        }
        /// <summary>
        /// 大圆轴名
        /// </summary>
        public string VerticalAxis
        {
            get
            {
                return ownerChannel.Axes[VerticalIndex].Name;
            }
        }
        #endregion
        /// <summary>
        /// QEC学习进度
        /// </summary>
        public double QECStudyProgress
        {
            get
            {
                // Read afresh from the study module on each get; MajorTimer_Tick raises the change
                // so the bar updates while studying.
                return qecStudy.GetStudyRatio();
            }
        }

        private Visibility visible = Visibility.Hidden;
        /// <summary>
        /// 学习进度窗体可见性
        /// </summary>
        public Visibility ProgressVisible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
                RaisePropertyChanged(() => ProgressVisible);
            }
        }

        /// <summary>
        /// Subscribed when a study starts and removed in QecStudy_QECStudyFinished.
        /// </summary>
        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            RaisePropertyChanged("QECStudyProgress");
        }

        #endregion

        #region 数据设置
        /// <summary>
        /// Default ranges differ with the unit system active when this view model is created; later
        /// unit changes do not reset them.
        /// </summary>
        private double minRadius = Bravevia.Phoenix.Framework.UnitService.UnitSystem == Bravevia.Phoenix.MotionControl.Channel.UnitType.SLU ? 3.048 : 3;
        /// <summary>
        /// 小圆半径
        /// </summary>
        public double MinRadius
        {
            get
            {
                return minRadius;
            }
            set
            {
                minRadius = value;
                RaisePropertyChanged(() => MinRadius);
            }
        }
        private double maxRadius = Bravevia.Phoenix.Framework.UnitService.UnitSystem == Bravevia.Phoenix.MotionControl.Channel.UnitType.SLU ? 5.08 : 5;
        /// <summary>
        /// 大圆半径
        /// </summary>
        public double MaxRadius
        {
            get
            {
                return maxRadius;
            }
            set
            {
                maxRadius = value;
                RaisePropertyChanged(() => MaxRadius);
            }
        }
        private double minSpeed = Bravevia.Phoenix.Framework.UnitService.UnitSystem == Bravevia.Phoenix.MotionControl.Channel.UnitType.SLU ? 508 : 500;
        /// <summary>
        /// 最小速度
        /// </summary>
        public double MinSpeed
        {
            get
            {
                return minSpeed;
            }
            set
            {
                minSpeed = value;
                RaisePropertyChanged(() => MinSpeed);
            }
        }
        private double maxSpeed = Bravevia.Phoenix.Framework.UnitService.UnitSystem == Bravevia.Phoenix.MotionControl.Channel.UnitType.SLU ? 3048 : 3000;
        /// <summary>
        /// 最大速度
        /// </summary>
        public double MaxSpeed
        {
            get
            {
                return maxSpeed;
            }
            set
            {
                maxSpeed = value;
                RaisePropertyChanged(() => MaxSpeed);
            }
        }
        /// <summary>
        /// 手动进给顶满速度
        /// </summary>
        public double FrameSpeed { get; set; } = Bravevia.Phoenix.Framework.UnitService.UnitSystem == Bravevia.Phoenix.MotionControl.Channel.UnitType.SLU ? 508 : 500;
        #endregion

        #region 已学习区域
        /// <summary>
        /// Setters are private; values come only from UpdataStudiedArea.
        /// </summary>
        public double StudiedMaxRadiu
        {
            get
            {
                return studiedMaxRadiu;
            }
            private set
            {
                studiedMaxRadiu = value;
                RaisePropertyChanged(() => StudiedMaxRadiu);
            }
        }
        private double studiedMaxRadiu;

        public double StudiedMinRadiu
        {
            get
            {
                return studiedMinRadiu;
            }
            private set
            {
                studiedMinRadiu = value;
                RaisePropertyChanged(() => StudiedMinRadiu);
            }
        }
        private double studiedMinRadiu;

        public double StudiedMaxSpeed
        {
            get
            {
                return studiedMaxSpeed;
            }
            private set
            {
                studiedMaxSpeed = value;
                RaisePropertyChanged(() => StudiedMaxSpeed);
            }
        }
        private double studiedMaxSpeed;

        public double StudiedMinSpeed
        {
            get
            {
                return studiedMinSpeed;
            }
            private set
            {
                studiedMinSpeed = value;
                RaisePropertyChanged(() => StudiedMinSpeed);
            }
        }
        private double studiedMinSpeed;
        #endregion

        /// <summary>
        /// One entry per channel axis, in axis order, so an entry's position equals the axis index
        /// used by HorizontalIndex and VerticalIndex.
        /// </summary>
        public ObservableCollection<AxisEntity> HorizontalAxisList { get; set; } = new ObservableCollection<AxisEntity>();

        public ObservableCollection<AxisEntity> VerticalAxisList { get; set; } = new ObservableCollection<AxisEntity>();

        /// <summary>
        /// Rebuilt from the study module by UpdataErrorList; entry ids equal their position in that
        /// rebuild.
        /// </summary>
        public ObservableCollection<ErrorDataEntity> QECErrorList { get; set; } = new ObservableCollection<ErrorDataEntity>();
        /// <summary>
        /// ListView选中索引
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
                RaisePropertyChanged(() => SelectedIndex);
            }
        }
        /// <summary>
        /// ListView选中的元素
        /// </summary>
        public ErrorDataEntity SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }

        #region Command

        public ICommand StartStudyCommand
        {
            get
            {
                // Created once on first read and cached in startStudyCommand.
                return startStudyCommand ??
                       (startStudyCommand = new RelayCommand(() =>
                       {
                           // A failed switch to Auto ends the command silently; ModeManager
                           // decides what to report.
                           if (ownerChannel.Mode != "Auto")
                               if (!ModeManager.ToAuto(ownerChannel))
                               {
                                   return;
                               }
                           // Homing is required only when the channel is configured to need it.
                           if (ownerChannel.NeedStartBackHome)
                           {
                               if (!ownerChannel.IsHomed)
                               {
                                   Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.QEC.NeedIsHomed"));
                                   return;
                               }
                           }
                           // Re-checked here because CanExecute may be stale by the time the
                           // command runs.
                           if (qecStudy.State != StudyState.SpdFeed_StudyFinish)
                               return;

                           // Axis MaxVelocity is multiplied by 60 to match the per-minute speed
                           // inputs; axes at 50 and 40 give a limit of 2400.
                           var minLimitedSpeed = Math.Min(ownerChannel.Axes[HorizontalIndex].MaxVelocity, ownerChannel.Axes[VerticalIndex].MaxVelocity) * 60;

                           // Requires 0.5 ≤ MinRadius ≤ MaxRadius ≤ 1e4, with 1e-9 slack. With
                           // MinRadius 3 and MaxRadius 5 it passes; with MinRadius 6 and MaxRadius
                           // 5 it logs MinRadiusError and returns.
                           if (MinRadius > 0.5 - 1e-9 && MinRadius <= MaxRadius + 1e-9 && MinRadius <= 1e4 + 1e-9)
                           {
                               if (MaxRadius > 1e4 + 1e-9)
                               {
                                   string errorMesssage = string.Format(ResourceService.GetString("NcTune.QEC.MaxRadiusError"), MinRadius, 1e4, "mm");
                                   Log.Warning(errorMesssage);
                                   return;
                               }
                           }
                           else
                           {
                               string errorMesssage = string.Format(ResourceService.GetString("NcTune.QEC.MinRadiusError"), 0.5, MaxRadius, "mm");
                               Log.Warning(errorMesssage);
                               return;
                           }

                           // Requires 1 ≤ MinSpeed ≤ MaxSpeed ≤ minLimitedSpeed. With a limit of
                           // 2400, a MaxSpeed of 3000 logs MaxSpeedError and no study starts.
                           if (MinSpeed > 1 - 1e-9 && MinSpeed <= MaxSpeed + 1e-9 && MinSpeed <= minLimitedSpeed + 1e-9)
                           {
                               if (MaxSpeed > minLimitedSpeed + 1e-9)
                               {
                                   var errorMesssage = string.Format(ResourceService.GetString("NcTune.QEC.MaxSpeedError"), MinSpeed, minLimitedSpeed, "mm/min");
                                   Log.Warning(errorMesssage);
                                   return;
                               }
                           }
                           else
                           {
                               var errorMesssage = string.Format(ResourceService.GetString("NcTune.QEC.MinSpeedError"), 1, MaxSpeed, "mm/min");
                               Log.Warning(errorMesssage);
                               return;
                           }

                           // Guarded here because the constructor only warns when the channel has
                           // no work coordinate module.
                           if (workCoor == null)
                           {
                               Log.Warning("通道中不存在工件坐标系模块！");
                               return;
                           }
                           var tempPoint = workCoor.Current.WorkCoor;
                           // The circle center is the current work coordinate on the two selected
                           // axes.
                           Point2D center = new Point2D() { Abscissa = tempPoint[HorizontalIndex], Ordinate = tempPoint[VerticalIndex] };

                           // Reads the channel's velocity-planning reference speed and passes it
                           // to the study scaled by 60, the same scale used for axis limits.
                           var currentMaxSpeed = (double)PhoenixDelegate.Get<double>($"#Pmts[\"VelocityPlanning_{ownerChannel.Name}\"].RefMaxSpeed");
                           qecStudy.SetRefMaxSpeed(currentMaxSpeed * 60);

                           if (!qecStudy.StartStudy(MinRadius, MaxRadius, MinSpeed, MaxSpeed, center))
                           {
                               Log.Warning(ResourceService.GetString("NcTune.QEC.StartFailed"));
                               return;
                           }
                           // The bar is shown only after StartStudy succeeds; a failed start
                           // leaves it hidden and the timer unhooked.
                           ProgressVisible = Visibility.Visible;

                           //刷新学习进度条
                           Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
                       }
                       , () =>
                       {
                           // Enabled only when the channel is idle and no study is running.
                           if (ownerChannel.State != ChannelState.Idle)
                               return false;
                           if (qecStudy.State != StudyState.SpdFeed_StudyFinish)
                               return false;
                           else
                               return true;
                       }));
            }
        }

        public ICommand StopStudyCommand
        {
            get
            {
                return stopStudyCommand ??
                    (stopStudyCommand = new RelayCommand(() =>
                    {
                        // Does nothing when no study is running.
                        if (qecStudy.State == StudyState.SpdFeed_StudyFinish)
                            return;
                        // The record path passed to StopStudy is fixed under the machine
                        // directory.
                        string dataFile = Path.Combine(Runtime.Instance.Setting.MachineDir, "RecordQECbaseFile.dat");
                        qecStudy.StopStudy(dataFile);
                    }, () =>
                    {
                        if (qecStudy.State == StudyState.SpdFeed_StudyFinish)
                            return false;
                        else
                            return true;
                    }));
            }
        }
        public ICommand RunFrameCommand
        {
            get
            {
                // Moves along a frame circle of MaxRadius at FrameSpeed around the current work
                // point.
                return runFrameCommand ??
                    (runFrameCommand = new RelayCommand(() =>
                    {
                        if (ownerChannel.Mode != "Auto")
                            if (!ModeManager.ToAuto(ownerChannel))
                            {
                                return;
                            }
                        if (qecStudy.State != StudyState.SpdFeed_StudyFinish)
                            return;
                        // The frame speed is capped by MaxSpeed and the slower axis. MaxSpeed 3000
                        // with axes at 50 and 40 gives 2400, so 500 runs and 2500 logs RangeError.
                        double limitedSpeed = Math.Min(MaxSpeed, Math.Min(ownerChannel.Axes[HorizontalIndex].MaxVelocity, ownerChannel.Axes[VerticalIndex].MaxVelocity) * 60);

                        if (FrameSpeed >= 1 && FrameSpeed <= limitedSpeed)
                        {
                            if (workCoor == null)
                            {
                                Log.Warning("通道中不存在工件坐标系模块！");
                                return;
                            }
                            var tempPoint = workCoor.Current.WorkCoor;
                            Point2D center = new Point2D() { Abscissa = tempPoint[HorizontalIndex], Ordinate = tempPoint[VerticalIndex] };
                            qecStudy.RunFrame(MaxRadius, FrameSpeed, center);
                        }
                        else
                        {
                            string errorMesssage = string.Format(ResourceService.GetString("NcTune.QEC.RangeError"),
                        1, limitedSpeed, "mm/min");
                            Log.Warning(errorMesssage);
                        }
                    }, () =>
                    {
                        if (ownerChannel.State != ChannelState.Idle)
                            return false;
                        if (qecStudy.State != StudyState.SpdFeed_StudyFinish)
                            return false;
                        else
                            return true;
                    }));
            }
        }
        public ICommand ClearStudyDataCommand
        {
            get
            {
                // Same mode, homing and state checks as StartStudy before any data is cleared.
                return clearStudyDataCommand ??
                     (clearStudyDataCommand = new RelayCommand(() =>
                     {
                         if (ownerChannel.Mode != "Auto")
                             if (!ModeManager.ToAuto(ownerChannel))
                             {
                                 return;
                             }
                         if (ownerChannel.NeedStartBackHome)
                         {
                             if (!ownerChannel.IsHomed)
                             {
                                 Bravevia.Phoenix.LogService.Log.Warning(ResourceService.GetString("NcTune.QEC.NeedIsHomed"));
                                 return;
                             }
                         }
                         if (qecStudy.State != StudyState.SpdFeed_StudyFinish)
                             return;
                         // The studied area and error list are refreshed after clearing, so the
                         // view shows what the module now reports.
                         qecStudy.ClearAllStudyData();
                         UpdataStudiedArea();
                         QECErrorList.Clear();
                         Log.Information(ResourceService.GetString("NcTune.QEC.ClearFinished"));
                     }, () =>
                     {
                         if (ownerChannel.State != ChannelState.Idle)
                             return false;
                         if (qecStudy.State != StudyState.SpdFeed_StudyFinish)
                             return false;
                         else
                             return true;
                     }));
            }
        }

        /// <summary>
        /// 显示循圆误差数据
        /// </summary>
        public ICommand ShowErrorListCommand
        {
            get
            {
                return showErrorListCommand ?? (showErrorListCommand = new RelayCommand(() =>
                 {
                     // Reloads the list before opening the window, so the dialog starts with
                     // current data.
                     UpdataErrorList();

                     // Shown modally with this view model as its context; the command returns when
                     // the window closes.
                     ErrorListWindow errorListWindow = new ErrorListWindow(this);
                     errorListWindow.ShowDialog();
                 }, () =>
                 {
                     return true;
                 }));
            }
        }

        /// <summary>
        /// 移除指定象限误差数据
        /// </summary>
        public ICommand RemoveQuandrantErrorCommand
        {
            get
            {
                return removeQuandrantErrorCommand ?? (removeQuandrantErrorCommand = new RelayCommand(() =>
                {
                    // A null SelectedItem makes the comparison false, so nothing is removed.
                    if (SelectedItem?.Id > -1)
                    {
                        int index = SelectedIndex;//记录之前选择项
                        // Removal is by record id, which equals the list position from the last
                        // rebuild.
                        var result = qecStudy.RemoveQuandrantErrorAt(SelectedItem.Id);
                        if (result != QECDATAINFO.NoError)
                        {
                            Log.Warning(ResourceService.GetString("NcTune.QEC.RemoveQuandrantErrorMsg") + result.ToString());
                        }
                        UpdataErrorList();
                        // Keeps the same row selected when possible. Removing row 2 of three
                        // leaves two rows, so the selection moves to row 1.
                        if (QECErrorList?.Count > 0)
                        {
                            if (QECErrorList.Count > index)
                                SelectedIndex = index;
                            else
                                SelectedIndex = QECErrorList.Count - 1;
                        }
                    }
                }, () =>
                {
                    // Reads the field; SelectedIndex is -1 when no row is selected.
                    return selectedIndex > -1;
                }));
            }
        }

        /// <summary>
        /// 清空所有象限误差数据
        /// </summary>
        public ICommand ClearArcQuandrantsErrorCommand
        {
            get
            {
                return clearArcQuandrantsErrorCommand ?? (clearArcQuandrantsErrorCommand = new RelayCommand(() =>
                {
                    // Clears every quadrant error record in the module, then rebuilds the list
                    // from it.
                    qecStudy.ClearArcQuandrantsError();
                    UpdataErrorList();
                }, () =>
                {
                    // Enabled only while the list has entries.
                    return QECErrorList?.Count > 0;
                }));
            }
        }
        #endregion
        /// <summary>
        /// Throws when the channel has no QEC module. A missing work coordinate system only
        /// produces a warning, and Start and Frame then warn and return.
        /// </summary>
        public InnerQECStudyViewModel(Channel channel)
        {
            // Throws when the channel has no QEC module. A missing work coordinate system only
            // logs a warning, and start and frame then warn and return.
            this.ownerChannel = channel;
            ownerQEC = channel.QEC as Bravevia.Phoenix.MotionControl.QEC.QEC;
            if(ownerQEC == null)
            {
                throw new Exception("通道中不存在循圆模块！");
            }
            this.workCoor = channel.WorkCoor;
            if(workCoor == null)
            {
                Log.Warning("通道中不存在工件坐标系模块！");
            }
            qecStudy = ownerQEC.Study;
            // Passes the channel axis Index values of the current selection to the study module;
            // the setters of HorizontalIndex and VerticalIndex do not repeat this call.
            qecStudy.SetOpt(ownerChannel.Axes[HorizontalIndex].Index, ownerChannel.Axes[VerticalIndex].Index);

            for (int i = 0; i < ownerChannel.Axes.Length; i++)
            {
                // Each list disables the axis currently chosen in the other, so the two selections
                // stay distinct from the start.
                var horizontalEnable = i != VerticalIndex;
                var verticalEnable = i != HorizontalIndex;
                HorizontalAxisList.Add(new AxisEntity(ownerChannel.Axes[i].Name, horizontalEnable));
                VerticalAxisList.Add(new AxisEntity(ownerChannel.Axes[i].Name, verticalEnable));
            }
            qecStudy.SetRecordFilePath(ownerQEC.QecDataPath);
            qecStudy.SetRecordErrorFilePath(ownerQEC.ErrorDataPath);
            var t = MCC.Instance.T;
            // The MCC period is passed multiplied by 1000.
            qecStudy.SetT(t * 1000);
            UpdataStudiedArea();
            UpdataErrorList();

            //删除原先已订阅的事件
            qecStudy.QECStudyFinished -= QecStudy_QECStudyFinished;
            // Removing before adding keeps this handler attached at most once for this instance.
            qecStudy.QECStudyFinished += QecStudy_QECStudyFinished;

            channel.StateChanged -= (sender, args) => { RaisePropertyChanged(() => State); };
            channel.StateChanged += (sender, args) => { RaisePropertyChanged(() => State); };


        }

        /// <summary>
        /// Raised by the study module when a study ends; reloads results and stops progress
        /// refresh.
        /// </summary>
        private void QecStudy_QECStudyFinished()
        {
            UpdataStudiedArea();
            UpdataErrorList();
            //停止学习进度条刷新任务
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
        }

        /// <summary>
        /// 更新循圆误差错误数据
        /// </summary>
        public void UpdataErrorList()
        {
            // Rebuilds the list from the module on each call, so selection indexes from before the
            // call may no longer point at the same record.
            QECErrorList.Clear();
            List<ArcQuadrantsError> arcQuadrantsErrors = new List<ArcQuadrantsError>();
            int size = 0;
            // Iteration uses the size returned by the module rather than the list's Count.
            qecStudy.GetQuandrantsErrorGroups(ref arcQuadrantsErrors, ref size);
            for (int i = 0; i < size; i++)
            {
                var date = arcQuadrantsErrors[i].CurDate.ToString();
                var radius =  arcQuadrantsErrors[i].CurRadius;
                var speed =  arcQuadrantsErrors[i].CurSpeed;

                // Each quadrant value is multiplied by 1000 before display; ErrorValues holds the
                // four quadrants at indexes 0 to 3.
                var errordataFirst = arcQuadrantsErrors[i].ErrorValues[0] * 1000;
		//当前第一象限超前值
                var errordataSecond = arcQuadrantsErrors[i].ErrorValues[1] * 1000;
		//当前第二象限超前值
                var errordataThird = arcQuadrantsErrors[i].ErrorValues[2] * 1000;
		//当前第三象限超前值
                var errordataForth = arcQuadrantsErrors[i].ErrorValues[3] * 1000;
		//当前第四象限超前值
                QECErrorList.Add(new ErrorDataEntity(i, date, radius, speed, errordataFirst, errordataSecond, errordataThird, errordataForth));

            }
        }
        /// <summary>
        /// 更新已学习区域
        /// </summary>
        private void UpdataStudiedArea()
        {
            try
            {
                // When the module returns an error code, a warning is logged and the fields of the
                // area passed in are still copied to the display.
                StudyDataArea studiedArea = new StudyDataArea();
                if (qecStudy.GetStudyDataArea(ref studiedArea) != QECDATAINFO.NoError)
                {
                    Log.Warning(ResourceService.GetString("NcTune.QEC.ReadAreaFail"));
                }
                StudiedMaxRadiu = studiedArea.MaxRadius;
                StudiedMinRadiu = studiedArea.MinRadius;
                StudiedMaxSpeed = studiedArea.MaxSpeed;
                StudiedMinSpeed = studiedArea.MinSpeed;
            }
            catch (Exception ex)
            {
                Log.Warning("UpdataStudiedArea异常：" + ex.Message);
            }
        }

        /// <summary>
        /// Disables only the entry at VerticalIndex; every other entry is re-enabled.
        /// </summary>
        private void UpdateHorizontalAxisList()
        {
            for (int i = 0; i < HorizontalAxisList.Count; i++)
            {
                bool isEnable = i != VerticalIndex;
                HorizontalAxisList[i].IsEnable = isEnable;
            }
        }

        private void UpdateVerticalAxisList()
        {
            for (int i = 0; i < VerticalAxisList.Count; i++)
            {
                bool isEnable = i != HorizontalIndex;
                VerticalAxisList[i].IsEnable = isEnable;
            }
        }

        #region Command
        /// <summary>
        /// Backing fields for the lazily created commands, so each property returns the same
        /// instance on every read.
        /// </summary>
        private ICommand startStudyCommand;
        private ICommand stopStudyCommand;
        private ICommand runFrameCommand;
        private ICommand clearStudyDataCommand;
        private ICommand showErrorListCommand;
        private ICommand removeQuandrantErrorCommand;
        private ICommand clearArcQuandrantsErrorCommand;
        #endregion

        /// <summary>
        /// -1 means no row selected, which disables RemoveQuandrantErrorCommand.
        /// </summary>
        private int selectedIndex = -1;
        private ErrorDataEntity selectedItem;
    }

    /// <summary>
    /// Axis choice in a selection list; IsEnable raises a change notification so the view updates
    /// when the other axis selection changes.
    /// </summary>
    public class AxisEntity : GalaSoft.MvvmLight.ViewModelBase
    {
        public string Name { get; set; }

        private bool isEnable;
        public bool IsEnable
        {
            get
            {
                return isEnable;
            }
            set
            {
                isEnable = value;
                RaisePropertyChanged(() => IsEnable);
            }
        }

        public AxisEntity(string name, bool isEnable)
        {
            this.Name = name;
            this.IsEnable = isEnable;
        }
    }
}
