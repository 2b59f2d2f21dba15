/*
 * Drives the drill-tap tuning page. An outer view model keeps one inner model per channel, swaps
 * the active one when the current channel changes and forwards its start and finish events. The
 * inner model runs a tapping test by loading generated G84 code into the channel's auto task, or
 * jogs a spindle in increment mode, and a small debug state decides which commands are enabled.
 * During a test, monitor samples go into a concurrent queue, and a background task turns them into
 * per-pair speed and following-error curves. An idle timer refreshes pulse counters for the active
 * channel only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using NcTune.Delegate;
using System.Windows;
using GalaSoft.MvvmLight.CommandWpf;
using Bravevia.Phoenix;
using Bravevia.Phoenix.Framework;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.MotionControl.Channel;
using ICSharpCode.Core;
using System.Collections.Concurrent;
using System.Threading;

namespace NcTune.DrillTap
{
    public class DrillTapViewModel : ViewModelBase
    {
        /// <summary>
        /// Raised when a test's curves are complete and after a channel or axis switch; when a test
        /// ends it is raised on the calculation task's thread, not the UI thread.
        /// </summary>
        public event Action DrillTapDataChanged;
        public event Action DrillTapStarting;

        /// <summary>
        /// Holds one inner model per channel, so returning to a channel brings back its parameters
        /// and last curves.
        /// </summary>
        private Dictionary<Channel, InnerDrillTapViewModel> entityCollection;
        private InnerDrillTapViewModel context;
        public InnerDrillTapViewModel DataContext
        {
            get
            {
                return context;
            }
            // Leave must run on the old model before Enter on the new one, so only the active
            // model stays subscribed to the idle timer.
            private set
            {
                if (context == value)
                {
                    return;
                }

                if (context != null)
                {
                    context.Leave();
                }

                context = value;

                if (context != null)
                {
                    context.Enter();
                }

                RaisePropertyChanged("DataContext");
            }
        }
        /// <summary>
        /// Subscribes to channel changes, then builds and caches the model for the current channel;
        /// assigning DataContext also calls Enter on it.
        /// </summary>
        public DrillTapViewModel()
        {
            entityCollection = new Dictionary<Channel, InnerDrillTapViewModel>();
            ChannelManager.CurrentChannelChanged += OnChannelChanged;
            DataContext = new InnerDrillTapViewModel(ChannelManager.CurrentChannel);
            entityCollection.Add(ChannelManager.CurrentChannel, DataContext);
            DataContext.DrillTapDebugFinished += DataContext_DrillTapDebugFinished;
            DataContext.DrillTapDebugStarting += DataContext_DrillTapDebugStarting;
        }

        private void DataContext_DrillTapDebugStarting()
        {
            DrillTapStarting?.Invoke();
        }

        private void DataContext_DrillTapDebugFinished()
        {
            DrillTapDataChanged?.Invoke();
        }

        /// <summary>
        /// Reuses the cached model for the new channel or creates and caches one, then makes it
        /// active through the DataContext setter.
        /// </summary>
        private void OnChannelChanged(object o, ChannelChangedEventArgs e)
        {
            var channel = e.NewChannel;
            if (entityCollection.ContainsKey(channel))
            {
                DataContext = entityCollection[channel];
            }
            else
            {
                var entity = new InnerDrillTapViewModel(channel);
                entityCollection.Add(channel, entity);
                DataContext = entity;
            }
            DataContext.DrillTapDebugFinished += DataContext_DrillTapDebugFinished;
            DataContext.DrillTapDebugStarting += DataContext_DrillTapDebugStarting;
            // Starting is raised at once, and the finish is queued at Loaded priority, so it runs
            // after pending higher-priority dispatcher work such as rendering.
            DrillTapStarting?.Invoke();
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(() =>
            {
                DrillTapDataChanged?.Invoke();
            }));
        }
    }

    /// <summary>
    /// Per-channel tuning state; the dictionaries below are keyed either by a spindle axis key or
    /// by its paired Z axis key from s2zMap.
    /// </summary>
    public class InnerDrillTapViewModel : ViewModelBase
    {
        public Channel channel;
        Auto auto;
        Increase increase;
        private Bravevia.Phoenix.MotionControl.Channel.DrillTap drillTap;
        /// <summary>
        /// Maps each spindle axis key to its paired Z axis key; the constructor replaces it with
        /// the drill-tap map.
        /// </summary>
        public Dictionary<int, int> s2zMap = new Dictionary<int, int>();
        private List<Axis> spindles = new List<Axis>();//s[i]->规划到机床的脉冲，有位置控制作用
        /// <summary>
        /// Previous sample per axis, used to turn successive positions into speeds; S values are
        /// keyed by spindle key and Z values by Z key.
        /// </summary>
        private Dictionary<int, double> lastSPulse = new Dictionary<int, double>();
        private Dictionary<int, double> lastZPulse = new Dictionary<int, double>();
        private Dictionary<int, double> lastLogicSpeed = new Dictionary<int, double>();
        private Dictionary<int, double> lastRealSpeed = new Dictionary<int, double>();
        private Dictionary<int, double> lastError = new Dictionary<int, double>();
        /// <summary>
        /// Spindle feedback and commanded positions captured by RestartPulse, indexed by position
        /// in spindles; the pulse counters are shown relative to these.
        /// </summary>
        private double[] baseSFeedBackPos;
        private double[] baseSSendPos;
        /// <summary>
        /// Pulse values at a test's first sample, so the following error covers only the
        /// displacement since the test began.
        /// </summary>
        private Dictionary<int, int> baseSPulse = new Dictionary<int, int>();
        private Dictionary<int, int> baseZPulse = new Dictionary<int, int>();
        /// <summary>
        /// True until the first monitor sample of a test arrives for that spindle; that sample then
        /// sets the baselines.
        /// </summary>
        private Dictionary<int, bool> isFirst = new Dictionary<int, bool>();
        /// <summary>
        /// X coordinate for new curve points; all pairs share it, and it advances once per pair for
        /// each sample.
        /// </summary>
        private int calcCount;
        /// <summary>
        /// Display curves: FollowErrs and ZVec are keyed by Z axis key, SVec by spindle key.
        /// </summary>
        public Dictionary<int, List<Point>> FollowErrs = new Dictionary<int, List<Point>>();
        public Dictionary<int, List<Point>> ZVec = new Dictionary<int, List<Point>>();
        public Dictionary<int, List<Point>> SVec = new Dictionary<int, List<Point>>();
        public ObservableCollection<SpindleEntity> SpindleEntities { get; }
        /// <summary>
        /// Set by StartCalcTask and cleared by StopCalcTask; the loop ends after the drain pass
        /// that is in progress.
        /// </summary>
        private bool calcTaskFlag;//计算任务停止标志位
        /// <summary>
        /// Filled by the monitor event and drained by the calculation task; each array is read by
        /// axis index in column 0.
        /// </summary>
        ConcurrentQueue<int[,]> QueData = new ConcurrentQueue<int[,]>();    //Que数据缓存队列
        private double zTotal;
        private double sTotal;
        public event Action DrillTapDebugFinished;
        public event Action DrillTapDebugStarting;
        /// <summary>
        /// 比例因子，显示放大效果
        /// </summary>
        private const double ShowSpeedRatio = 5000;
        /// <summary>
        /// Source of sampled axis data during a test; StartMonitor and StopMonitor attach and
        /// detach the queue handler.
        /// </summary>
        private MonitorDelegate adapter;

        /// <summary>
        /// Last state pushed through the State setter; used only to suppress repeated change
        /// notifications.
        /// </summary>
        private ChannelState state = ChannelState.Idle;
        private double userDrillDeepth = 10;
        private double userDrillGXXSpeed = 2000;
        private double userDrillSpindleSpeed = 2000;
        private int userDrillRepeatTimes = 1;
        private double userDrillLoad = 0;
        /// <summary>
        /// 调试状态机
        /// </summary>
        private DebugState CurDebugState { get; set; }

        /// <summary>
        /// Names of the mapped Z axes in map order; the first is selected at construction.
        /// </summary>
        public ObservableCollection<string> AxisList { get; set; } = new ObservableCollection<string>();
        private string axis = string.Empty;

        public InnerDrillTapViewModel(Channel channel)
        {
            this.channel = channel;
            CurDebugState = DebugState.Normal;
            adapter = new MonitorDelegate();
            auto = channel.Auto;
            increase = channel.Increase;
            drillTap = channel.DrillTap;
            // If the channel lacks any of these parts, the constructor stops here, leaving
            // spindles empty and SpindleEntities null, so the loops over spindles do nothing.
            if (auto == null || drillTap == null || increase == null)
            {
                return;
            }
            // Uses the drill-tap map itself; with no pairs the model logs an error and keeps no
            // spindles.
            s2zMap = drillTap.Map;
            if (s2zMap.Count == 0)
            {
                LogService.Log.Error(ResourceService.GetString("NcTune.DrillTap.NoEquipped"), null);
                return;
            }
            // Keeps State in step with the channel so bound views get change notifications.
            channel.StateChanged += (object o, ChannelStateChangedEventArgs arg) =>
            {

                var c = (o as Channel);
                if (c != null)
                {
                    State = c.State;
                }
            };
            /**
             * 求出主轴和驱动轴
             * 
             * **/
            spindles = new List<Axis>();
            SpindleEntities = new ObservableCollection<SpindleEntity>();
            // For each pair, registers zeroed baselines, empty curves, a pulse-display entity and
            // a Z axis name, so later lookups by these keys find an entry.
            foreach (var item in s2zMap)
            {
                Axis s = channel.Axes[item.Key];
                spindles.Add(s);
                lastSPulse.Add(item.Key, 0);
                lastZPulse.Add(item.Value, 0);
                baseSPulse.Add(item.Key, 0);
                baseZPulse.Add(item.Value, 0);
                FollowErrs.Add(item.Value, new List<Point>());
                ZVec.Add(item.Value, new List<Point>());
                SVec.Add(item.Key, new List<Point>());
                SpindleEntity entity = new SpindleEntity(s.Name, 0, 0);
                SpindleEntities.Add(entity);
                isFirst.Add(item.Key, false);
                AxisList.Add(channel.Axes[item.Value].Name);
            }
            // The map is not empty here, so AxisList[0] exists; setting it raises the start event
            // and queues the finish event.
            CurrentAxisName = AxisList[0];
            // Sized for four entries; RestartPulse and RefreshPulse index these arrays by position
            // in spindles.
            baseSFeedBackPos = new double[4];
            baseSSendPos = new double[4];
        }

        /// <summary>
        /// Called when this channel becomes active; Leave undoes it, so pulse refreshing runs only
        /// for the active model.
        /// </summary>
        public void Enter()
        {
            Runtime.Instance.Application.MajorTimer.IdleTick += MajorTimer_IdleTick;
        }

        public void Leave()
        {
            Runtime.Instance.Application.MajorTimer.IdleTick -= MajorTimer_IdleTick;
        }

        private void MajorTimer_IdleTick(object sender, EventArgs e)
        {
            RefreshPulse();
        }

        /// <summary>
        /// Takes the current positions as zero points for the pulse counters; called before a test
        /// or a jog.
        /// </summary>
        private void RestartPulse()
        {
            for (int i = 0; i < spindles.Count; i++)
            {
                baseSFeedBackPos[i] = spindles[i].MachineFeedback;
                baseSSendPos[i] = spindles[i].MachinePosition;
            }
        }
        private void RefreshPulse()
        {
            if (spindles == null)
            {
                return;
            }
            for (int i = 0; i < spindles.Count; i++)
            {
                // Pulses moved since RestartPulse: distance over PerPulse plus 0.5, truncated
                // toward zero. A move of 0.0123 with PerPulse 0.001 gives (int)12.8 = 12, and
                // -0.0123 gives (int)-11.8 = -11.
                SpindleEntities[i].FeedPulse = (int)((spindles[i].MachineFeedback - baseSFeedBackPos[i]) / spindles[i].PerPulse + 0.5);
                SpindleEntities[i].SendPulse = (int)((spindles[i].MachinePosition - baseSSendPos[i]) / spindles[i].PerPulse + 0.5);
            }
        }

        /// <summary>
        /// 开启计算任务
        /// </summary>
        private void StartCalcTask()
        {
            // Resets every pair before a test: marks the first sample as pending, clears curves,
            // zeroes speeds and errors, and restarts the x counter at 0.
            foreach (var item in s2zMap)
            {
                isFirst[item.Key] = true;
                SVec[item.Key].Clear();
                ZVec[item.Value].Clear();
                FollowErrs[item.Value].Clear();
                lastZPulse[item.Value] = channel.Axes[item.Value].MachineFeedback;
                lastSPulse[item.Key] = channel.Axes[item.Key].MachineFeedback;
                lastLogicSpeed[item.Value] = 0;
                lastRealSpeed[item.Value] = 0;
                lastError[item.Value] = 0;
                calcCount = 0;
            }
            // The flag has to be set before the task starts, or the loop would exit at once;
            // StartMonitor runs asynchronously, so samples may arrive only after the task is
            // running.
            calcTaskFlag = true;
            StartMonitor();
            // Drains queued samples in arrival order while the flag is set, and spins without
            // waiting when the queue is empty. Once the flag is cleared it stops the monitor and
            // raises DrillTapDebugFinished on this task's thread.
            Task.Factory.StartNew(() =>
            {
                while (calcTaskFlag) //停止标志位
                {
                    int[,] datum = null;
                    while (QueData.Count != 0 && QueData.TryDequeue(out datum))
                    {
                        CalcPointByMonitor(datum);
                    }

                }
                StopMonitor();
                DrillTapDebugFinished?.Invoke();
            }); //开启计算段数据任务
        }
        /// <summary>
        /// 停止计算任务
        /// </summary>
        private void StopCalcTask()
        {
            calcTaskFlag = false;//停止任务标志位
        }

        /// <summary>
        /// Only enqueues, so all calculation runs on the background task and not inside the monitor
        /// event.
        /// </summary>
        private void Monitor_DataDispatcher(object sender, DataDispatcherEventArg e)
        {
            foreach (int[,] data in e.Data)
                QueData.Enqueue(data);
        }

        private void CalcPointByMonitor(int[,] datum)
        {
            // User F over S, used in the spindle-to-Z ratio below; F 2000 and S 2000 give 1.
            var ratio = UserDrillGXXSpeed / UserDrillSpindleSpeed;
            foreach (var item in s2zMap)
            {
                var zPos = datum[channel.Axes[item.Value].Index, 0];
                var sPos = datum[channel.Axes[item.Key].Index, 0];
                // The first sample sets the last and base values, so the first speed points and
                // the first error are 0.
                if (isFirst[item.Key])
                {
                    isFirst[item.Key] = false;
                    lastZPulse[item.Value] = zPos;
                    lastSPulse[item.Key] = sPos;
                    baseZPulse[item.Value] = zPos;
                    baseSPulse[item.Key] = sPos;
                }
                // Z speed from the change in Z pulses: delta times FeedBackPerPulse times 60,
                // divided by T. For example, 100 pulses, 0.001 per pulse and T = 1 give 6.
                var temp = ((zPos - (int)lastZPulse[item.Value]) * channel.Axes[item.Value].FeedBackPerPulse * 60) / channel.Axes[item.Value].T;
                lastZPulse[item.Value] = zPos;
                Point zpoint = new Point(calcCount, temp);
                ZVec[item.Value].Add(zpoint);
                Axis sAxis = channel.Axes[item.Key];
                Axis zAxis = channel.Axes[item.Value];
                // Spindle counts per revolution come from EncoderPPR unless CommMode is 1, in
                // which case they are 2 to the EncodeDigit; Z always uses 2 to the EncodeDigit, so
                // 17 digits give 131072.
                int sPPR = sAxis.EncoderPPR;
                if (sAxis.CommMode == 1)
                {
                    sPPR = 1 << sAxis.EncodeDigit;
                }
                int zPPR = 1 << zAxis.EncodeDigit; //分辨率
                // Sign of the ratio: -1 times both encoder directions as ints, so two directions
                // of 1 give -1.
                int dir = -1 * (int)channel.Axes[item.Value].EncoderDirection * (int)channel.Axes[item.Key].EncoderDirection;
                // Trace: ratio 0.5, zPPR = sPPR = 131072, all gear terms 1 and ThreadPitch 1 give
                // num 65536 and den 131072, so s2zio = -0.5 when dir is -1.
                double num = ratio * zPPR * zAxis.GearRatioNum * sAxis.GearRatioDen;
                double den = zAxis.ThreadPitch * sPPR * sAxis.GearRatioNum * zAxis.GearRatioDen;
                double s2zio = dir * num / den;  //主轴指令位置转换成伺服轴指令数的转换比
                // Spindle pulses are converted to Z pulses through s2zio and then to a speed in
                // the same way as Z, so the two curves share units.
                var temp2 = ((sPos - (int)lastSPulse[item.Key]) * s2zio * channel.Axes[item.Value].FeedBackPerPulse * 60) / channel.Axes[item.Value].T;
                lastSPulse[item.Key] = sPos;
                Point spoint = new Point(calcCount, temp2);
                SVec[item.Key].Add(spoint);
                // Displacements since the first sample; the error is s2zio times the spindle
                // displacement, minus the Z displacement, in Z feedback units.
                int spos = sPos - baseSPulse[item.Key];
                int zpos = zPos - baseZPulse[item.Value];
                double err = (s2zio * spos - zpos) * channel.Axes[item.Value].FeedBackPerPulse; //跟随误差转化为mm
                // Scaled by 50 * 1000 for plotting, so an error of 0.001 plots as 50.
                Point p = new Point(calcCount, err * 50 * 1000);
                FollowErrs[item.Value].Add(p);
                // This sits inside the per-pair loop, so with two pairs one sample advances x by
                // two.
                calcCount++;//计算个数加1
            }
        }

        /// <summary>
        /// Builds the same three curves from polled feedback positions instead of monitor samples,
        /// using the timer interval in ms to get speeds per minute.
        /// </summary>
        private void CalcPointByNormal()
        {
            var interval = Runtime.Instance.Application.MajorTimer.InnerInterval; //系统周期，单位ms
            foreach (var item in s2zMap)
            {

                var sAxis = item.Key;
                var zAxis = item.Value;

                var zPos = channel.Axes[zAxis].MachineFeedback;
                zTotal += zPos - lastZPulse[zAxis];
                // A Z move of 0.05 in a 10 ms interval gives 0.05 / 10 * 1000 * 60 = 300.
                var zSpeed = ((zPos - lastZPulse[zAxis]) / interval) * 1000 * 60;
                // A zero step repeats the previous speed instead of plotting 0.
                if (zSpeed == 0)
                {
                    zSpeed = lastRealSpeed[zAxis];
                }
                Point zpoint = new Point(calcCount, zSpeed);
                ZVec[zAxis].Add(zpoint);
                lastZPulse[zAxis] = zPos;
                lastRealSpeed[zAxis] = zSpeed;
                var sPos = channel.Axes[sAxis].MachineFeedback;
                sTotal += sPos - lastSPulse[sAxis];
                // Spindle speed is negated, scaled by F over S and divided by 360 before it is
                // compared with Z speed.
                var sSpeed = -((sPos - lastSPulse[sAxis]) / interval) * 1000 * 60 * UserDrillGXXSpeed / UserDrillSpindleSpeed / 360;
                if (sSpeed == 0)
                {
                    // The held spindle speed is stored under the Z key, not the spindle key.
                    sSpeed = lastLogicSpeed[zAxis];
                }

                Point spoint = new Point(calcCount, sSpeed);
                SVec[sAxis].Add(spoint);
                lastSPulse[sAxis] = sPos;
                lastLogicSpeed[zAxis] = sSpeed;
                // The speed difference is multiplied by ShowSpeedRatio, so a difference of 0.001
                // plots as 5.
                lastError[zAxis] = (sSpeed - zSpeed) * ShowSpeedRatio;
                Point p = new Point(calcCount, lastError[zAxis]);
                FollowErrs[zAxis].Add(p);
                calcCount++;//计算个数加1
            }
        }

        /// <summary>
        /// Reconfigures the monitor off the calling thread. It stops the adapter, waits in 100 ms
        /// steps until it is idle and resets it, then sets option 161 on item 0 of both axes in
        /// each pair. The queue handler is attached before Start, so the first batch reaches the
        /// queue.
        /// </summary>
        public void StartMonitor()
        {
            new Action(() =>
            {
                adapter.Stop();
                while (adapter.IsBusy)
                {
                    System.Threading.Thread.Sleep(100);
                }
                adapter.Reset();

                foreach (var item in s2zMap)
                {
                    adapter.Axes[channel.Axes[item.Key].Index].Items[0].Option = 161;
                    adapter.Axes[channel.Axes[item.Value].Index].Items[0].Option = 161;
                }

                adapter.DataDispatcher += Monitor_DataDispatcher;
                adapter.Start();
            }).BeginInvoke(null, this);
        }


        /// <summary>
        /// The handler is detached before stopping, so later batches are not queued after the
        /// calculation loop has ended.
        /// </summary>
        public void StopMonitor()
        {
            adapter.DataDispatcher -= Monitor_DataDispatcher;
            adapter.Stop();
        }


        /// <summary>
        /// The getter reads the live channel state; the field only decides whether the setter
        /// raises a notification.
        /// </summary>
        public ChannelState State
        {
            get
            {
                return channel.State;
            }
            set
            {
                if (value == state)
                {
                    return;
                }
                state = value;
                RaisePropertyChanged(() => State);
            }
        }

        public double UserDrillDeepth
        {
            get
            {
                return userDrillDeepth;
            }
            set
            {
                if (userDrillDeepth == value)
                {
                    return;
                }

                // Depth must be between 0 and 50; a value outside that range throws with a
                // localized message and the old value stays.
                if (value < 0 || value > 50)
                {
                    throw new Exception(string.Format(ResourceService.GetString("NcTune.DrillTap.ParamSetError"), 0, 50));
                }

                userDrillDeepth = value;
                RaisePropertyChanged(() => UserDrillDeepth);
            }
        }

        public double UserDrillGXXSpeed
        {
            get
            {
                return userDrillGXXSpeed;
            }
            set
            {
                if (userDrillGXXSpeed == value)
                {
                    return;
                }
                // The upper bound is the smallest MaxVelocity times 60 among the mapped Z axes, so
                // 200 and 150 give 9000. A zero bound is replaced by the next axis's value; with
                // an empty map it stays 0 and every value throws.
                double maxSpeed = 0;
                foreach (var item in s2zMap)
                {
                    var maxSeepdTemp = channel.Axes[item.Value].MaxVelocity * 60;
                    if (maxSpeed == 0)
                    {
                        maxSpeed = maxSeepdTemp;
                    }
                    else if (maxSpeed > maxSeepdTemp)
                    {
                        maxSpeed = maxSeepdTemp;
                    }
                }

                if (value < 0.001 || value > maxSpeed)
                {
                    throw new Exception(string.Format(ResourceService.GetString("NcTune.DrillTap.ParamSetError"), 0.001, maxSpeed));
                }

                userDrillGXXSpeed = value;
                RaisePropertyChanged(() => UserDrillGXXSpeed);
            }
        }

        public double UserDrillSpindleSpeed
        {
            get
            {
                return userDrillSpindleSpeed;
            }
            set
            {
                if (userDrillSpindleSpeed == value)
                {
                    return;
                }

                // Same rule as the F bound, but over the spindle axes and with a lower limit of 1.
                double maxSpeed = 0;
                foreach (var item in s2zMap) //去最小的最大值
                {
                    var maxSeepdTemp = channel.Axes[item.Key].MaxVelocity * 60;
                    if (maxSpeed == 0)
                    {
                        maxSpeed = maxSeepdTemp;
                    }
                    else if (maxSpeed > maxSeepdTemp)
                    {
                        maxSpeed = maxSeepdTemp;
                    }
                }

                if (value < 1 || value > maxSpeed)
                {
                    throw new Exception(string.Format(ResourceService.GetString("NcTune.DrillTap.ParamSetError"), 1, maxSpeed));
                }

                userDrillSpindleSpeed = value;
                RaisePropertyChanged(() => UserDrillSpindleSpeed);
            }
        }

        public int UserDrillRepeatTimes
        {
            get
            {
                return userDrillRepeatTimes;
            }
            set
            {
                if (userDrillRepeatTimes == value)
                {
                    return;
                }

                // Repeat count must be between 1 and 9999; it becomes the K word of the generated
                // code.
                if (value < 1 || value > 9999)
                {
                    throw new Exception(string.Format(ResourceService.GetString("NcTune.DrillTap.ParamSetError"), 1, 9999));
                }

                userDrillRepeatTimes = value;
                RaisePropertyChanged(() => UserDrillRepeatTimes);
            }
        }

        public double UserDrillLoad
        {
            get
            {
                return userDrillLoad;
            }
            set
            {
                if (userDrillLoad == value)
                {
                    return;
                }

                // Load is checked against the depth at the moment it is set; changing the depth
                // later does not check it again.
                if (value < 0 || value > UserDrillDeepth)
                {
                    throw new Exception(string.Format(ResourceService.GetString("NcTune.DrillTap.ParamSetError"), 0, UserDrillDeepth));
                }

                userDrillLoad = value;
                RaisePropertyChanged(() => UserDrillLoad);
            }
        }

        /// <summary>
        /// Parameter paths for this channel's tapping forward gain and delay time, built from the
        /// channel name.
        /// </summary>
        public String DrillTapForwardGain { get => string.Format(Phoenix.Prefix_Sharp + "Pmts.Tapping_{0}.ForwardGain", channel.Name); }

        public String DrillTapDelayTime { get => string.Format(Phoenix.Prefix_Sharp + "Pmts.Tapping_{0}.DelayTime", channel.Name); }

        private ICommand doingDebugCommand;
        /// <summary>
        /// Created once and enabled only when no test or jog is running, the channel is idle and
        /// IsBreaked is false.
        /// </summary>
        public ICommand DoingDebugCommand
        {
            get
            {
                return doingDebugCommand ?? (doingDebugCommand = new RelayCommand(() =>
                {
                    // Starting is raised before any test setup begins.
                    DrillTapDebugStarting?.Invoke();
                    DoDrillTapAdjustTest();
                }, () =>
                {
                    return CurDebugState == DebugState.Normal && channel.State == ChannelState.Idle && !drillTap.IsBreaked;
                }));
            }
        }

        /// <summary>
        /// Order matters: the counters are zeroed and the calculation task started before the code
        /// runs, so early samples are captured; the end handler is attached before StartCode so the
        /// end of the test is seen.
        /// </summary>
        public void DoDrillTapAdjustTest()
        {
            RestartPulse();
            //页面刷新
            StartCalcTask();
            if (auto != null)
            {
                // Spindles are set to position mode before the generated code is loaded and
                // started.
                auto.TaskEndedEx += DrillTapAdjustTestFinished;

                SetMotionMode(MotionMode.Pos);
                auto.Code = GenerateDrillTapCode(UserDrillDeepth, UserDrillGXXSpeed, UserDrillSpindleSpeed, UserDrillRepeatTimes, UserDrillLoad);
                auto.StartCode = true;


            }
            CurDebugState = DebugState.DebugRunning;
        }

        /// <summary>
        /// Runs when the auto task ends; it detaches itself so each test handles only one end,
        /// stops the calculation loop and returns the state to Normal so the commands are enabled
        /// again.
        /// </summary>
        private void DrillTapAdjustTestFinished(int autoType)
        {
            auto.TaskEndedEx -= DrillTapAdjustTestFinished;
            StopCalcTask();
            CurDebugState = DebugState.Normal;

            SetMotionMode(MotionMode.Pos);
        }

        private ICommand rotaxClockwiseCommand;
        public ICommand RotaxClockwiseCommand
        {
            get
            {
                return rotaxClockwiseCommand ?? (rotaxClockwiseCommand = new RelayCommand(() =>
                {
                    RotaxCommand(true);
                }, () =>
                {
                    return CurDebugState == DebugState.Normal && channel.State == ChannelState.Idle && !drillTap.IsBreaked;
                }));
            }
        }

        private ICommand rotaxAnticlockwiseCommand;
        public ICommand RotaxAnticlockwiseCommand
        {
            get
            {
                return rotaxAnticlockwiseCommand ?? (rotaxAnticlockwiseCommand = new RelayCommand(() =>
                {
                    RotaxCommand(false);
                }, () =>
                {
                    return CurDebugState == DebugState.Normal && channel.State == ChannelState.Idle && !drillTap.IsBreaked;
                }));
            }
        }

        private double[] lastInc;
        private const double TestInstance = 720; //转过的距离
        private bool rawFollowStatus;
        /// <summary>
        /// Jogs only the first mapped spindle by TestInstance in increment mode, with following
        /// turned off. IncreaseStateChanged restores the saved distance and follow setting once the
        /// increment task goes idle.
        /// </summary>
        private void RotaxCommand(bool isClockwise)
        {
            rawFollowStatus = drillTap.IsFollowTap;
            drillTap.IsFollowTap = false; //进入非跟随状态
            if (lastInc == null)
            {
                // Sized by axis count because it is indexed by axis key.
                lastInc = new double[channel.Axes.Length];
            }

            if (increase != null)
            {
                RestartPulse();
                // Attached before the jog starts, so the return to idle is caught.
                increase.StateChanged += IncreaseStateChanged;
                SetMotionMode(MotionMode.Pos);

                channel.Mode = "Inc";
                foreach (var item in s2zMap)
                {
                    lastInc[item.Key] = increase[item.Key].Distance;
                    // The old distance is saved first so IncreaseStateChanged can put it back.
                    increase[item.Key].Distance = TestInstance;
                    if (isClockwise)
                    {
                        increase[item.Key].P = true;
                    }
                    else
                    {
                        increase[item.Key].N = true;
                    }
                    // Stops after the first pair, so only one spindle moves.
                    break;
                }
                CurDebugState = DebugState.RotationRunning;
            }
        }

        /// <summary>
        /// Applies the mode to every spindle axis; used before a test or jog and again after a test
        /// ends.
        /// </summary>
        private void SetMotionMode(MotionMode mode)
        {
            foreach (var s in spindles)
            {
                s.MotionMode = mode;
            }
        }

        /// <summary>
        /// Acts only when the increment task returns to Idle: it detaches itself, restores the
        /// first spindle's distance and the saved follow setting, and returns to Normal.
        /// </summary>
        private void IncreaseStateChanged(object sender, TaskStateChangedArgs e)
        {
            if (e.NewValue == TaskState.Idle)
            {
                increase.StateChanged -= IncreaseStateChanged;
                foreach (var item in s2zMap)
                {
                    increase[item.Key].Distance = lastInc[item.Key];
                    // Only the first mapped spindle was jogged and saved.
                    break;
                }
                CurDebugState = DebugState.Normal;
                drillTap.IsFollowTap = rawFollowStatus;
            }
        }

        private ICommand interruptCommand;
        /// <summary>
        /// Enabled only while a test or jog is running; it sets the channel's Stop flag.
        /// </summary>
        public ICommand InterruptCommand
        {
            get
            {
                return interruptCommand ?? (interruptCommand = new RelayCommand(() =>
                {
                    if (channel != null)
                    {
                        channel.Stop = true;
                    }
                }, () =>
                {
                    return CurDebugState != DebugState.Normal;
                }));
            }
        }

        private ICommand cancelCommand;
        /// <summary>
        /// Enabled only when the channel is idle and IsBreaked is set; it sets the drill-tap Reset
        /// flag.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(() =>
                {
                    drillTap.Reset = true;
                }, () =>
                {
                    return channel.State == ChannelState.Idle && drillTap.IsBreaked;
                }));

            }
        }
        private ICommand rollbackCommand;
        /// <summary>
        /// Same enable rule as cancel; it sets the drill-tap TapBack flag instead.
        /// </summary>
        public ICommand RollbackCommand
        {
            get
            {
                return rollbackCommand ?? (rollbackCommand = new RelayCommand(() =>
                {
                    drillTap.TapBack = true;
                }, () =>
                {
                    return channel.State == ChannelState.Idle && drillTap.IsBreaked;
                }));

            }
        }

        /// <summary>
        /// Selecting another Z axis raises Starting and queues Finished at Loaded priority, the
        /// same pattern as a channel switch.
        /// </summary>
        public String CurrentAxisName
        {
            get
            {
                return axis;
            }
            set
            {
                if (axis == value)
                {
                    return;
                }
                axis = value;
                DrillTapDebugStarting?.Invoke();
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(() =>
                {
                    DrillTapDebugFinished?.Invoke();
                }));

            }
        }
        /// <summary>
        /// Builds one incremental G84 block and adds Q only for a nonzero load: depth 10, F 2000, S
        /// 2000, K 1 and Q 0 give "G91 G84 Z-10 R0 P500 F2000 S2000 K1 ".
        /// </summary>
        private string GenerateDrillTapCode(double drillDepth, double f, double s, double k, double q)
        {
            string command = null;
            if (q == 0)
            {
                command = string.Format("G91 G84 Z{0} R0 P500 F{1} S{2} K{3} ", -drillDepth, f, s, k);
            }
            else
            {
                command = string.Format("G91 G84 Z{0} R0 P500 F{1} S{2} K{3} Q{4} ", -drillDepth, f, s, k, q);
            }
            return command;
        }
    }
}
