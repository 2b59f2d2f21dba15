/*
 * Drives the axis monitoring diagnosis screen: one shared instance sets up the data-collection
 * monitor, keeps a row for each axis that is activated and has a nonzero CommMode, and refreshes
 * those rows from monitor snapshots every 100 ms. Start stops any running capture, assigns the
 * command and feedback slots for each such axis (plus position error and torque on controller type
 * 1), then starts capture; Stop ends it. The OpenMonitorSucessed flag links the parts: the timer
 * tick reads it to decide whether to poll, and clearing it zeroes and grays the rows. Rows and
 * axes are matched by position, so the axis filter must stay identical everywhere.
 */
using ControllerApp;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Core;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
namespace Bravevia.Wood.UI.Controls
{
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;
    using LogService = Bravevia.Phoenix.LogService;

    public class MonitoringDiagnosisViewMode : NotifyPropertyChangedIMPL
    {
        /// <summary>
        /// Every Initialization, SetOption, Start, Stop and GetSnapshot call in this class goes
        /// through this shared monitor.
        /// </summary>
        public MonitorEx monitorEx;

        /// <summary>
        /// Resolved once with an as-cast, so it is null if the "#DeviceManager" object is not a
        /// DeviceManager; it is only passed to monitorEx.Initialization.
        /// </summary>
        private DeviceManager deviceManager;

        /// <summary>
        /// Nothing in this class recreates the timer after Dispose or after the tick's exception
        /// handler disposes it, so refreshing then ends for this instance.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// 转矩值异常，判定值。
        /// </summary>
        public const int TORQUEABNORMALVALUE = 10000;

        /// <summary>
        /// The j-th row belongs to the j-th axis in Axes.Instance order that passed the activated
        /// and nonzero-CommMode test when the instance was built.
        /// </summary>
        private List<InnerDiagnosisFactorMonitor> innerList;

        public List<InnerDiagnosisFactorMonitor> InnerList
        {
            get
            {
                // Returns the field itself, so callers see the in-place updates made by the tick
                // and by ResetMonitor.
                return innerList;
            }
        }


        /// <summary>
        /// 获取类的实例
        /// </summary>
        public static MonitoringDiagnosisViewMode Instance
        {
            get
            {
                return Nested.Instance;
            }
        }

        /// <summary>
        /// The single instance: the controller app's monitor over the device module (G.DeviceManager),
        /// a row per monitored axis, and the 100 ms refresh of the rows.
        /// </summary>
        private MonitoringDiagnosisViewMode()
        {
            // Must exist before SetMonitoringDiagnosisDate adds the rows.
            innerList = new List<InnerDiagnosisFactorMonitor>();
            monitorEx = MonitorEx.Instance;
            deviceManager = Phoenix.GetObject("#DeviceManager") as DeviceManager;
            SetMonitoringDiagnosisDate();
            // Started last because a due time of 0 lets the first callback run at once and it
            // needs the rows; until Start succeeds openMonitorSucessed is false, so each tick
            // returns without polling.
            timer = new Timer(OnTimerCallback, null, 0, 100);
        }

        private void SetMonitoringDiagnosisDate()
        {
            ErrorCode errorCode = monitorEx.Initialization(deviceManager);

            // An initialization failure is only logged; the rows are still built and Start can
            // still be called.
            if (errorCode != ErrorCode.None)
            {
                LogService.Log.Warning(String.Format(Localizer.LS("MonitoringDiagnosis.InitializationError", "{0}数据采集初始化失败"), ErrorCodeTranslate(errorCode)));
            }

            // 初始化监视界面上轴个数集合，为方便数据刷新
            for (int i = 0; i < Axes.Instance.Length; i++)
            {
                // Start, OnInnerTick and ResetMonitor use this same filter and count the passing
                // axes to find each row, so row order equals axis order here.
                if (Axes.Instance[i].Activated && Axes.Instance[i].CommMode != 0)
                {
                    innerList.Add(new InnerDiagnosisFactorMonitor(((ModuleBase)Axes.Instance[i]).Name));
                }
            }
        }

