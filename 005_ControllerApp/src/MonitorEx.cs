/*
 * Runs servo monitoring across every controller that provides a "ServoMonitor" app and turns their
 * samples into aligned integer frames. Initialization builds a DataFifo sized all axes by four
 * slots, one InnerCollector per such controller, and the IsMonitor selection matrix. SetOption
 * marks axis/slot cells, Start starts every servo monitor with its collector, and incoming samples
 * flow through Write into the FIFO, whose dispatch event is re-raised as DataDispatcher. Stop
 * flushes the remaining samples with a forced dispatch and raises Stopped; a lost connection sets
 * an error code, stops monitoring and clears the selection. Initialization must come first, since
 * the other public methods throw otherwise.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.MotionControl.Core;

namespace ControllerApp
{
    /// <summary>
    ///Monitor扩展类，支持特性：
    /// 1.横跨多个控制器
    /// 2.实现对齐算法
    /// 3.结果保存为INT类型数据
    /// 4.不支持热插拔
    /// 5.目前支持的Monitor类型：
    ///     FBPOS-->MON_FEED,接入插槽0。
    /// 6.支持动态调整Monitor选项。
    /// </summary>
    public class MonitorEx
    {
        #region 常量定义
        /// <summary>
        /// Column count of IsMonitor and of the FIFO; a slot value cast to int indexes this
        /// dimension directly.
        /// </summary>
        internal const int SLOT_NUMBER = 4;
        private const string SERVO_MONITOR = "ServoMonitor";
        #endregion
        #region 成员变量
        //初始值属性字段
        private bool isInitialized = false;
        private DeviceManager deviceManager;
        private Dictionary<int, ServoMonitor> servoMonitors;
        private Dictionary<int, InnerCollector> innerCollectors;
        private DataFifo dataFifo;
        //标识符
        private bool hasOption = false;
        //控制switch状态位
        private ErrorCode errorCode = ErrorCode.None;
        //防止DataDispatch事件ing时Stop
        private int dispatchRunning = 0;
        //防止开启Monitor线程ing时调用Start
        private int startRunning = 0;
        #endregion
        #region 构造函数
        private MonitorEx()
        {
            this.servoMonitors = new Dictionary<int, ServoMonitor>();
            this.innerCollectors = new Dictionary<int, InnerCollector>();
        }
        #endregion
        #region 析构函数
        /// <summary>
        /// Detaches from connection events. If options are set and monitoring is still running, it
        /// tries a non-forced dispatch, so only fully aligned data is delivered.
        /// </summary>
        ~MonitorEx()
        {
            if (null != this.deviceManager)
            {
                this.deviceManager.ConnectionChanged -= this.OnConnectionChanged;
            }

            if (false == this.hasOption || true != this.IsBusy)
            {
                return;
            }

            this.dataFifo.TryDispatchData(false);
            this.dataFifo.DataDispatcher -= this.OnDataDispatch;
        }
        #endregion
        #region 单例读取
        private static readonly object locker = new object();

        private static volatile MonitorEx instance = null;

        public static MonitorEx Instance
        {
            get
            {
                // Double-checked locking; the volatile field makes the fully constructed instance
                // visible to other threads.
                if (null == instance)
                {
                    lock (locker)
                    {
                        if (null == instance)
                        {
                            instance = new MonitorEx();
                        }
                    }
                }

                return instance;
            }
        }
        #endregion

        #region 属性读取
        /// <summary>
        /// 是否处于忙状态，有一个控制器在监视，即是忙状态
        /// </summary>
        public bool IsBusy
        {
            get
            {
                // A single running monitor makes the whole object busy, which blocks Start and
                // SetOption.
                foreach (ServoMonitor sm in this.servoMonitors.Values)
                {
                    if (true == sm.IsMonitoring)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// MonitorMatrix 关注监控标记的轴和标记的矩阵;
        /// 若 IsMonitor[1,2]==true;
        /// 则表示axes[1]的监控类型为2
        /// </summary>
        internal bool[,] IsMonitor { get; set; }

        #endregion

        #region 事件
        /// <summary>
        /// 数据打包并分发。
        /// </summary>
        public event EventHandler<DataDispatcherEventArg> DataDispatcher;

        /// <summary>
        /// 终止时，触发该事件，暴露一个错误码
        /// </summary>
        public event Action<ErrorCode> Stopped;
        #endregion

        #region 方法
        /// <summary>
        /// 初始化MonitorEx
        /// </summary>
        /// <param name="deviceManager">设备管理器</param>
        /// <returns></returns>
        public ErrorCode Initialization(DeviceManager deviceManager)
        {
            // A repeated call returns None without looking at the device manager passed in.
            if (true == this.isInitialized)
            {
                return ErrorCode.None;
            }

            if (true == (null == deviceManager))
            {
                return ErrorCode.InvalidArgument;
            }
            else
            {
                this.deviceManager = deviceManager;
            }

            List<Controller> controllers = deviceManager.AxesCtrls;
            if (controllers == null || controllers.Count <= 0)
            {
                return ErrorCode.InvalidArgument;
            }

            // Set before scanning controllers. Controllers without a "ServoMonitor" app are left
            // out silently, and their axes later fail SetOption with InvalidController.
            this.isInitialized = true;

            // Rows cover every axis in Axes.Instance, not only those of monitored controllers, so
            // axis.Index serves directly as the row.
            this.dataFifo = new DataFifo(this, Axes.Instance.Length, SLOT_NUMBER);
            this.dataFifo.DataDispatcher += this.OnDataDispatch;
            this.IsMonitor = new bool[Axes.Instance.Length, SLOT_NUMBER];

            foreach (Controller ctrl in controllers)
            {
                object app = ctrl.GetApp(SERVO_MONITOR);
                if (null != app)
                {
                    this.servoMonitors.Add(ctrl.CtrlNo, (ServoMonitor)app);
                    this.innerCollectors.Add(ctrl.CtrlNo, new InnerCollector(ctrl, this.Write));              
                }
            }

            return ErrorCode.None;
        }

        /// <summary>
        /// 启动Monitor
        /// </summary>
        /// <returns></returns>
        public ErrorCode Start()
        {
            //防止重复调用
            if (1 == Interlocked.CompareExchange(ref startRunning, 1, 0))
            {
                return ErrorCode.Busy;
            }

            if (false == this.isInitialized)
            {
                this.startRunning = 0;
                throw new System.Exception("使用未初始化的监视器！");
            }

            if (false == this.deviceManager.IsOnline)
            {
                this.startRunning = 0;
                return ErrorCode.InvalidController;
            }

            if (true == this.IsBusy)
            {
                this.startRunning = 0;
                return ErrorCode.Busy;
            }

            this.hasOption = false;
            bool[,] matrix = this.IsMonitor;
            int upperbound0 = matrix.GetUpperBound(0);
            int upperbound1 = matrix.GetUpperBound(1);
            // The outer condition ends the scan once a selected cell is found; the inner break
            // only leaves the current row.
            for (int i = matrix.GetLowerBound(0); i <= upperbound0 && false == this.hasOption; i++)
            {
                for (int j = matrix.GetLowerBound(1); j <= upperbound1; j++)
                {
                    if (true == matrix[i, j])
                    {
                        this.hasOption = true;
                        break;
                    }
                }
            }

            if (false == this.hasOption)
            {
                this.startRunning = 0;
                return ErrorCode.NoOption;
            }

            // Samples left over from an earlier run are discarded, so the first frames of this run
            // line up.
            this.dataFifo.Reset();
            this.errorCode = ErrorCode.None;
            // Removing before adding keeps exactly one handler subscribed, even after repeated
            // starts.
            this.deviceManager.ConnectionChanged -= this.OnConnectionChanged;
            this.deviceManager.ConnectionChanged += this.OnConnectionChanged;
            foreach (KeyValuePair<int, ServoMonitor> sm in this.servoMonitors)
            {
                // Returns OperationFailed at the first controller that fails to start, without
                // trying the remaining ones.
                if (false == sm.Value.Start(this.innerCollectors[sm.Key]))
                {
                    this.startRunning = 0;
                    return ErrorCode.OperationFailed;
                }
            }

            this.startRunning = 0;
            return ErrorCode.None;
        }

        /// <summary>
        /// 停止监控
        /// </summary>
        /// <returns></returns>
        public ErrorCode Stop()
        {
            if (false == this.isInitialized)
            {
                throw new System.Exception("使用未初始化的监视器！");
            }

            // After this, a later disconnect no longer calls Stop.
            this.deviceManager.ConnectionChanged -= this.OnConnectionChanged;

            if (false == this.IsBusy)
            {
                return ErrorCode.None;
            }

            // A failing controller returns OperationFailed before the flush, so queued samples
            // stay in the FIFO and Stopped is not raised.
            foreach (ServoMonitor sm in this.servoMonitors.Values)
            {
                if (false == sm.Stop())
                {
                    return ErrorCode.OperationFailed;
                }
            }

            if (false == this.hasOption)
            {
                return ErrorCode.None;
            }

            // The forced dispatch delivers the remaining samples, trimmed to the shortest
            // monitored queue, before Stopped tells listeners the run has ended.
            this.dataFifo.TryDispatchData(true);
            this.Stopped?.Invoke(this.errorCode);
            return ErrorCode.None;
        }

        /// <summary>
        /// SetOption，允许SetOption无限次进而动态添加或者删除选项
        /// </summary>
        /// <param name="axis">轴名</param>(FBPOS,CMD)
        /// <param name="slot">插槽类型</param>(SLOT0,SLOT1)
        /// <param name="option">监视类型</param>(MON_FEED,MON_SEND)
        /// <returns></returns>
        public ErrorCode SetOption(Axis axis, MonitorSlot slot, MonitorOption option)
        {
            if (false == this.isInitialized)
            {
                throw new System.Exception("使用未初始化的监视器！");
            }

            if (true == this.IsBusy)
            {
                return ErrorCode.Busy;
            }

            if (false == this.servoMonitors.ContainsKey(axis.ControlIndex))
            {
                return ErrorCode.InvalidController;
            }

            if (false == Enum.IsDefined(typeof(MonitorSlot), slot))
            {
                return ErrorCode.InvalidSlot;
            }

            if (false == Enum.IsDefined(typeof(MonitorOption), option))
            {
                return ErrorCode.InvalidOption;
            }

            // MON_INVALID only clears the selection; nothing is sent to the controller.
            if (MonitorOption.MON_INVALID == option)
            {
                this.IsMonitor[axis.Index, (int)slot] = false;
                return ErrorCode.None;
            }

            // Slot 0 with MON_FEED and slot 1 with MON_SEND are accepted by marking the cell only,
            // with no controller SetOption call. Any other option on these two slots returns
            // InvalidSlot.
            if (MonitorSlot.Slot0 == slot && MonitorOption.MON_FEED == option)
            {
                this.IsMonitor[axis.Index, (int)slot] = true;
                return ErrorCode.None;
            }

            if (MonitorSlot.Slot1 == slot && MonitorOption.MON_SEND == option)
            {
                this.IsMonitor[axis.Index, (int)slot] = true;
                return ErrorCode.None;
            }

            if (MonitorSlot.Slot0 == slot || MonitorSlot.Slot1 == slot)
            {
                return ErrorCode.InvalidSlot;
            }

            // FEED and SEND belong to slots 0 and 1 only, so on any other slot they give
            // InvalidOption.
            if (MonitorOption.MON_FEED == option || MonitorOption.MON_SEND == option)
            {
                return ErrorCode.InvalidOption;
            }

            // Every remaining defined slot/option pair is sent to the axis's controller under its
            // TargetIndex, and then the cell is marked.
            this.servoMonitors[axis.ControlIndex].SetOption(axis.TargetIndex, (MONITOR_SLOT)slot, (byte)option);
            this.IsMonitor[axis.Index, (int)slot] = true;

            return ErrorCode.None;
        }

        /// <summary>
        /// 获取最新数据
        /// </summary>
        /// <param name="axis">轴名</param>(FBPOS,CMD)
        /// <param name="slot">插槽号</param>(SLOT0,SLOT1)
        /// <param name="data">要获取的数据</param>
        /// <returns></returns>
        public ErrorCode GetSnapshot(Axis axis, MonitorSlot slot, out int? data)
        {
            // Stays null on every return other than None.
            data = null;
            if (false == this.isInitialized)
            {
                throw new System.Exception("使用未初始化的监视器！");
            }

            if (false == this.servoMonitors.ContainsKey(axis.ControlIndex))
            {
                return ErrorCode.InvalidController;
            }

            if (false == Enum.IsDefined(typeof(MonitorSlot), slot))
            {
                return ErrorCode.InvalidSlot;
            }

            // Only selected cells can be read; an unselected cell returns InvalidSlot even when
            // the slot value itself is valid.
            if (false == this.IsMonitor[axis.Index, (int)slot])
            {
                return ErrorCode.InvalidSlot;
            }

            data = this.servoMonitors[axis.ControlIndex].GetLastData(axis.TargetIndex, (MONITOR_SLOT)slot);
            return ErrorCode.None;
        }
        #endregion
        #region helper函数
        /// <summary>
        /// 写FIFO中的值
        /// </summary>
        /// <param name="axes">Inner回调至此所在的collector对应的axes</param>
        /// <param name="slotIndex">插槽号</param>
        /// <param name="datas">每一个插槽内对应的值</param>
        private void Write(List<Axis> axes, int slotIndex, int[] datas)
        {
            if (ErrorCode.None != this.errorCode)
            {
                return;
            }

            foreach (Axis axis in axes)
            {
                // datas is indexed by the axis's position within its controller. An axis beyond
                // the array length, or whose cell is unselected, is skipped.
                if (axis.TargetIndex < datas.Length && this.IsMonitor[axis.Index, slotIndex])
                {
                    this.dataFifo.Enqueue(axis.Index, slotIndex, datas[axis.TargetIndex]);
                }
            }
        }

        /// <summary>
        /// Re-raises the FIFO's frames with this object as sender; with no subscriber, nothing
        /// happens.
        /// </summary>
        private void OnDataDispatch(object sender, DataDispatcherEventArg arg)
        {
            this.DataDispatcher?.Invoke(this, arg);
        }

        private void OnConnectionChanged(bool isConnected)
        {
            if (isConnected)
            {
                return;
            }

            // Set before Stop, so Stopped reports InvalidController and Write ignores samples that
            // are still arriving.
            this.errorCode = ErrorCode.InvalidController;
            this.Stop();
            // A fresh all-false matrix discards every selection, so options must be set again
            // before the next Start.
            this.IsMonitor = new bool[Axes.Instance.Length, SLOT_NUMBER];
        }
        #endregion
    }

    public class DataDispatcherEventArg : EventArgs
    {
        /// <summary>
        /// Each frame is indexed [axis index, slot], in the order samples were dequeued; the oldest
        /// frame is at the head.
        /// </summary>
        public Queue<int[,]> Data;

        public DataDispatcherEventArg(Queue<int[,]> data)
        {
            this.Data = data;
        }
    }
}
