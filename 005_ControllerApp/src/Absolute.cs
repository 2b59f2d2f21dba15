/*
 * Reads absolute encoder positions for a chosen set of axes and uses them either to set a new
 * datum (reference) or to correct axis coordinates against a stored datum. A comma-separated mask
 * of axis indices, assigned to SetDatum or Adjust, is parsed into per-controller groups. A
 * background task then disables feedback, resets bus multi-turn encoders where needed, asks each
 * controller's AbsEncoder app to read, polls for completion and applies DoDatum or DoAdjust per
 * axis. An int flag claimed through Interlocked lets only one operation run at a time, and Adjust
 * requests arriving while busy are queued and replayed by a timer. Initialization must run before
 * either setter, because it supplies the axes, controllers, encoders and timer.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.MotionControl;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.BusServo;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Core.Spindle;

namespace ControllerApp
{
    /// <summary>
    /// Operations are triggered by assigning a mask string to write-only properties, and progress
    /// is reported through DatumState/AdjustState plus the start, end and lock-form events.
    /// </summary>
    public class Absolute : SerializableObjectBase, IDisposable
    {
        /// <summary>
        /// Created stopped in Initialization; it is started with a 100 ms period only when an
        /// Adjust request is queued while another operation runs, and TimerTicket stops it again
        /// once the queue is empty.
        /// </summary>
        Timer timer;
        /// <summary>
        /// Milliseconds DoAdjust sleeps before it reads any pulses, while feedback on the selected
        /// axes is already disabled; the default is 1000.
        /// </summary>
        public int AxisEnableDelay { get; set; } = 1000;
        public Absolute():base("Absolute")
        {
            // Holds, per axis index, the position read just before correction, so the success
            // message can show coordinates from before and after.
            unadjustedPos = new Dictionary<int, double>();
            locker = new object();
        }
        /// <summary>
        /// Set from the background task as it moves from Reading to Correcting to Succeed or
        /// Failed; an exception in the task leaves it at the last state reached.
        /// </summary>
        public AbsState DatumState { get; private set; }
        public AbsState AdjustState { get; private set; }
        public string DatumMap { get; private set; }
        /// <summary>
        /// Compared with the mask of an incoming Adjust request while busy, to decide whether that
        /// request is queued.
        /// </summary>
        public string AdjustMap { get; private set; }
        /// <summary>
        /// Distinct ChannelId values of the axes in the last successfully parsed mask, in order of
        /// first appearance; it is replaced only when a whole mask parses without error.
        /// </summary>
        public List<int> ReadGroup { get; private set; }
        /// <summary>
        /// When true on a physical device, DoAdjust does not correct axes itself but passes each
        /// delta to GetIsOutLimit, and axes that fail the check are flagged and reported instead of
        /// adjusted.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameIsInspecting, 检查轴的前后位置差是否过大}")]
        [Attr("Desc", "${LS:Param.DescIsInspecting, 是否检测轴的位置差。是: 启用；否: 不启用。}")]
        [Attr("Tag", "Manufacturer, AX")]

        public bool IsInspecting { get; set; }//是否检查轴的误差
        /// <summary>
        /// DoAdjust receives this value and clears it after a manual run, so each manual adjustment
        /// must set it again.
        /// </summary>
        public bool IsManualAdjust { get; set; }//是否为手动校准
        const string ABSOLUTENAME = "AbsEncoder";
        /// <summary>
        /// Compared in WaitStable with the pulse change over 200 ms times FeedBackPerPulse: 3
        /// pulses at 0.005 per pulse give 0.015, above 0.01, so the axis counts as moving.
        /// </summary>
        const double DISTANCE_TOLERANCE = 0.01;//带编码器 轴在静止检测超过10微米认为是误差
        /// <summary>
        /// Used instead of DISTANCE_TOLERANCE when the axis is a ServoSpindle.
        /// </summary>
        const double ANGLE_TOLERANCE = 1;//主轴静止检测超过了1个脉冲认为是误差
        Axes axes;
        List<Controller> controllers;
        /// <summary>
        /// One slot per controller, at the same index as in controllers; a slot stays null when
        /// that controller has no AbsEncoder app, which CheckCtrlApp tests.
        /// </summary>
        AbsEncoder[] absEncoders;
        /// <summary>
        /// Pending Adjust masks, guarded by locker and consumed oldest-first by TimerTicket; each
        /// mask appears at most once.
        /// </summary>
        List<string> adjustMaps;
        Dictionary<int, double> unadjustedPos;
        /// <summary>
        /// 0 when idle, 1 while an operation runs; claimed with Interlocked.CompareExchange and
        /// released on the main thread after the task finishes, or directly when parsing fails.
        /// </summary>
        int isRunning;
        /// <summary>
        /// True while the timer is ticking to drain adjustMaps; read and written only under locker.
        /// </summary>
        bool isWaiting;
        private object locker;
        /// <summary>
        /// Taken from the #Device0 object's IsPhysicalDevice, false when no such device exists;
        /// inspection in DoAdjust runs only when this is true.
        /// </summary>
        bool isRealDevice;
        /// <summary>
        /// Each call appends the controllers to the shared ControllerInfo.Controllers list and
        /// rebuilds the encoder table, states, queue and timer.
        /// </summary>
        public void Initialization(Axes axes, List<Controller> controllers)
        {
            this.axes = axes;
            this.controllers = controllers;
            absEncoders = new AbsEncoder[controllers.Count];
            ControllerInfo.Controllers.AddRange(controllers);
            Device device = Phoenix.GetObject("#Device0") as Device;
            isRealDevice = device != null ? device.IsPhysicalDevice : false;
            // A controller without an AbsEncoder app keeps a null slot, so ReadAbs later refuses
            // Normal controllers at that index.
            for (int i = 0; i < controllers.Count; i++)
            {
                absEncoders[i] = null;
                object o = controllers[i].GetApp(ABSOLUTENAME);
                if (null != o)
                {
                    absEncoders[i] = (AbsEncoder)o;
                }
            }
            Load = true;
            ReadGroup = new List<int>();
            DatumState = AbsState.Idle;
            AdjustState = AbsState.Idle;
            adjustMaps = new List<string>();
            // Due time and period are both infinite, so no tick happens until Adjust queues a
            // request.
            timer = new Timer(o => { TimerTicket(); }, null, Timeout.Infinite, Timeout.Infinite);
        }

        #region 单实例

        private static Absolute instance = null;
        /// <summary>
        /// Creates the instance lazily on first access; the constructor is public as well, so other
        /// instances can still be made.
        /// </summary>
        public static Absolute Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Absolute();
                }
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// Assigning a mask returns at once; reading and datum setting run on a thread-pool task,
        /// and the result is visible only through DatumState and the end event.
        /// </summary>
        public string SetDatum
        {
            set
            {
                // Atomically claims the busy flag; if another operation already holds it, this
                // request is dropped with a warning rather than queued.
                if (1 == Interlocked.CompareExchange(ref isRunning, 1, 0))
                {
                    Log.Warning(string.Format(Localizer.LS("APP.IsAbsoluting", "正在获取绝对值，请勿重复执行！")));
                    return;
                }

                // No task has started yet, so the flag is released here directly.
                if (!TryGetCtrlAxisMap(value, out List<ControllerInfo> ctrlAxisMap))
                {
                    isRunning = 0;
                    return;
                }

                RaiseReadAbsStarting();

                int lockId = -1;
                // lockId is captured by this closure and by the one in the finally block, so the
                // lock form shown here is the one closed later; a subscribed ReadAbsLockForm
                // handler replaces the lock form entirely.
                Runtime.Instance.Application.PostMajor(o =>
                {
                    if (ReadAbsLockForm != null)
                        ReadAbsLockForm(true);
                    else
                        lockId = LockForm.Show(msg: string.Format(Localizer.LS("APP.Absolute", "读取绝对值中...")));
                }, null);

                DatumState = AbsState.Reading;
                DatumMap = value;
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Feedback stays disabled on the selected axes until the finally block
                        // turns it back on, whether the run succeeds, fails or throws.
                        SetFeedbackEnable(ctrlAxisMap, false);
                        //读取绝对值
                        if (!ReadAbs(ctrlAxisMap))
                        {
                            DatumState = AbsState.Failed;
                            return;
                        }
                        //设定基准
                        DatumState = AbsState.Correcting;
                        if (DoDatum(ctrlAxisMap))
                        {
                            DatumState = AbsState.Succeed;
                        }
                        else
                        {
                            DatumState = AbsState.Failed;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Warning(ex.Message);
                    }
                    finally
                    {
                        SetFeedbackEnable(ctrlAxisMap, true);
                        Thread.Sleep(100);//保持读取绝对值对话框 100ms 关闭后，对轴线程生效
                        Runtime.Instance.Application.SendMajor(o =>
                        {
                            if (ReadAbsLockForm != null)
                                ReadAbsLockForm(false);
                            else
                            LockForm.Close(lockId);
                        }, null);
                        RaiseReadAbsEnded();
                        // The flag is released by posting to the main thread, after the lock form
                        // has been closed; only then can TimerTicket start a queued Adjust.
                        Runtime.Instance.Application.PostMajor(o =>
                        {
                            isRunning = 0;
                        }, null);
                    }
                });
            }
        }
        /// <summary>
        /// Same flow as SetDatum, but it corrects coordinates against an existing datum, and
        /// requests that arrive while busy can be queued instead of dropped.
        /// </summary>
        public string Adjust
        {
            set
            {
                if (1 == Interlocked.CompareExchange(ref isRunning, 1, 0))//正在执行
                {
                    // While busy, a request is queued only when the adjust state's numeric value
                    // is above 1 or its mask differs from AdjustMap; otherwise it is dropped
                    // silently.
                    if ((int)AdjustState > 1|| value != AdjustMap)//重复操作校准，并且上次校准未成功
                    {
                        lock (locker)
                        {
                            // Removing before adding keeps each mask in the queue only once and
                            // moves a repeated one to the end.
                            if (adjustMaps.Contains(value))
                            {
                                adjustMaps.Remove(value);
                            }
                            adjustMaps.Add(value);
                            // Only the first queued request starts the timer; later ones just join
                            // the list it already drains.
                            if (!isWaiting)
                            {
                                isWaiting = true;
                                timer.Change(100, 100);
                            }
                        }
                    }
                    return;
                }

                if (!TryGetCtrlAxisMap(value, out List<ControllerInfo> ctrlAxisMap))
                {
                    isRunning = 0;
                    return;
                }

                RaiseReadAbsStarting();

                int lockId = -1;
                Runtime.Instance.Application.PostMajor(o =>
                {
                    if (ReadAbsLockForm != null)
                        ReadAbsLockForm(true);
                    else
                        lockId = LockForm.Show(msg: string.Format(Localizer.LS("APP.Absolute", "读取绝对值中...")));
                }, null);

                AdjustState = AbsState.Reading;
                AdjustMap = value;
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        SetFeedbackEnable(ctrlAxisMap, false);
                        //读取绝对值
                        if (!ReadAbs(ctrlAxisMap))
                        {
                            AdjustState = AbsState.Failed;
                            return;
                        }
                        //校准
                        AdjustState = AbsState.Correcting;
                        if (DoAdjust(ref ctrlAxisMap,IsManualAdjust))
                        {
                            AdjustState = AbsState.Succeed;
                        }
                        else
                        {
                            AdjustState = AbsState.Failed;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Warning(ex.Message);
                    }
                    finally
                    {
                        SetFeedbackEnable(ctrlAxisMap, true);
                        Thread.Sleep(100);//保持读取绝对值对话框 100ms 关闭后，对轴线程生效
                        Runtime.Instance.Application.SendMajor(o =>
                        {
                            if (ReadAbsLockForm != null)
                                ReadAbsLockForm(false);
                            else
                            LockForm.Close(lockId);
                        }, null);
                        RaiseReadAbsEnded();
                        Runtime.Instance.Application.PostMajor(o =>
                        {
                            isRunning = 0;
                        }, null);
                    }
                });
            }
        }
        /// <summary>
        /// Samples FeedBackPulse twice, 200 ms apart, converts the difference to distance or angle
        /// with FeedBackPerPulse and compares it with the matching tolerance; bus-controller axes
        /// that are not spindles must also report servo-on. Each call costs at least 200 ms.
        /// </summary>
        private bool WaitStable(int axisIndex)
        {
            ServoManager servos = BusServo.Servos;
            long readFirts = axes[axisIndex].FeedBackPulse;
            Thread.Sleep(200);
            long readSecond = Math.Abs(axes[axisIndex].FeedBackPulse - readFirts);
            if (axes[axisIndex] is ServoSpindle)
            {
                if (readSecond * axes[axisIndex].FeedBackPerPulse > ANGLE_TOLERANCE)
                {
                    return false;
                }
            }
            else
            {
                if (controllers[axes[axisIndex].ControlIndex].IsBusController)
                {
                    if (!servos[axisIndex].IsSVON)
                    {
                        return false;
                    }
                }
                //读取脉冲信号单位转为长度
                if (readSecond * axes[axisIndex].FeedBackPerPulse > DISTANCE_TOLERANCE)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 读取/校准绝对值开始事件。
        /// </summary>
        public event EventHandler ReadAbsStarting;
        /// <summary>
        /// 读取/校准绝对值结束事件。
        /// </summary>
        public event EventHandler ReadAbsEnded;
        /// <summary>
        /// Receives true when a read starts and false when it ends; subscribing replaces the
        /// default lock form.
        /// </summary>
        public delegate void ReadAbsEventHandler(bool isWorking);
        /// <summary>
        /// 读取/校准绝对值时锁定界面事件。
        /// </summary>
        public event ReadAbsEventHandler ReadAbsLockForm;
        /// <summary>
        /// First pass, per axis: skip and mark failure when no datum exists or the pulse read
        /// fails, skip without marking failure when the axis is not still, record the pre-adjust
        /// position, then either inspect or call Axis.DoAdjust with the computed delta. Second pass
        /// sets the reference for accepted axes and logs coordinates. Returns false if any axis
        /// lacked a datum, failed to read or exceeded the limit under inspection.
        /// </summary>
        private bool DoAdjust(ref List<ControllerInfo> ctrlAxisMap,bool isManual)
        {
            // isReset is never changed, so isValid becomes true as soon as any axis is accepted.
            bool isReset = true;
            bool isData = true;
            bool isValid = false;
            List<int> adjustIndex = new List<int>();
            Thread.Sleep(AxisEnableDelay);
            foreach (var item in ctrlAxisMap)
            {
                // Counts the position inside item.AxisIndex, including skipped axes, so
                // FeedbackPulse[iAxis] is the snapshot taken for this same axis during parsing.
                int iAxis = -1;
                foreach (var i in item.AxisIndex)
                {
                    iAxis++;
                    if (!(axes[i]).IsBasePulseValid)
                    {
                        isData = false;
                        Log.Warning(string.Format(Localizer.LS("APP.AxisNotDatum", "{0}轴未设定基准！"), axes[i].Name));
                        continue;
                    }
                    ushort cycle = 0;
                    Int64 nonCycle = 0;
                    if (!GetPulse(i, item.Type, ref cycle, ref nonCycle))//获取绝对式编码器脉冲
                    {
                        isData = false;
                        Log.Warning(string.Format(Localizer.LS("APP.AbsDataError", "{0}轴获取绝对值数据错误！"), axes[i].Name));
                        continue;
                    }
                    if (!WaitStable(i))//等待静止稳定，提高校准精度
                    {
                        Log.Warning(string.Format(Localizer.LS("ControllerApp.Absolute.AxisUnstable", "{0}轴处于非稳定状态，待轴静止后再执行手动校准"), axes[i].Name), "ControllerApp");
                        continue;
                    }
                    if (unadjustedPos.ContainsKey(i) )
                        unadjustedPos[i] = MotionControlCore.MCC.GetPosition(i);
                    else
                    {
                        double pos = MotionControlCore.MCC.GetPosition(i);
                        unadjustedPos.Add(i, pos );
                    }
                    if (IsInspecting && isRealDevice)
                    {
                        // A true result from GetIsOutLimit puts the axis on the reference list; a
                        // false result flags it, raises a state warning and makes the run report
                        // failure, and in both cases Axis.DoAdjust is not called.
                        if(axes[i].GetIsOutLimit(GetDeltaPulse(i, item.Type, item.FeedbackPulse[iAxis],cycle,nonCycle),isManual))
                        {
                            adjustIndex.Add(i);
                            isValid |= isReset;
                        }
                        else
                        {
                            // The warning is raised only when the flag changes, so repeated
                            // adjustments of an out-of-limit axis do not raise the state again.
                            if(!axes[i].IsOutLimit)
                            {
                                axes[i].IsOutLimit = true;
                                string msg = string.Format(Localizer.LS("App.AdjustIsSafe.OutOfLimit", "{0}轴移动量{1}mm超过误差范围，请确认当前位置是否安全，并手动校准坐标。"), axes[i].Name, Bravevia.Phoenix.Library.Math.Round(axes[i].LastRange));
                                // The key APP.BeyondLimit plus axis index matches the Log.StateOut
                                // call that later closes this state once a reference is set.
                                Log.StateIn("Warning", $"APP.BeyondLimit{ axes[i].Index}", msg);
                            }
                            
                            isData = false;
                        }
                        continue;
                    }
                    if (axes[i].DoAdjust(GetDeltaPulse(i, item.Type, item.FeedbackPulse[iAxis], cycle, nonCycle)))//执行校准
                    {
                        adjustIndex.Add(i);
                        isValid |= isReset;
                    }
                }
            }
            // Accepted axes are reported to the vertical compensator before any reference is set,
            // followed by a 150 ms pause.
            if (isValid)
            {
                MCC.Instance.CompensatorVerticalData.OnAdjusted(adjustIndex);
                Thread.Sleep(150);
            }
            foreach (var i in adjustIndex)
            {
                // Stays long.MaxValue, and is logged that way, when the axis has no valid datum.
                long basePulse = long.MaxValue;
                double pos = MotionControlCore.MCC.GetPosition(i);
                if (axes[i].IsBasePulseValid)
                {
                    basePulse = GetCurrentBasePulse(i);
                }
                // A manual adjust under inspection sets the reference even for a flagged axis,
                // clears the flag and closes its warning state.
                if(isManual && axes[i].IsOutLimit && IsInspecting)
                {
                    if (axes[i].DoSetReference())//设定基准
                    {
                        axes[i].IsOutLimit = false;
                        string title = string.Format(Localizer.LS("APP.AdjustResult", "{0}轴校准成功。"), axes[i].Name);
                        string detail = string.Format(Localizer.LS("APP.AdjustResultSource", "校准前的坐标为：{0}，\n校准后的坐标为：{1}，\n基准脉冲数为：{2}，\n反馈脉冲数为：{3}。"), unadjustedPos[i], pos, basePulse, axes[i].FeedBackPulse);
                        Log.StateOut("Information", $"APP.BeyondLimit{axes[i].Index}", title, detail);
                        continue;
                    }
                    else
                    {
                        Log.Warning(string.Format(Localizer.LS("APP.AdjustFail", "{0}轴校准失败！"), axes[i].Name));
                        continue;
                    }
                }
                // Outside that case, an axis still flagged as out of limit gets no reference and
                // no log entry.
                if (!axes[i].IsOutLimit)
                {
                    if (axes[i].DoSetReference())//设定基准
                    {
                        string title = string.Format(Localizer.LS("APP.AdjustResult", "{0}轴校准成功。"), axes[i].Name);
                        string detail = string.Format(Localizer.LS("APP.AdjustResultSource", "校准前的坐标为：{0}，\n校准后的坐标为：{1}，\n基准脉冲数为：{2}，\n反馈脉冲数为：{3}。"), unadjustedPos[i],pos, basePulse, axes[i].FeedBackPulse);
                        Log.Information(title, detail);
                        continue;
                    }
                    else
                    {
                        Log.Warning(string.Format(Localizer.LS("APP.AdjustFail", "{0}轴校准失败！"), axes[i].Name));
                        continue;
                    }
                }
            }
            if (isManual)//清除手动校准标志
            {
                IsManualAdjust = false;
            }
            return isData;//校准结束将返回数据能否成功获取
        }
        private bool CheckCtrlApp(int index)
        {
            if (absEncoders[index] == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 逆解析出控制器索引和轴索引映射关系。
        /// </summary>
        /// <param name="mask"></param>
        /// <param name="ctrlAxisMap"></param>
        /// <returns></returns>
        private bool TryGetCtrlAxisMap(string mask, out List<ControllerInfo> ctrlAxisMap)
        {
            try
            {
                if (string.IsNullOrEmpty(mask))
                {
                    ctrlAxisMap = null;
                    Log.Warning(string.Format(Localizer.LS("APP.AbsAxisNumError", "绝对值轴序号未输入掩码字符串！")));
                    return false;
                }
                ctrlAxisMap = new List<ControllerInfo>();
                List<int> readGroup = new List<int>();
                foreach (string item in mask.Split(','))
                {
                    int axisIndex;
                    // int.TryParse accepts surrounding whitespace, but an empty element such as in
                    // "1,,2" fails.
                    if (!int.TryParse(item, out axisIndex))
                    {
                        ctrlAxisMap = null;
                        Log.Warning(string.Format(Localizer.LS("APP.AbsAxisNameError", "绝对值轴序号字符串格式错误！")));
                        return false;
                    }
                    if (axisIndex < 0 || axisIndex > axes.Length - 1)
                    {
                        ctrlAxisMap = null;
                        Log.Warning(string.Format(Localizer.LS("APP.AbsAxisOutRange", "绝对值轴序号字符串索引范围错误！")));
                        return false;
                    }
                    // An axis whose EncoderType is 0 rejects the entire mask, not just that axis.
                    if (axes[axisIndex].EncoderType == 0)
                    {
                        ctrlAxisMap = null;
                        Log.Warning(string.Format(Localizer.LS("APP.AdjustAxisTypeError", "包含非绝对值编码器！")));
                        return false;
                    }
                    if(readGroup.FindIndex(s => s == axes[axisIndex].ChannelId) == -1)
                    {
                        readGroup.Add(axes[axisIndex].ChannelId);
                    }
                    int ctrlIndex = axes[axisIndex].ControlIndex;
                    // One entry per controller, created by the first axis that belongs to it;
                    // later axes are appended in mask order.
                    ControllerInfo controllerInfo = ctrlAxisMap.Find(s => s.CtrIndex == ctrlIndex);
                    if (controllerInfo == null)
                    {
                        controllerInfo = new ControllerInfo(controllers[ctrlIndex].IsBusController, ctrlIndex);
                        ctrlAxisMap.Add(controllerInfo);
                    }
                    controllerInfo.AxisIndex.Add(axisIndex);
                    // Stored at the same position as the axis index, so DoAdjust can pair the two
                    // lists by position.
                    controllerInfo.FeedbackPulse.Add(axes[axisIndex].FeedBackPulse);
                }
                ReadGroup.Clear();
                ReadGroup.AddRange(readGroup);
                return true;
            }
            catch (Exception e)
            {
                Log.Inner(e.Message + "\n" + e.StackTrace, "ControllerApp.Absolute");
                ctrlAxisMap = null;
                return false;
            }
        }

        /// <summary>
        /// 校准。
        /// </summary>
        /// <returns></returns>
        private bool DoDatum(List<ControllerInfo> ctrlAxisMap)
        {
            bool isReset = true;
            bool isData = true;
            bool isValid = false;
            List<Axis> datumAxes = new List<Axis>();
            foreach (var item in ctrlAxisMap)
            {
                foreach (var i in item.AxisIndex)
                {
                    ushort cycle = 0;
                    Int64 nonCycle = 0;
                    if (!GetPulse(i, item.Type, ref cycle, ref nonCycle))//获取绝对式编码器脉冲
                    {
                        isData = false;
                        Log.Warning(string.Format(Localizer.LS("APP.AbsDataError", "{0}轴获取绝对值数据错误！"), axes[i].Name));
                        continue;
                    }
                    if (axes[i].DoDatum(cycle, nonCycle))//执行校准
                    {
                        datumAxes.Add(axes[i]);
                        isValid |= isReset;
                    }
                }
            }
            if (isValid)
            {
                Thread.Sleep(150);
            }
            foreach (var axis in datumAxes)
            {
                if (axis.DoSetReference())//设定基准
                {
                    long basePulse = long.MaxValue;
                    basePulse = GetCurrentBasePulse(axis.Index);
                    string title = string.Format(Localizer.LS("APP.DatumSucceed", "{0}轴设定基准成功。"), axis.Name);
                    string source = string.Format(Localizer.LS("APP.DatumSucceedSource", "基准脉冲数为：{0}。"), basePulse);
                    Log.Information(title, source);
                    if (IsInspecting)
                    {
                        // Setting a datum also clears an earlier out-of-limit flag and closes its
                        // state entry while inspection is on.
                        if (axes[axis.Index].IsOutLimit)
                        {
                            Log.StateOut("Information", $"APP.BeyondLimit{axis.Index}", title, source);
                            axes[axis.Index].IsOutLimit = false;
                        }
                    }
                    continue;
                }
                else
                {
                    Log.Warning(string.Format(Localizer.LS("APP.DatumFail", "{0}轴设定基准失败！"), axis.Name));
                    continue;
                }
            }
            return isData;//校准结束将返回数据能否成功获取
        }

        /// <summary>
        /// Non-bus controllers combine turns and the offset within a turn: RotateMode 1, Cycle 3,
        /// EncoderPPR 131072 and NonCycle 100 give 3 * 131072 + 100 = 393316. Bus controllers
        /// return NonCycle alone.
        /// </summary>
        private long GetCurrentBasePulse(int index)
        {
            bool isBusController = controllers[axes[index].ControlIndex].IsBusController;
            long basePulse = long.MaxValue;
            if(!isBusController)
            {
                basePulse = axes[index].RotateMode * axes[index].Cycle * axes[index].EncoderPPR  + axes[index].NonCycle;
            }
            else
            {
                basePulse = axes[index].NonCycle;
            }
            return basePulse;
        }

        /// <summary>
        /// Resets bus multi-turn encoders first, then for each Normal controller builds a bit mask
        /// from the axes' TargetIndex and starts the read through its AbsEncoder, then polls for
        /// the result. An exception on one controller is logged and the loop continues, leaving the
        /// outcome to WaitResult.
        /// </summary>
        private bool ReadAbs(List<ControllerInfo> ctrlAxisMap)
        {
            if (!ResetEncodeApos(ctrlAxisMap))
                return false;

            foreach (var item in ctrlAxisMap)
            {
                try
                {
                    if (item.Type == ControllerType.Normal)
                    {
                        int encoderMask = 0;
                        foreach (var i in item.AxisIndex)
                        {
                            //绝对值轴的掩码:因为轴号和轴位版本的关系，可能会与轴位这边的掩码不一致。需要根据目标位置做一个转换。
                            encoderMask += 1 << axes[i].TargetIndex;
                        }
                        if (!CheckCtrlApp(item.CtrIndex))
                        {
                            Log.Warning(string.Format(Localizer.LS("APP.NoneAbsoluteFunction", "控制器不支持绝对值功能！")));
                            // One controller without the AbsEncoder app aborts the whole read.
                            return false;
                        }
                        absEncoders[item.CtrIndex].Set(encoderMask);
                    }
                }
                catch (Exception e)
                {
                    Log.Inner(e.Message, e.StackTrace);
                    Log.Warning(string.Format(Localizer.LS("APP.ReadAbsFailed", "绝对值读取失败！")));
                }
            }
            return WaitResult(ctrlAxisMap);
        }

        /// <summary>
        /// 重置绝对值反馈位置寄存器。
        /// </summary>
        /// <param name="ctrlAxisMap"></param>
        /// <returns></returns>
        private bool ResetEncodeApos(List<ControllerInfo> ctrlAxisMap)
        {
            List<int> resetAxisIndex = new List<int>();
            //获取复位绝对值的轴
            foreach(var controller in ctrlAxisMap)
            {
                if(controller.Type == ControllerType.BusMII)
                {
                    for (int i = 0; i < controller.AxisIndex.Count; i++ )
                    {
                        if(axes[controller.AxisIndex[i]].UseMultiEncode)
                        {
                            resetAxisIndex.Add(controller.AxisIndex[i]);
                        }
                    }
                }
            }
            if(resetAxisIndex.Count <= 0)
            {
                return true;
            }
            ServoManager mag = BusServo.Servos;
            //断开连接
            for (int i = 0; i < resetAxisIndex.Count; i++)
            {
                int axisIndex = resetAxisIndex[i];
                if (axes[axisIndex].CommMode == 1 && mag[axisIndex].Comm.IsConnected() && mag.ServoID[axisIndex] != 0)
                {
                    mag[axisIndex].SetDisconnectState(true);
                    mag[axisIndex].Disconnect();
                    //检测从轴丢失
                    Thread.Sleep(300);
                    if (!mag[axisIndex].Comm.IsSlaveLost())
                    {
                        Thread.Sleep(500);
                    }
                    mag[axisIndex].Connect();
                }
            }
            //等待重连
            for (int i = 0; i < resetAxisIndex.Count; i++)
            {
                int axisIndex = resetAxisIndex[i];
                if (axes[axisIndex].CommMode == 1 && mag.ServoID[axisIndex] != 0)
                {
                    int reconnCost = 0;//测试耗时
                    // Polls every 200 ms; after 15 polls reconnCost is 3000, which is not over the
                    // limit, so failure comes on the 16th poll at 3200 ms.
                    while (!mag[axisIndex].Comm.IsConnected())
                    {
                        reconnCost += 200;//200ms wait
                        Thread.Sleep(200);
                        if (reconnCost > 3000)
                        {
                            Log.Error(Localizer.LS("APP.ResetEncodeAposTimeOut", "重连超时，上限为3000ms"));
                            return false;
                        }
                    }
                    Log.Inner(string.Format(Localizer.LS("APP.ResetEncodeAposCostStatistics", "ResetEncodeApos 重连时间统计: {0}ms"), reconnCost));
                    mag[axisIndex].SetDisconnectState(false);
                }
            }
            //复位绝对式编码器
            MCC.Instance.ResetEncodeApos(resetAxisIndex);
            System.Threading.Thread.Sleep(10);
            return true;
        }

        /// <summary>
        /// Polls up to 15 times, 200 ms apart, until every non-BusMII controller in the map reports
        /// success. BusMII entries are not checked, so a map holding only bus controllers succeeds
        /// on the first poll.
        /// </summary>
        private bool WaitResult(List<ControllerInfo> ctrlAxisMap)
        {
            for (int j = 0; j < 15; j++)
            {
                bool isDown = true;
                foreach (var item in ctrlAxisMap)
                {
                    if (item.Type != ControllerType.BusMII)
                    {
                        READ_ABS_STATE state = absEncoders[item.CtrIndex].GetReadAbsState();
                        isDown &= state == READ_ABS_STATE.READ_ABS_STATE_SUCCESS;
                    }
                }
                if (isDown)
                {
                    return true;
                }
                System.Threading.Thread.Sleep(200);
            }
            Log.Warning(string.Format(Localizer.LS("APP.ReadAbsTimeOut", "读取绝对值编码器操作超时！")));
            return false;
        }
        /// <summary>
        /// Normal controllers read turn count and in-turn pulses from the controller's AbsEncoder,
        /// and a failed call or Status 0 means failure. BusMII axes need a connected, non-alarming
        /// servo and report zero turns with the current FeedBackPulse. Any other type leaves the
        /// outputs unchanged and returns true.
        /// </summary>
        private bool GetPulse(int index, ControllerType controllerType, ref ushort cycle, ref Int64 nonCycle)
        {
            Axis axis = axes[index];
            switch (controllerType)
            {
                case ControllerType.Normal:
                    AbsEncoder absEncoder = absEncoders[axis.ControlIndex];
                    AbsData data = new AbsData() { Status = 0 };//0:操作失败
                    if (!absEncoder.Get(axis.TargetIndex,out data)||data.Status ==0)
                    {
                        return false;
                    }
                    Log.Information(string.Format(Localizer.LS("APP.AbsGetData", "{0}轴获取绝对值数据，圈数：{1}，不足一圈脉冲数：{2}。"), axes[index].Name, data.CycleNum, (int)data.NonCycle));
                    cycle = data.CycleNum;
                    // NonCycle is cast to int both in the log and in the value returned.
                    nonCycle = (int)data.NonCycle;
                    break;
                case ControllerType.BusMII:
                    ServoManager mag = ServoManager.Instance;
                    if (!mag[axis.Index].Comm.IsConnected()|| mag[axis.Index].Comm.IsAlarm())
                    {
                        Log.Inner(Localizer.LS("APP.GetPulse", "GetPulse 获取连接失败。"));
                        return false;
                    }
                    Log.Information(string.Format(Localizer.LS("APP.AbsGetData", "{0}轴获取绝对值数据，圈数：{1}，不足一圈脉冲数：{2}。"), axes[index].Name, 0, axis.FeedBackPulse));
                    cycle = 0;
                    nonCycle = axis.FeedBackPulse ;
                    break;
            }

            return true;
        }
        /// <summary>
        /// For Normal controllers, Factor accumulates the feedback change since LastFeedbackPulse
        /// and sets the sign. Example: Factor 1000, EncoderDirection 1, RotateMode 1, EncoderPPR
        /// 131072, cycle 5 vs Cycle 3, nonCycle 200 vs NonCycle 100 give aa 0, cha 2 and delta 2 *
        /// 131072 + 100 = 262244. BusMII returns the in-turn difference, other types long.MaxValue.
        /// </summary>
        private long GetDeltaPulse(int index, ControllerType controllerType, long feedbackPulse, ushort cycle, Int64 nonCycle)
        {
            Axis axis = axes[index];
            switch (controllerType)
            {
                case ControllerType.Normal:
                    axis.Factor = axis.Factor + feedbackPulse - axis.LastFeedbackPulse;
                    // A Factor of zero returns 0 before the division by Factor below.
                    if (Math.Abs(axis.Factor) < double.Epsilon)
                    {
                        return 0;
                    }
                    int signFactor = (int)(Math.Abs(axis.Factor) / axis.Factor);
                    int sign = (int)axis.EncoderDirection * signFactor;
                    int sign1 = sign * axis.RotateMode;
                    long aa = (int)(Math.Floor(Math.Abs(axis.Factor) / axis.EncoderPPR / 65536));
                    long cha = (cycle - axis.Cycle) * sign1;
                    // A negative turn difference gets 65536 added, and aa adds a further 65536
                    // turns for each full wrap counted in Factor.
                    long delta = ((cha + ((cha < 0) ? 65536 : 0) + aa * 65536) * axis.EncoderPPR * sign
                         + (nonCycle - axis.NonCycle) * (int)axis.EncoderDirection) * (int)axis.EncoderDirection;
                    // The next call measures the feedback change from this in-turn value.
                    axis.LastFeedbackPulse = nonCycle;
                    return delta;
                case ControllerType.BusMII:
                    return nonCycle - axis.NonCycle;
                default:
                    return long.MaxValue;
            }
        }
        /// <summary>
        /// 引发读取/校准绝对值开始事件。
        /// </summary>
        private void RaiseReadAbsStarting()
        {
            ReadAbsStarting?.Invoke(this, null);
        }
        /// <summary>
        /// 引发读取/校准绝对值结束事件。
        /// </summary>
        private void RaiseReadAbsEnded()
        {
            ReadAbsEnded?.Invoke(this, null);
        }
        /// <summary>
        /// 校准定时处理
        /// </summary>
        private void TimerTicket()
        {
            if (isRunning != 0 )
                return;
            lock (locker)
            {
                // An empty queue stops the timer and clears isWaiting, so the next queued request
                // starts it again.
                if (adjustMaps.Count == 0)
                {
                    isWaiting = false;
                    timer.Change(Timeout.Infinite, Timeout.Infinite);
                    return;
                }
                string mask = adjustMaps[0];
                adjustMaps.RemoveAt(0);
                Adjust = mask;
            }
        }

        private void SetFeedbackEnable(List<ControllerInfo> ctrlAxisMap,bool value)
        {
            foreach (var item in ctrlAxisMap)
            {
                foreach (int index in item.AxisIndex)
                {
                    axes[index].EnableFeedBack = value;
                }
            }
        }

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Only a call from Dispose() disposes the timer; the finalizer path just drops the encoder
        /// and position references.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    locker = null;
                    timer.Dispose();
                }
                unadjustedPos = null;
                absEncoders = null;
                disposedValue = true;
            }
        }
        ~Absolute()
        {
            Dispose(false);
        }
        /// <summary>
        /// Suppresses finalization because the managed cleanup has already run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
