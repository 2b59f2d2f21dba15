/*
 * Runs a controller-side fly-cut diagnosis on two or three axes and tracks their positions from
 * servo monitor readings. Launch must be called once with a DeviceManager; it fetches the
 * ServoMonitor and FlyCutDiagnosis apps from the first axis controller, and only then is isReady
 * set. Start, under AccessLocker, validates the axes, configures and starts the controller app,
 * and waits for it to reach RUN. It then takes the app's FIFO pointer, rebases the PulseToPos
 * converters with Reset and runs ReadThread on a task. Stop halts the app and waits for that task,
 * and FlushPos advances the converters from the latest monitor values.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.BusServo;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.MotionControl;

using MonitorData = System.Int32;
using FlyCutDiagnosisFifo = System.IntPtr;

namespace ControllerApp
{
    /// <summary>
    /// 朗达飞切诊断类
    /// </summary>
    public partial class FlyCutDiagnosis
    {
        /// <summary>
        /// At most X, Y and Z; this sizes Converts and the three-entry form of axisIndex.
        /// </summary>
        private const int MAX_AXIS_COUNT_SUPPORT = 3;
        private const byte INDEX_INVALIDE = 255;
        const string flyCutAppName = "FlyCutDiagnosis";
        const string servoMonitorAppName = "ServoMonitor";

        #region 功能实现相关
        Task task;
        object AccessLocker = new object();
        ServoMonitor servoMonitor;
        Bravevia.MotionControl.FlyCutDiagnosis app;
        bool isReady = false;
        Axes axes;
        /// <summary>
        /// Pointer taken from the controller app once it is running; Start rejects a zero value.
        /// </summary>
        FlyCutDiagnosisFifo diagnosisFifo = FlyCutDiagnosisFifo.Zero;
        /// <summary>
        /// One converter per slot of axisIndex: 0 is X, 1 is Y, and 2 is Z when present; all three
        /// are created in Launch.
        /// </summary>
        PulseToPos[] Converts = new PulseToPos[MAX_AXIS_COUNT_SUPPORT];
        /// <summary>
        /// Axis indexes passed to Configure, with two entries without Z and three with Z; Reset and
        /// FlushPos walk it, so its length decides whether Z is handled.
        /// </summary>
        byte[] axisIndex;
        #endregion

        /// <summary>
        /// A concurrent queue, so it can be filled and drained from different threads; Reset
        /// empties it on every start that gets that far.
        /// </summary>
        public ConcurrentQueue<FlyCutDiagnosisData> FlyCutDatas { get; private set; }

        public FlyCutDiagnosis()
        {
            FlyCutDatas = new ConcurrentQueue<FlyCutDiagnosisData>();
        }

        public void Launch(DeviceManager manager)
        {
            // A missing manager or an empty controller list throws, but a controller without the
            // needed apps only logs, leaving the instance not ready.
            if (manager  == null)
            {
                throw new ArgumentNullException("manager");
            }
            var ctrls = manager.AxesCtrls;
            if (ctrls ==null ||ctrls.Count == 0)
            {
                throw new System.InvalidOperationException("controllers");
            }
            // Only the first controller is used.
            var ctrl = ctrls.First();
            if (ctrl == null)
            {
                throw new System.OperationCanceledException("朗达对象为空");
            }
            servoMonitor = (ServoMonitor)ctrl.GetApp(servoMonitorAppName);
            app = (Bravevia.MotionControl.FlyCutDiagnosis)ctrl.GetApp(flyCutAppName);

            if (servoMonitor == null || app == null)
            {
                Log.Inner("控制器" + ctrl.TypeName + "不支持飞切诊断");
                return;
            }
            for (int i = 0; i < MAX_AXIS_COUNT_SUPPORT; i++)
            {
                Converts[i] = new PulseToPos();
            }
            // isReady is set after the converters exist, so Start never finds a ready instance
            // without them.
            isReady = true;
            axes = Axes.Instance;
        }

        #region 单件相关
        private static readonly object locker = new object();
        private static FlyCutDiagnosis instance = null;

        /// <summary>
        /// 飞切诊断单件实例
        /// </summary>
        public static FlyCutDiagnosis Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test keeps two racing threads from both constructing it.
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new FlyCutDiagnosis();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// Written by Start and Stop; RUNING blocks a second start, and only RUNING allows a stop.
        /// </summary>
        public State State { get; set; }

        /// <summary>
        /// 启动飞切诊断
        /// </summary>
        /// <param name="xIndex">X轴整体索引</param>
        /// <param name="yIndex">Y轴整体索引</param>
        /// <param name="zIndex">Z轴整体索引</param>
        /// <returns>是否启动成功</returns>
        public bool Start(int xIndex, int yIndex, int zIndex = -1)
        {
            // Start and Stop share AccessLocker, so neither can interleave with the other.
            lock (AccessLocker)
            {
                try
                {
                    if (!isReady)
                    {
                        Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.UnLaunch", "飞切诊断未就绪"), "ControllerApp");
                        State = State.EXCEPTION;
                        return false;
                    }

                    if (State == State.RUNING)
                    {
                        Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.AlreadyRunning", "飞切诊断正在运行，不可重复开启"), "ControllerApp");
                        return false;
                    }

                    // zIndex -1 means no Z axis; any other Z value, like X and Y, must be a valid
                    // index into axes.
                    if (xIndex < 0 || xIndex >= axes.Length || yIndex < 0 || yIndex >= axes.Length || zIndex < -1 || zIndex >= axes.Length)
                    {
                        Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.AxisIndexOutOfRange", "轴索引超出范围"), "ControllerApp");
                        State = State.EXCEPTION;
                        return false;
                    }

                    // Every chosen axis must be on controller 0.
                    if (axes[xIndex].ControlIndex != 0 || axes[yIndex].ControlIndex != 0 || (zIndex != -1 && axes[zIndex].ControlIndex != 0))
                    {
                        Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.AxisNotSupport", "存在不支持飞切诊断的轴"), "ControllerApp");
                        State = State.EXCEPTION;
                        return false;
                    }

                    State = State.STARTING;
                    // 配置
                    if (zIndex == -1)
                    {
                        // Without Z the array has two entries; with Z it has three and Z takes
                        // slot 2, which Reset and FlushPos treat specially.
                        axisIndex = new byte[2];
                    }
                    else
                    {
                        axisIndex = new byte[MAX_AXIS_COUNT_SUPPORT];
                        axisIndex[2] = (byte)zIndex;
                    }
                    axisIndex[0] = (byte)xIndex;
                    axisIndex[1] = (byte)yIndex;
                    if (!app.Configure(axisIndex))
                    {
                        Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.ConfigFailed", "飞切诊断配置轴失败"), "ControllerApp");
                        State = State.EXCEPTION;
                        return false;
                    }

                    // 启动飞切诊断
                    if (!app.TryStartDiagnose())
                    {
                        Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.StartFailed", "飞切诊断启动失败"), "ControllerApp");
                        State = State.EXCEPTION;
                        return false;
                    }

                    // 超时等待飞切诊断启动成功
                    if (!SpinWait.SpinUntil(() =>
                    {
                        return app.DiagnosisState == Bravevia.MotionControl.FlyCutDiagnosis.DIAGNOSIS_STEP.RUN;
                    }, 5000))
                    {
                        Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.TimeOutStartFailed", "等待超时，飞切诊断启动失败"), "ControllerApp");
                        State = State.EXCEPTION;
                        return false;
                    }

                    diagnosisFifo = app.FlyCutDiagnosisFifo;
                    // A zero pointer throws, and the catch below turns that into a logged failure
                    // with State EXCEPTION.
                    if (diagnosisFifo == FlyCutDiagnosisFifo.Zero)
                    {
                        throw new ArgumentNullException("diagnosisFifo");
                    }
                    // The converters are rebased and the queue cleared before the reader task
                    // starts, so the task begins with fresh state.
                    Reset();
                    task = new Task(ReadThread);
                    task.Start();
                    // State becomes RUNING only after the task has been started.
                    State = State.RUNING;
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.StartFailed", "飞切诊断启动失败"), "ControllerApp");
                    Log.Inner(ex.Message + "\r\n" + ex.StackTrace);
                    State = State.EXCEPTION;
                    return false;
                }
            }
        }

        /// <summary>
        /// 停止飞切诊断
        /// </summary>
        /// <returns>是否停止成功</returns>
        public bool Stop()
        {
            lock (AccessLocker)
            {
                try
                {
                    if (State != State.RUNING)
                    {
                        Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.NotRunnningCannotStop", "飞切诊断未启动, 不能停止"), "ControllerApp");
                        return false;
                    }

                    if (!app.TryStopDiagnose())
                    {
                        Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.StopFailed", "飞切诊断停止失败"), "ControllerApp");
                        State = State.EXCEPTION;
                        return false;
                    }
                    // State is IDLE before the task is awaited. If the wait exceeds 3000 ms, State
                    // becomes EXCEPTION and the task is left undisposed.
                    State = State.IDLE;

                    // 超时等待读内存块线程结束
                    if (!task.Wait(3000))
                    {
                        Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.StopFailed", "飞切诊断停止失败"), "ControllerApp");
                        State = State.EXCEPTION;
                        return false;
                    }
                    task.Dispose();
                    return true;
                }
                catch (Exception ex)
                {
                    Log.Error(Localizer.LS("ControllerApp.FlyCutDiagnosis.StopFailed", "飞切诊断停止失败"), "ControllerApp");
                    Log.Inner(ex.Message + "\r\n" + ex.StackTrace);
                    State = State.EXCEPTION;
                    return false;
                }
            }
        }

        /// <summary>
        /// 根据监视量当前值更新基础脉冲值、累计值
        /// </summary>
        private void Reset()
        {
            // For X and Y, the current USER1 reading becomes the accumulated pulse, and the base
            // is chosen so the converter reproduces the axis Position. With Position 10.0025,
            // FeedBackPerPulse 0.001, direction 1 and reading 50000, (long)10002.5 = 10002 gives
            // base 39998, and (50000 - 39998) * 0.001 = 10.002.
            for (int i = 0; i < axisIndex.Length; i++)
            {
                if (i != 2)
                {
                    int sp = servoMonitor.GetLastData(axes[axisIndex[i]].TargetIndex, MONITOR_SLOT.USER1);
                    long bp = sp - (long)(axes[axisIndex[i]].Position / axes[axisIndex[i]].FeedBackPerPulse) * (int)axes[axisIndex[i]].EncoderDirection;
                    Converts[i].Reset(bp, sp, axes[axisIndex[i]].FeedBackPerPulse, (int)axes[axisIndex[i]].EncoderDirection);
                }
                else
                {
                    // Z uses the axis's own base and feedback pulse counts instead of a monitor
                    // reading.
                    Converts[i].Reset(axes[axisIndex[i]].BaseFeedbackPulse, axes[axisIndex[i]].FeedBackPulse, axes[axisIndex[i]].FeedBackPerPulse, (int)axes[axisIndex[i]].EncoderDirection);
                }
            }

            //将之前的所有数据都丢弃
            while (!FlyCutDatas.IsEmpty)
            {
                FlyCutDiagnosisData cur;
                FlyCutDatas.TryDequeue(out cur);
            }
        }

        /// <summary>
        /// 根据最新监视量值更新脉冲数
        /// </summary>
        private void FlushPos()
        {
            // X and Y read the USER1 slot, as in Reset, while Z reads the PFEED slot.
            for (int i = 0; i < axisIndex.Length; i++)
            {
                int sp = servoMonitor.GetLastData(axes[axisIndex[i]].TargetIndex, i == 2 ? MONITOR_SLOT.PFEED : MONITOR_SLOT.USER1);
                // UpdatePulse adds the difference between the new 32-bit reading and the low 32
                // bits of the accumulated value. Because the int subtraction wraps, a reading that
                // goes from int.MaxValue to int.MinValue still advances the total by 1.
                Converts[i].UpdatePulse(sp);
            }
        }
    }
}