        /// <summary>
        /// 开启诊断画面，采集监视数据
        /// </summary>
        internal void Start()
        {
            // 开启之前先发送停止监控指令，防止重连
            monitorEx.Stop();
            // Blocks the calling thread; with the pause at the end, Start holds its caller for at
            // least 200 ms.
            Thread.Sleep(100);
            for (int i = 0; i < Axes.Instance.Length; i++)
            {
                if (!Axes.Instance[i].Activated || Axes.Instance[i].CommMode == 0)
                {
                    continue;
                }
                // A failed SetOption is only logged; the loop continues with the next slot and
                // axis, and monitorEx.Start is still attempted.
                var errorCodeSENDIsNone = monitorEx.SetOption(Axes.Instance[i], MonitorSlot.Slot1, MonitorOption.MON_SEND);

                if (errorCodeSENDIsNone != ErrorCode.None)
                {
                    LogService.Log.Warning(String.Format(Localizer.LS("MonitoringDiagnosis.SetSENDError", "{0}命令脉冲采集设置失败"), ErrorCodeTranslate(errorCodeSENDIsNone)));
                }

                errorCodeSENDIsNone = monitorEx.SetOption(Axes.Instance[i], MonitorSlot.Slot0, MonitorOption.MON_FEED);

                if (errorCodeSENDIsNone != ErrorCode.None)
                {
                    LogService.Log.Warning(String.Format(Localizer.LS("MonitoringDiagnosis.SetFEEDError", "{0}反馈脉冲采集设置失败"), ErrorCodeTranslate(errorCodeSENDIsNone)));
                }
                // Position error (Slot2) and torque (Slot3) are assigned only for controller type
                // 1, matching the reads in OnInnerTick and the MonitorOtherFGColor update in
                // UpdateStatus.
                if (Phoenix.G.Setting.ControllerType == 1)
                {
                    errorCodeSENDIsNone = monitorEx.SetOption(Axes.Instance[i], MonitorSlot.Slot2, MonitorOption.MON_PERR);

                    if (errorCodeSENDIsNone != ErrorCode.None)
                    {
                        LogService.Log.Warning(String.Format(Localizer.LS("MonitoringDiagnosis.SetPERRError", "{0}位置误差采集设置失败"), ErrorCodeTranslate(errorCodeSENDIsNone)));
                    }
                    errorCodeSENDIsNone = monitorEx.SetOption(Axes.Instance[i], MonitorSlot.Slot3, MonitorOption.MON_TRQ);

                    if (errorCodeSENDIsNone != ErrorCode.None)
                    {
                        LogService.Log.Warning(String.Format(Localizer.LS("MonitoringDiagnosis.SetTRQError", "{0}负载率采集设置失败"), ErrorCodeTranslate(errorCodeSENDIsNone)));
                    }
                }
            }
            var errorCode = monitorEx.Start();
            // Assigning the property rather than the field runs UpdateStatus and notifies;
            // assigning false on failure also zeroes every row through ResetMonitor.
            if (errorCode == ErrorCode.None)
            {
                LogService.Log.Inner(string.Format("数据采集开启成功！"));
                OpenMonitorSucessed = true;
            }
            else
            {
                LogService.Log.Warning(String.Format(Localizer.LS("MonitoringDiagnosis.StartError", "{0}数据采集开启失败"), ErrorCodeTranslate(errorCode)));
                OpenMonitorSucessed = false;
            }
            Thread.Sleep(100);
        }
        /// <summary>
        /// 关闭诊断画面，停止采集监视数据
        /// </summary>
        internal void Stop()
        {
            var errorCode = monitorEx.Stop();
            // The flag is cleared whether or not the device stop succeeds, so the rows are zeroed
            // and grayed in both cases.
            if (errorCode == ErrorCode.None)
            {
                OpenMonitorSucessed = false;
                LogService.Log.Inner(string.Format("数据采集关闭成功！"));
            }
            else
            {
                OpenMonitorSucessed = false;
                LogService.Log.Warning(String.Format(Localizer.LS("MonitoringDiagnosis.StopError", "{0}数据采集关闭失败"), ErrorCodeTranslate(errorCode)));
            }
        }
        /// <summary>
        /// ControllerApp监视界面错误码翻译
        /// </summary>
        /// <param name="errorCode">monitorEx调用方法返回的错误码</param>
        /// <returns>翻译后的字符串</returns>
        private string ErrorCodeTranslate(ErrorCode errorCode)
        {
            // Any value not listed falls through to the generic unknown-error text.
            switch (errorCode)
            {
                case ErrorCode.None:
                    return Localizer.LS("MonitoringDiagnosis.None", "操作成功!");
                case ErrorCode.Busy:
                    return Localizer.LS("MonitoringDiagnosis.Busy", "监视器正忙!");
                case ErrorCode.DataError:
                    return Localizer.LS("MonitoringDiagnosis.DataError", "当前环境不支持数据监控,请排查!");
                case ErrorCode.InvalidArgument:
                    return Localizer.LS("MonitoringDiagnosis.InvalidArgument", "无效的参数!");
                case ErrorCode.InvalidController:
                    return Localizer.LS("MonitoringDiagnosis.InvalidController", "轴所在控制器不支持数据监视!");
                case ErrorCode.InvalidOption:
                    return Localizer.LS("MonitoringDiagnosis.InvalidOption", "无效的监视项!");
                case ErrorCode.InvalidSlot:
                    return Localizer.LS("MonitoringDiagnosis.InvalidSlot", "无效的监视槽!");
                case ErrorCode.OperationFailed:
                    return Localizer.LS("MonitoringDiagnosis.OperationFailed", "操作失败!");
                case ErrorCode.NoOption:
                    return Localizer.LS("MonitoringDiagnosis.NoOption", "无选择!");
            }
            return Localizer.LS("MonitoringDiagnosis.Unknown", "未知错误!");
        }
        /// <summary>
        /// 通过快照技术读取监视数据最新值。
        /// </summary>
        private void OnInnerTick()
        {
            // Any exception in the body, such as a failed unboxing of a Phoenix.GetObject result,
            // reaches the catch below, which disposes the timer.
            try
            {
                if (openMonitorSucessed)
                {
                    // j counts only axes passing the filter, so it indexes the matching row in
                    // innerList.
                    int j = 0;
                    for (int i = 0; i < Axes.Instance.Length; i++)
                    {
                        if (!Axes.Instance[i].Activated || Axes.Instance[i].CommMode == 0)
                        {
                            continue;
                        }
                        ErrorCode errorCode;

                        int? CommandPulse;
                        errorCode = monitorEx.GetSnapshot(Axes.Instance[i], MonitorSlot.Slot1, out CommandPulse);
                        // On a failed snapshot the row keeps its previous CurrentSEND; a null
                        // snapshot counts as 0 pulses.
                        if (errorCode == ErrorCode.None)
                        {
                            int CommandPulseValue = CommandPulse ?? 0;
                            //命令路径(平滑前脉冲数)
                            Axis axis = Axes.Instance[i];
                            double CommandPulsePerValue = axis.FeedBackPerPulse;
                            //命令路径(平滑前脉冲数)
                            long FeedBackPulse = axis.FeedBackPulse;
                            // 获取这一刻为止的厂家原始值。
                            int sendPulseS0 = (int)(FeedBackPulse & 0x00000000FFFFFFFF);
                            // Subtracts the low 32 bits of the 64-bit FeedBackPulse, read as a
                            // signed int, and adds the 32-bit snapshot; for example FeedBackPulse
                            // 4294967301 (low part 5) and snapshot 12 give 4294967308.
                            FeedBackPulse += CommandPulseValue - sendPulseS0;
                            //命令脉冲数=E57-E57原点
                            long CommandPulseNew = FeedBackPulse - axis.BaseFeedbackPulse;
                            int direction = (int)axis.EncoderDirection;
                            // Result is (merged count minus BaseFeedbackPulse) times
                            // EncoderDirection as int times FeedBackPerPulse; continuing the
                            // example with base 4294967300, direction -1 and 0.01 per pulse gives
                            // 8 × -1 × 0.01 = -0.08.
                            innerList[j].CurrentSEND = CommandPulseNew * direction * CommandPulsePerValue;
                        }
                        int? FeedBackPulseValue;
                        errorCode = monitorEx.GetSnapshot(Axes.Instance[i], MonitorSlot.Slot0, out FeedBackPulseValue);

                        if (errorCode == ErrorCode.None)
                        {
                            int FeedbackPulseValue = FeedBackPulseValue ?? 0;
                            //反馈脉冲数
                            Axis axis = Axes.Instance[i];
                            double FeedbackPulsePerValue = axis.FeedBackPerPulse;
                            //命令路径(平滑前脉冲数)
                            long FeedBackPulse = axis.FeedBackPulse;
                            // 获取这一刻为止的厂家原始值。
                            int sendPulseS1 = (int)(FeedBackPulse & 0x00000000FFFFFFFF);
                            // Same merge as the Slot1 value, on a fresh local copy of
                            // axis.FeedBackPulse, so neither result feeds the other and the axis
                            // is not written.
                            FeedBackPulse += FeedbackPulseValue - sendPulseS1;
                            long FeedbackPulseNew = FeedBackPulse - axis.BaseFeedbackPulse;

                            // 编码器安装方向
                            int direction = (int)axis.EncoderDirection;
                            innerList[j].CurrentFEED = FeedbackPulseNew * direction * FeedbackPulsePerValue;
                        }
                        if (Phoenix.G.Setting.ControllerType == 1)
                        {
                            int? PulseErrorValue;
                            errorCode = monitorEx.GetSnapshot(Axes.Instance[i], MonitorSlot.Slot2, out PulseErrorValue);
                            if (errorCode == ErrorCode.None)
                            {
                                // Position error is stored raw without scaling; null counts as 0.
                                innerList[j].CurrentPERR = PulseErrorValue ?? 0;
                            }
                            int? TorqueValue;
                            errorCode = monitorEx.GetSnapshot(Axes.Instance[i], MonitorSlot.Slot3, out TorqueValue);
                            if (errorCode == ErrorCode.None && TorqueValue != null && Math.Abs(TorqueValue.Value) < TORQUEABNORMALVALUE)
                            {
                                // Fetched and unboxed as double on every accepted reading; for
                                // example a reading of 500 with factor 0.1 gives 50.
                                double TRQCalUnit = (double)Phoenix.GetObject("Phoenix.G.MonitorinDiagnosisAddress.TRQCalUnit");
                                innerList[j].CurrentTRQ = TorqueValue.Value * TRQCalUnit;
                            }
                        }
                        // Set for every polled axis on each tick, also when the controller type is
                        // not 1.
                        innerList[j].MaxTRQ = (int)Phoenix.GetObject("Phoenix.G.MonitorinDiagnosisAddress.MaxTRQ");
                        j++;
                    }

                }

            }
            catch (Exception ex)
            {
                // After this no further callbacks run, so the rows keep their last values.
                timer.Dispose();
                LogService.Log.Inner(ex.Message);
            }
        }

