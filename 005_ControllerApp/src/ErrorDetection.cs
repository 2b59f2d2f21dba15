/*
 * Keeps one encoder error detector per axis and pushes each detector's settings to the controller
 * that owns the axis. The shared instance builds its detectors in Initialization, so
 * Initialization must run before the indexer is used. Each InnerDetector loads its persisted
 * parameters when it is built. It arms detection only while Enable is set and the axis is homed.
 * When the homed state changes, it re-arms or disarms detection. While detection is active, a
 * change to Kp, StaticError or DynError disarms and re-arms it, so the controller always holds a
 * configuration built from the current values. The alarm properties decode a status byte read back
 * from the controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.MotionControl;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using LogService = Bravevia.Phoenix.LogService;

namespace ControllerApp
{

    /// <summary>
    /// 误差检测
    /// </summary>
    public class ErrorDetection
    {
        private InnerDetector[] detectors;

        private List<Controller> controllers;

        private Axes axes;
        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialization(List<Controller> controllers)
        {
            // The value read here must be an Axes, because the as cast gives null for anything
            // else and the next line then fails on axes.Length.
            this.axes = Phoenix.G.Axes as Axes;
            // The detectors array has one slot per axis, and slot i belongs to axes[i], so the
            // indexer takes the same axis index.
            detectors = new InnerDetector[axes.Length];
            this.controllers = controllers;
            for (int i = 0; i < axes.Length; i++)
            {
                // Each detector gets the whole controller list and picks its own controller by the
                // axis's ControlIndex.
                detectors[i] = new InnerDetector(axes[i], this.controllers);
            }
        }

        /// <summary>
        /// The instance is created on first read of Instance and holds no detectors until
        /// Initialization is called.
        /// </summary>
        private static ErrorDetection instance = null;
        public static ErrorDetection Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ErrorDetection();
                }
                return instance;
            }
        }

        /// <summary>
        /// 误差检测Detector
        /// </summary>
        public InnerDetector this[int index] { get { return detectors[index]; } }


    }

    /// <summary>
    /// Holds the error-detection parameters for one axis and turns detection on or off on that
    /// axis's controller through SetErrorDetect.
    /// </summary>
    public class InnerDetector : ISerializableObject
    {
        /// <summary>
        /// Stays false while the constructor's Load call deserializes, so the Kp check in Enable
        /// does not reject a persisted Enable that is applied before Kp.
        /// </summary>
        private bool isLoaded;
        private Axis axis;
        private Controller controller;
        /// <summary>
        /// Records that the user wants detection, which differs from IsDetecting: detection can be
        /// enabled while the axis is not homed and so not yet armed.
        /// </summary>
        private bool enable;
        ///<summary>Kp 块参数num</summary>
        private int kp;
        ///<summary>静态误差 块参数num</summary>
        private double staticReeor;
        ///<summary>动态误差 块参数num</summary>
        private double dynError;

        /// <summary>
        /// The default of 2000 is sent as IdleCycles in the ErrorDetect configuration unless the
        /// persisted parameters replace it.
        /// </summary>
        private int idleCycle = 2000;

        ///<summary>名称 </summary>
        private string name;/// <summary>名称</summary>
        public string Name
        {
            get { return name; }
            private set
            {
                if (value == name)
                {
                    return;
                }
                name = value;
            }
        }

        /// <summary>
        /// For example, an axis with Index 3 gets the name Detector3. The axis's ControlIndex must
        /// be a valid index into controllers.
        /// </summary>
        public InnerDetector(Axis axis, List<Controller> controllers)
        {
            this.axis = axis;
            this.name = string.Format("Detector{0}", axis.Index);
            this.controller = controllers[axis.ControlIndex];
            // While Enable is set, homing arms detection and losing the homed state disarms it.
            // When Enable is off, homing changes are ignored.
            this.axis.IsHomedChanged += (s, e) =>
            {
                if (enable)
                {
                    SetErrorDetect(axis.IsHomed);
                }
            };
            // Deserializes the saved parameters through the property setters, so Enable may
            // already arm detection here if the axis is homed.
            Load = true;
        }

        /// <summary>
        /// 是否正在检测
        /// </summary>
        public bool IsDetecting { get; private set; }

        /// <summary>
        /// 启用
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.DetectionEnable, 检查轴编码器误差}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.DetectionEnable_Desc, 轴检查轴编码器误差。是: 检查；否: 不检查。}")]
        [Attr("Tag", "Manufacturer,AX")]
        public bool Enable
        {
            get { return enable; }
            set
            {
                // Enabling is refused with only a warning when Kp is 0 after loading, and enable
                // then keeps its old value.
                if (value)
                {
                    if (isLoaded && Kp == 0)
                    {
                        LogService.Log.Warning(axis.Name + Bravevia.Phoenix.Localization.Localizer.LS("ControllerApp.KpEqualsZero", "轴驱动器位置环增益为0，无法开启误差检测功能！"));
                        return;
                    }

                    // On an axis that is not homed, only the flag is stored, and arming waits for
                    // the IsHomedChanged handler.
                    if (axis.IsHomed)
                    {
                        SetErrorDetect(true);
                    }
                    enable = true;
                }
                else
                {
                    SetErrorDetect(false);
                    enable = false;
                }
            }
        }
        /// <summary>
        /// 静态误差报警
        /// </summary>
        public bool IsStaticError
        {
            // When not detecting, the controller is not queried. A failed read gives status 0,
            // which also reports no alarm.
            get
            {
                if (!IsDetecting)
                    return false;
                // Bit 0 of the status byte is the static alarm. For example, status 0x03 sets both
                // this flag and IsDynamicError.
                return (GetErrStste() & 0x01) == 0x01;
            }
        }
        /// <summary>
        /// 动态误差报警
        /// </summary>
        public bool IsDynamicError
        {
            get
            {
                if (!IsDetecting)
                    return false;
                // Bit 1 of the status byte is the dynamic alarm.
                return (GetErrStste() & 0x02) == 0x02;
            }
        }

        /// <summary>
        /// 遗失报警
        /// </summary>
        public bool IsLostError
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Kp 
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.Kp, 位置环增益}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.Kp_Desc, 轴驱动器位置环增益。}")]
        [Attr("Unit", "0.1/s")]
        [Attr("Tag", "Manufacturer,AX")]
        [Attr("Check", "{ LE = 0, GE = 30000 }")]
        public int Kp
        {
            get
            {
                return kp;
            }
            set
            {
                if (value == kp)
                {
                    return;
                }

                // Kp is the numerator of the controller's Kp ratio, so 0 is rejected while
                // detection is enabled. This mirrors the check in the Enable setter.
                if (Enable && value == 0)
                {
                    LogService.Log.Warning(axis.Name + Bravevia.Phoenix.Localization.Localizer.LS("ControllerApp.CannotSetKpToZero", "误差检测功能已开启，无法将轴驱动器位置环增益设为0！"));
                    return;
                }


                // Disarming and re-arming sends a fresh ErrorDetect built from the new value.
                // SetErrorDetect ignores an arm request while IsDetecting is already true, so the
                // disarm must come first.
                var active = IsDetecting;
                if (active)
                {
                    SetErrorDetect(false);
                }
                kp = value;
                if (active)
                {
                    SetErrorDetect(true);
                }
            }
        }

        /// <summary>
        /// 误差检测过滤时钟数
        /// </summary>
        public int IdleCycles
        {
            get
            {
                return idleCycle;
            }
            set
            {
                // This is refused whenever Enable is set, not only while armed, so detection must
                // be turned off before the value can change. That is why no re-arm is needed here.
                if (enable)
                {
                    LogService.Log.Warning(Bravevia.Phoenix.Localization.Localizer.LS("ControllerApp.IsDetecting", "当前轴误差检测已生效，请关闭检测后重试！"));
                    return;
                }

                if (value == idleCycle)
                {
                    return;
                }

                idleCycle = value;
            }
        }

        /// <summary>
        /// 编码器分子
        /// </summary>
        public int Numerator
        {
            get
            {
                // Virtual axes use a 1:1 encoder ratio. Other axes use CommandPPR over EncoderPPR,
                // and SetErrorDetect also applies a direction sign to the numerator.
                if (axis.CommMode == CommMode.Virtual)
                {
                    return 1;
                }
                else
                {
                    return axis.CommandPPR;
                }
            }
        }
        /// <summary>
        /// 编码器分母
        /// </summary>
        public int Denominator
        {
            get
            {
                if (axis.CommMode == CommMode.Virtual)
                {
                    return 1;
                }
                else
                {
                    return axis.EncoderPPR;
                }
            }
        }
        /// <summary>
        /// 静态误差
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.StaticError, 编码器稳态允差}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.StaticError_Desc, 轴不运动时编码器允差值。}")]
        [Attr("Unit", "mm")]
        [Attr("Format", "%f3")]
        [Attr("Tag", "Manufacturer,AX")]
        [Attr("Check", "{ LE = 0, GE = 1000 }")]
        public double StaticError
        {
            get
            {
                return staticReeor;
            }
            set
            {
                // The value is stored in length units and converted to pulses only when detection
                // is armed, so changing axis scaling later has no effect until detection is
                // re-armed.
                if (value == staticReeor)
                {
                    return;
                }

                // The same disarm, store and re-arm sequence as in Kp applies, so an active
                // detector picks up the new tolerance at once.
                var active = IsDetecting;
                if (active)
                {
                    SetErrorDetect(false);
                }

                staticReeor = value;
                if (active)
                {
                    SetErrorDetect(true);
                }
            }
        }

        /// <summary>
        /// 动态误差
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.DynError, 编码器动态允差}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.DynError_Desc, 轴运动时编码器允差值。}")]
        [Attr("Unit", "mm")]
        [Attr("Format", "%f3")]
        [Attr("Tag", "Manufacturer,AX")]
        [Attr("Check", "{ LE = 0, GE = 1000 }")]
        public double DynError
        {
            get
            {
                return dynError;
            }
            set
            {
                if (value == dynError)
                {
                    return;
                }

                // The same disarm, store and re-arm sequence applies to the dynamic tolerance.
                var active = IsDetecting;
                if (active)
                {
                    SetErrorDetect(false);
                }

                dynError = value;

                if (active)
                {
                    SetErrorDetect(true);
                }
            }
        }

        /// <summary>
        /// 遗失误差
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.LostError, 遗失误差}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.LostError_Desc, 轴除去驱动器位置偏差后的允差值。}")]
        [Attr("Unit", "mm")]
        [Attr("Format", "%f3")]
        [Attr("Tag", "Manufacturer,AX")]
        [Attr("Check", "{ LE = 0, GE = 1000 }")]
        [Obsolete()]
        public double LostError
        {
            get;
            set;
        }

        /// <summary>
        /// 是否加载参数 
        /// </summary>
        public bool Load
        {
            // This is a write-only trigger. Assigning true reloads the persisted values through
            // the setters, and false does nothing.
            set
            {
                if (!value)
                {
                    return;
                }
                SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
                isLoaded = true;
            }
        }
        /// <summary>
        /// 是否保存参数
        /// </summary>
        public bool Save
        {
            set
            {
                if (!value)
                {
                    return;
                }
                // This is a write-only trigger. Assigning true serializes the current parameter
                // values and stores them, and false does nothing.
                var context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }

        private int LengthToPulse(double length)
        {
            int pulse = 0;
            // For example, with CommMode 0, a length of 0.01 and a PerPulse of 0.001 give 10
            // pulses.
            if (axis.CommMode == 0)
            {
                pulse = (int)Math.Round(length / axis.PerPulse);
            }
            else
            {
                // For example, with EncodeDigit 17 (131072 counts), a gear ratio of 1/1, a
                // ThreadPitch of 10 and a length of 0.5, the result is 0.5*131072/10 = 6553.6,
                // which rounds to 6554 pulses.
                pulse = (int)Math.Round((length * Math.Pow(2, axis.EncodeDigit) / axis.GearRatioNum * axis.GearRatioDen / axis.ThreadPitch));
            }

            return pulse;
        }
        /// <summary>
        /// Returns the controller's error status byte for this axis. If the read throws, the error
        /// is logged and 0 is returned, so callers see no alarm.
        /// </summary>
        private byte GetErrStste()
        {
            byte errStste = 0;
            try
            {
                errStste = controller.GetPErrStatus(axis.TargetIndex);
            }
            catch (Exception ex)
            {
                LogService.Log.Inner(ex.Message, ex.StackTrace);
                LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("APP.GetErrorState","动&稳态误差轴的报警状态获取失败！")));
            }
            return errStste;
        }
        /// <summary>
        /// Arming and disarming are idempotent through IsDetecting. On an exception, IsDetecting
        /// keeps its previous value and only warnings are logged.
        /// </summary>
        private void SetErrorDetect(bool flag)
        {
            try
            {
                if (flag)
                {
                    if (IsDetecting)
                        return;

                    // GetT of the controller is scaled by 10000 and rounded, and the result
                    // becomes the Kp denominator paired with Kp.
                    var isrTime = (int)Math.Round(MCC.Instance.GetT(controller.CtrlNo) * 10000);
                    // The numerator's sign is the product of the encoder direction and axis
                    // direction values. Both tolerances are converted to pulses here.
                    ErrorDetect dectect = new ErrorDetect { KpNumerator = Kp, KpDenominator = isrTime, IdleCycles = IdleCycles, Numerator = Numerator * (int)axis.EncoderDirection * (int)axis.AxisDirection, Denominator = Denominator, SteadyError = LengthToPulse(StaticError), DynError = LengthToPulse(DynError) };

                    // The configuration is written before the enable call, so the controller never
                    // checks with stale parameters.
                    controller.ConfigureErrorDetect(dectect, axis.TargetIndex);

                    controller.SetPErrEnable(axis.TargetIndex, true);
                    // IsDetecting is set only after both controller calls return without throwing.
                    IsDetecting = true;

                }
                else
                {
                    if (!IsDetecting)
                        return;

                    controller.SetPErrEnable(axis.TargetIndex, false);
                    IsDetecting = false;
                }
            }
            catch (Exception ex)
            {
                LogService.Log.Inner(ex.Message, ex.StackTrace);
                LogService.Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("APP.SetErrorDetectFailed","设置动&稳态误差检测开关状态失败！")));
            }
        }
    }
}