        /// <summary>
        /// 停止监视
        /// </summary>
        /// <param name="errorCode">ControllerApp返回的错误码</param>
        private void Stop(ErrorCode errorCode)
        {
            // Sends no command to the monitor: it clears the flag (zeroing and graying the rows),
            // logs a translated message only for a non-None code, and calls ResetBuffer on every
            // row.
            if (errorCode == ErrorCode.None)
            {
                OpenMonitorSucessed = false;

            }
            else
            {
                OpenMonitorSucessed = false;
                LogService.Log.Warning(ErrorCodeTranslate(errorCode));
            }
            if (innerList != null && innerList.Count > 0)
            {
                for (int i = 0; i < innerList.Count; i++)
                {
                    innerList[i].ResetBuffer();
                }
            }
            LogService.Log.Inner("数据采集停止");
        }

        /// <summary>
        /// Read directly by the tick and UpdateStatus, but written only through
        /// OpenMonitorSucessed, so each change also updates the rows.
        /// </summary>
        private bool openMonitorSucessed;

        /// <summary>
        /// 开启数据监视是否正常(true:正常,false:不正常)
        /// </summary>
        public bool OpenMonitorSucessed
        {
            get { return openMonitorSucessed; }
            set
            {
                openMonitorSucessed = value;
                // Acts on every assignment, even of the same value: false always zeroes the
                // readings, and both values recolor and notify.
                if (!value)
                {
                    ResetMonitor();
                }
                UpdateStatus();
                NotifyChanged(() => OpenMonitorSucessed);
            }
        }

        private void ResetMonitor()
        {
            // Uses the same filter and counter as OnInnerTick to zero the four live readings;
            // MaxTRQ is left unchanged.
            int j = 0;
            for (int i = 0; i < Axes.Instance.Length; i++)
            {
                if (!Axes.Instance[i].Activated || Axes.Instance[i].CommMode == 0)
                {
                    continue;
                }
                innerList[j].CurrentPERR = 0;
                innerList[j].CurrentFEED = 0;
                innerList[j].CurrentSEND = 0;
                innerList[j].CurrentTRQ = 0;
                j++;
            }
        }

        /// <summary>
        /// 更新诊断界面的颜色值
        /// </summary>
        private void UpdateStatus()
        {
            for (int i = 0; i < innerList.Count; i++)
            {
                // Black while capture runs, Gray otherwise; MonitorOtherFGColor is set only for
                // controller type 1, the type with the extra slots.
                innerList[i].MonitorFEEDFGColor = openMonitorSucessed ? "Black" : "Gray";

                if (Phoenix.G.Setting.ControllerType == 1)
                {
                    innerList[i].MonitorOtherFGColor = openMonitorSucessed ? "Black" : "Gray";
                }
            }
        }

        /// <summary>
        /// 开启/关闭监视器
        /// </summary>
        public bool OpenOrClose
        {
            set
            {
                // true starts capture only when it is not already running, so a repeated true does
                // nothing; false always calls Stop, even if capture never started.
                if (value && !OpenMonitorSucessed)
                {
                    Start();
                    return;
                }
                if (!value)
                {
                    Stop();
                }
            }
        }

        public bool IsOverloadAlarm
        {
            // Backed by the global flag; a change made to that flag elsewhere is not announced by
            // this class.
            get { return Phoenix.G.MonitorinDiagnosisAddress.IsOverloadAlarm; }
            set
            {
                Phoenix.G.MonitorinDiagnosisAddress.IsOverloadAlarm = value;
                NotifyChanged(() => IsOverloadAlarm);
            }
        }

        /// <summary>
        /// This flag and isShowMonitorSwitch are not read elsewhere in this class; their setters
        /// only store and notify.
        /// </summary>
        private bool isShowAlarmSwitch = false;

        public bool IsShowAlarmSwitch
        {
            get { return isShowAlarmSwitch; }
            set
            {
                isShowAlarmSwitch = value;
                NotifyChanged(() => IsShowAlarmSwitch);
            }
        }

        private bool isShowMonitorSwitch = false;

        public bool IsShowMonitorSwitch
        {
            get { return isShowMonitorSwitch; }
            set
            {
                isShowMonitorSwitch = value;
                NotifyChanged(() => IsShowMonitorSwitch);
            }
        }


        public void Dispose()
        {
            // Ends only the 100 ms refresh; capture on the device keeps running, and Instance
            // still returns this object, now without a timer.
            timer.Dispose();
        }

        /// <summary>
        /// 定时器回调方法
        /// </summary>
        /// <param name="o">obj输入参数</param>
        private void OnTimerCallback(object o)
        {
            // System.Threading.Timer calls this on a thread-pool thread, separately from the
            // callers of Start and Stop that change the flag the tick reads.
            OnInnerTick();
        }


        #region Nested
        private static class Nested
        {
            /// <summary>
            /// The runtime initializes Nested once and thread-safely, so every caller of Instance
            /// shares one object and one timer.
            /// </summary>
            public static MonitoringDiagnosisViewMode Instance = new MonitoringDiagnosisViewMode();
        }
        #endregion
    }
}
