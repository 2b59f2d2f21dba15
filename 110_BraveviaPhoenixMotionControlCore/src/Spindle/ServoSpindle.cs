/*
 * Drives a spindle axis that normally runs in velocity mode and can be switched into position mode
 * for orientation. Jog requests (CWOn, CCWOn, Stop, Abort), mode changes and the timer handler all
 * run under the inherited stateLock and write the direction outputs P/N and the PLC axis status
 * through MCC.Instance; a C# lock is re-entrant, so these setters can call one another while
 * holding it. Parameters such as S, SMax, MaxAcc, VelocityMode and EnableDelayTime go through
 * proxy ports that InitializeProxyPorts must create before those properties are used. After a
 * successful Initialize, a multimedia-timer handler keeps AxisOn/Enable in step with the PLC under
 * pulse control and refreshes the analog output AVC under analog control, until Dispose
 * unsubscribes it. Encoder feedback pulses are turned into an orientation angle relative to a base
 * pulse and folded into the axis angle range.
 */
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Plc;

namespace Bravevia.Phoenix.MotionControl.Core.Spindle
{
    /// <summary>
    /// 伺服主轴
    /// </summary>
    public class ServoSpindle:RotaryAxis
    {
        #region P PortMapping

        /// <summary>
        /// Forward-run output. CWOn writes it together with the PLC axis status, and Abort clears
        /// it directly.
        /// </summary>
        public OutPortMapping<bool> P_PortMapping { get; private set; } = new OutPortMapping<bool>(false);

        /// <summary>
        /// 主轴正转
        /// </summary>
        [Attr("Desc", "${LS:Spindle.P,主轴正转}")]
        [Attr("Port", "Out")]
        public bool P
        {
            get
            {
                return P_PortMapping.GetValue();
            }

            set
            {
                P_PortMapping.SetValue(value);
            }
        }

        #endregion

        #region AccurateOn PortMapping

        /// <summary>
        /// Input mapping that AccurateOn reads and writes with no further checks.
        /// </summary>
        public InPortMapping<bool> AccurateOn_PortMapping { get; private set; } = new InPortMapping<bool>(false);

       
        /// <summary>
        /// 主轴编码器零点
        /// </summary>
        [Attr("Desc", "${LS:Spindle.AccurateOn,主轴编码器零点}")]
        [Attr("Port", "In")]
        public bool AccurateOn
        {
            get
            {
                return AccurateOn_PortMapping.GetValue();
            }

            set
            {
                AccurateOn_PortMapping.SetValue(value);
            }
        }

        #endregion

        #region N PortMapping

        /// <summary>
        /// Reverse-run output, the counterpart of P. CCWOn writes it and Abort clears it.
        /// </summary>
        public OutPortMapping<bool> N_PortMapping { get; private set; } = new OutPortMapping<bool>(false);

        /// <summary>
        /// 主轴反转
        /// </summary>
        [Attr("Desc", "${LS:Spindle.N,主轴反转}")]
        [Attr("Port", "Out")]
        public bool N
        {
            get
            {
                return N_PortMapping.GetValue();
            }

            set
            {
                N_PortMapping.SetValue(value);
            }
        }

        #endregion

        #region AlarmOn PortMapping

        public InPortMapping<bool> AlarmOn_PortMapping { get; private set; } = new InPortMapping<bool>(false);


        /// <summary>
        /// 主轴报警
        /// </summary>
        [Attr("Desc", "${LS:Spindle.AlarmOn, 主轴报警}")]
        [Attr("Port", "In")]
        public bool AlarmOn
        {
            get
            {
                return AlarmOn_PortMapping.GetValue();
            }

            set
            {
                AlarmOn_PortMapping.SetValue(value);
            }
        }

        #endregion

        /// <summary>
        /// 主轴倍率
        /// </summary>
        private int sr = 100;

        /// <summary>
        /// 主轴最大转速
        /// </summary>
        private int sMax = 24000;
        
        /// <summary>
        /// 模拟电压增益调整数据
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Spindle.GainAdjust, 模拟电压增益调整数据}")]
        [Attr(Params.Desc, "${LS:Spindle.GainAdjust_Desc, 模拟电压增益调整数据,设定值=10/10V电压对应的实际电压。}")]
        [Attr(Params.Tag, "Operator,Manufacturer")]
        [Attr("Unit", "V")]
        [Attr(Params.Format, "%f4")]
        [Attr(Params.Check, "{ LE = 0.98, GE = 1.02 }")]
        public double GainAdjust { get; set; } = 1.0;
        
        /// <summary>
        /// 总线主轴转速到达阈值
        /// </summary>
        private int smaxReachThreshhold = 10;

        /// <summary>
        /// SPINDEX命令是否有效
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.IsSpindexValid, SPINDEX命令是否有效}")]
        [Attr(Params.Desc, "${LS:Param.DescIsSpindexValid, 主轴驱动器SPINDEX定位命令是否有效，是: 有效；否: 无效。}")]
        [Attr(Params.Tag, "Manufacturer,CC")]
        public bool IsSpindexValid { get; set; } = true;

        /// <summary>
        /// 主轴电机支持最大转速
        /// </summary>
        internal int maxDriverRPM = 6000;

        /// <summary>
        /// 主轴定位速度
        /// </summary>
        private int posingVelocity = 60;

        /// <summary>
        /// 总线主轴定位加速度 
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.PosingAcc, 总线主轴定位加速度}")]
        [Attr(Params.Desc, "${LS:Param.DescPosingAcc, 总线主轴定位加速度。仅用于维智EtherCat总线驱动器。}")]
        [Attr(Params.Unit, "r/s^2")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Check, "{ LE = 10, GE = 100000}")]
        public int PosingAcc { get; set; } = 10;

        /// <summary>
        /// 总线主轴定位减速度 
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.PosingDec, 总线主轴定位减速度}")]
        [Attr(Params.Desc, "${LS:Param.DescPosingDec, 总线主轴定位减速度。仅用于维智EtherCat总线驱动器。}")]
        [Attr(Params.Unit, "r/s^2")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Check, "{ LE = 10, GE = 100000}")]
        public int PosingDec { get; set; } = 10;

        /// <summary>
        /// 总线主轴定位加速时间
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.PosingAccTime, 总线主轴定位加速时间}")]
        [Attr(Params.Desc, "${LS:Param.DescPosingAccTime, 总线主轴定位位置规划加速时间。仅用于蓝海华腾EtherCat总线驱动器。}")]
        [Attr(Params.Unit, "ms")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Check, "{ L = 0, GE = 65535}")]
        public int PosingAccTime { get; set; } = 2000;

        /// <summary>
        /// 总线主轴定位减速时间
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.PosingDecTime, 总线主轴定位减速度}")]
        [Attr(Params.Desc, "${LS:Param.DescPosingDecTime, 总线主轴定位位置规划减速时间。仅用于蓝海华腾EtherCat总线驱动器。}")]
        [Attr(Params.Unit, "ms")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Check, "{ L = 0, GE = 65535}")]
        public int PosingDecTime { get; set; } = 2000;

        /// <summary>
        /// 总线主轴编码器零点位置获取方式
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.ZeroPosPosingType, 总线主轴编码器零点位置获取方式}")]
        [Attr(Params.Desc, "${LS:Param.DescZeroPosPosingType, 总线主轴编码器零点位置获取方式。0：通过相对定位方式；1：通过锁存方式。蓝海华腾EtherCat总线驱动器时选择1。}")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Check, "{0, 1}")]
        public int ZeroPosPosingType { get; set; } = 1;

        /// <summary>
        /// 总线主轴编码器零点定位速度 
        /// </summary>
        private int posingToZeroPosSpeed = 60;

        // 基准反馈脉冲信号，用以标准主轴编码器
        public Int64 PosingBasePulse { get; set; } = long.MaxValue;

        /// <summary>
        /// 设置基准角度(定位偏移)，当基准角度设置后 反馈的脉冲 - 定位基准脉冲PosingBasePulse = 已定位完成角度除以每脉冲对应的反馈量
        /// </summary>
        public double SetPosingBasePosition
        {
            set
            {
                // A base pulse is computed only when ZeroPosPosingType is 1. With 0 the assignment
                // is ignored and PosingBasePulse keeps its previous value.
                if (ZeroPosPosingType == 1) // 当类型为1时才需要进行计算基准脉冲数
                {
                    // Converts the given angle into feedback pulses by dividing by the integer
                    // value of EncoderDirection and by FeedBackPerPulse, then offsets the result
                    // by BaseFeedbackPulse; the cast truncates toward zero. Example: 90 with
                    // direction 1, 0.01 per pulse and base 1000 gives 9000 + 1000 = 10000.
                    PosingBasePulse = (Int64)(value / (int)EncoderDirection / FeedBackPerPulse) + BaseFeedbackPulse;
                    
                    Log.Inner(string.Format("SetPosingBasePulse, latchValue:{0}, base:{1}, result:{2}", value, BaseFeedbackPulse,PosingBasePulse));
                }
            }
        }

        /// <summary>
        /// 获取定位结果
        /// </summary>
        public int PosingResult
        {
            get
            {
                // long.MaxValue is the property's initial value and serves as the unset marker.
                // Until SetPosingBasePosition has stored a base, the result is 0.
                if (PosingBasePulse == long.MaxValue)
                {
                    return 0;
                }

                // 应该用多少角度距离
                double angle = (FeedBackPulse - PosingBasePulse) * FeedBackPerPulse * (int)EncoderDirection;
               
                // The pulse distance from the base is multiplied by the angle per pulse and signed
                // by EncoderDirection. It is then rounded half away from zero and folded into the
                // axis range. Example: 10250 - 10000 = 250 pulses at 0.01 with direction 1 gives
                // 2.5, which rounds to 3.
                return TakeRemainder((int)Math.Round(angle, 0, MidpointRounding.AwayFromZero));
            }
        }

        /// <summary>
        /// Folds an integer angle into [lower, upper). The bounds are UpperAngle and LowerAngle
        /// rounded half away from zero, and they must differ, because a zero divisor makes % throw
        /// DivideByZeroException. Values already inside the range are returned unchanged, except
        /// that exactly upper maps to lower.
        /// </summary>
        private int TakeRemainder(int pso)
        {
            int upper = (int)Math.Round(UpperAngle, 0, MidpointRounding.AwayFromZero);
            int lower = (int)Math.Round(LowerAngle, 0, MidpointRounding.AwayFromZero);

            int result = pso;
            int divide = upper - lower;

            // C# % keeps the sign of the dividend, so for pso below lower the remainder is zero or
            // negative. With the range 0..360, pso 370 gives 10 and pso -10 gives -10.
            int remainder = (pso - lower) % divide;

            // Above the range the remainder is shifted back by lower. With 0..360, 370 becomes 10
            // and 720 becomes 0.
            if (pso > upper)
            {
                result = remainder + lower;
            }
            else if (pso < lower)
            {
                // An angle that lies a whole number of turns below the range, such as -360, lands
                // exactly on lower.
                if (remainder == 0)
                {
                    return lower;
                }

                // Adding the negative remainder to upper wraps the angle from the top of the
                // range: -10 becomes 360 - 10 = 350.
                result = remainder + upper;
            }

            if (upper < result && result < upper)
            {
                return lower;
            }

            if (lower < result && result < lower)
            {
                return lower;
            }

            if (result == 0)
            {
                return 0;
            }

            // The range is half-open at the top, so pso 360 with the range 0..360 is returned as
            // 0.
            if (result == upper)
            {
                result = lower;
            }

            return result;
        }

        /// <summary>
        /// The axis is marked as a spindle both in its own Type and in the motion controller proxy
        /// for this index, right at construction.
        /// </summary>
        public ServoSpindle(string name, int index):base(name, index)
        {
            this.Type = AxisType.Spindle;
            MCC.Instance.MccProxy.SetAxisIsSpindle(index, true);
        }

        /// <summary>
        /// 初始化代理端口对象
        /// </summary>
        protected override void InitializeProxyPorts()
        {
            // The base ports are created first. The five ports below then bind the spindle
            // parameters to the proxy getter, setter and address functions for this axis index.
            // VelocityMode, MaxAcc, S, SMax and EnableDelayTime all dereference these ports, so
            // they cannot be used before this method has run.
            base.InitializeProxyPorts();

            var mcc = MCC.Instance;

            VelocityMode_Obj = new ProxyPort<int>(mcc.MccProxy.GetAxisVelocityMode, mcc.MccProxy.SetAxisVelocityMode, mcc.MccProxy.GetAxisVelocityModeAddress, Index);
            MaxAcc_Obj = new ProxyPort<double>(mcc.MccProxy.GetAxisMaxAcc, mcc.MccProxy.SetAxisMaxAcc, mcc.MccProxy.GetAxisMaxAccAddress, Index);
            S_Obj = new ProxyPort<int>(mcc.MccProxy.GetAxisDefaultRev, mcc.MccProxy.SetAxisDefaultRev, mcc.MccProxy.GetAxisDefaultRevAddress, Index);
            SMax_Obj = new ProxyPort<int>(mcc.MccProxy.GetAxisMaxRev, mcc.MccProxy.SetAxisMaxRev, mcc.MccProxy.GetAxisMaxRevAddress, Index);
            EnableDelayTime_Obj = new ProxyPort<int>(mcc.MccProxy.GetAxisEnableDelay, mcc.MccProxy.SetAxisEnableDelay, mcc.MccProxy.GetAxisEnableDelayAddress, Index);
        }

        public override bool Initialize()
        {
            // If base initialization fails, the spindle setup and the timer subscription are
            // skipped, so OnMultiMediaTimer never runs for this axis.
            if (!base.Initialize())
            {
                return false;
            }

            // Enables cyclic angles and turns off limit checking. It then requests velocity mode
            // through the MotionMode setter, so that setter's checks and PLC writes apply; if the
            // stored mode already equals Velocity, the request does nothing.
            this.CycleAngles_Obj.Value = true;

            this.IsCheckLimit = false;//主轴不校验极限报警

            this.MotionMode = MotionMode.Velocity;

            // The handler is subscribed last, only after every earlier step has succeeded, and
            // Dispose removes the same handler.
            Runtime.Instance.MultimediaTimer.Elapsed += OnMultiMediaTimer;
            return true;
        }

        #region 模式

        [Obsolete("该属性已过期，请使用Position属性")]
        public override double Angle
        {
            // Outside position mode, reads return 0 and writes are dropped without a message.
            // Position, Velocity, Feedback and FeedbackAngle below follow the same rule.
            get
            {
                if (this.MotionMode != MotionMode.Pos)
                {
                    return 0;
                }
                return base.Angle;
            }
            set
            {
                if (this.MotionMode != MotionMode.Pos)
                {
                    return;
                }
                base.Angle = value;
            }
        }

        [Obsolete("已过期，请使用Feedback属性")]
        public override double FeedbackAngle
        {
            get
            {
                if (this.MotionMode != MotionMode.Pos)
                {
                    return 0;
                }
                return base.FeedbackAngle;
            }
        }

        [Dyn]
        public override double Position
        {
            get
            {
                if (this.MotionMode != MotionMode.Pos)
                {
                    return 0;
                }
                return base.Position;
            }
            set
            {
                if (this.MotionMode != MotionMode.Pos)
                {
                    return;
                }
                base.Position = value;
            }
        }

        public override double Velocity
        {
            get
            {
                if (this.MotionMode != MotionMode.Pos)
                {
                    return 0;
                }
                return base.Velocity;
            }
        }

        public override double Feedback
        {
            get
            {
                if (this.MotionMode != MotionMode.Pos)
                {
                    return 0;
                }
                return base.Feedback;
            }

        }

        private MotionMode motionMode;
        public override MotionMode MotionMode
        {
            get
            {
                return motionMode;
            }
            set
            {
                // The whole transition runs under stateLock, so jog setters and the timer handler
                // never see a half-applied mode.
                lock (stateLock)
                {
                    if (!MotionModeTransferCheck(motionMode, value))
                    {
                        return;
                    }

                    CWOn = false;
                    CCWOn = false;

                    // Only Pos and Velocity are sent to the PLC as a control type (1 for Pos, 0
                    // for Velocity) and mirrored to PosModeOn. Other modes change only local
                    // state.
                    if (value == MotionMode.Pos || value == MotionMode.Velocity)
                    {
                        MotionControlCore.MCC.SetPLCAxisControlType(Index, value == MotionMode.Pos ? 1 : 0);
                        this.PosModeOn_PortMapping.SetValue(value == MotionMode.Pos);
                    }

                    motionMode = value;
                    // Entering velocity mode switches the axis and drive enable off. Under pulse
                    // control, OnMultiMediaTimer turns them back on once the PLC reports the axis
                    // running. Any other mode enables them at once.
                    AxisOn = value != MotionMode.Velocity;
                    Enable = value != MotionMode.Velocity;

                    // Handlers are invoked after the new mode is stored and while stateLock is
                    // still held.
                    MotionModeChanged?.Invoke(this, value);
                }
            }

        }

        /// <summary>
        /// Returns true only when the change may proceed. A request for the current mode is refused
        /// silently, while a request during orientation or while either jog direction is on is
        /// refused with a logged error.
        /// </summary>
        private bool MotionModeTransferCheck(MotionMode origin, MotionMode target)
        {
            if (origin == target)
            {
                return false;
            }

            if (PosingOn)
            {
                Log.Error(Localizer.LS("Core.ServoSpindle.PosingCannotChangeMotionMode", "定位过程中，无法切换模式"));
                return false;
            }

            if (CCWOn || CWOn)
            {
                Log.Error(Localizer.LS("Core.ServoSpindle.RotatingCannotChangeMotionMode", "主轴旋转中，无法切换模式"));
                return false;
            }

            return true;
        }

        public event EventHandler<MotionMode> MotionModeChanged;

        #endregion

        #region 点动

        private bool cwOn;
        public bool CWOn
        {
            get
            {
                return cwOn;
            }
            set
            {
                lock (stateLock)
                {
                    // Repeating the current state does nothing, and jog requests are ignored
                    // outside velocity mode.
                    if (cwOn == value)
                    {
                        return;
                    }

                    if (this.MotionMode != MotionMode.Velocity)
                    {
                        return;
                    }

                    // Forward and reverse exclude each other. Turning CW on while CCW is on only
                    // logs a warning, so CCW has to be turned off first.
                    if (value && CCWOn)
                    {
                        Log.Warning(Localizer.LS("Core.ServoSpindle.SpindleCCWOnCannotCWOn", "主轴正在反转，不能执行正转! "));

                        return;
                    }

                    // PLC axis status 1 means running forward, -1 means reverse and 0 means
                    // stopped. If the PLC already matches the request, nothing is sent, but the
                    // local flag and output are still updated.
                    bool isAxisOn = MCC.Instance.GetPLCAxisStatus(Index) == 1;

                    // Example: with PLC status -1 and a request to switch CW off, isAxisOn is
                    // false and equals the value. Only cwOn and P are cleared, and the reverse
                    // motion is left to CCWOn.
                    if (value == isAxisOn)
                    {
                        cwOn = value;
                        P = value;
                        return;
                    }

                    // Otherwise the flag, the output and the PLC status change together: switching
                    // on sends 1 and switching off sends 0.
                    cwOn = value;

                    P = value;
                    MCC.Instance.SetPLCAxisStatus(Index, value ? 1 : 0, false);
                }
            }
        }

        private bool ccwOn;

        public bool CCWOn
        {
            get
            {
                return ccwOn;
            }
            set
            {
                lock (stateLock)
                {
                    if (ccwOn == value)
                    {
                        return;
                    }

                    if (this.MotionMode != MotionMode.Velocity)
                    {
                        return;
                    }

                    if (value && CWOn)
                    {
                        Log.Warning(Localizer.LS("Core.ServoSpindle.SpindleCWOnCannotCCWOn", "主轴正在正转，不能执行反转! "));

                        return;
                    }

                    // Mirrors CWOn but uses the reverse status -1. A request that already matches
                    // the PLC only updates ccwOn and N; otherwise -1 or 0 is sent.
                    bool isAxisOn = MCC.Instance.GetPLCAxisStatus(Index) == -1;

                    if (value == isAxisOn)
                    {
                        ccwOn = value;
                        N = value;
                        return;
                    }

                    ccwOn = value;

                    N = value;
                    MCC.Instance.SetPLCAxisStatus(Index, value ? -1 : 0, false);
                }
            }
        }

        public virtual bool Stop
        {
            set
            {
                // Any assignment stops jogging, whatever value is written. The call goes through
                // the CW/CCW setters, so a flag that is already off returns early, and status 0 is
                // sent only where the PLC still reports that direction.
                lock (stateLock)
                {
                    if (this.MotionMode != MotionMode.Velocity)
                    {
                        return;
                    }

                    CWOn = false;
                    CCWOn = false;
                }
            }
        }

        public virtual bool Abort
        {
            set
            {
                // Any assignment aborts in velocity mode. Status 0 is sent unconditionally with
                // the last argument true, and the outputs and backing fields are then cleared
                // directly, bypassing the early-return and PLC-match checks of CWOn and CCWOn.
                lock (stateLock)
                {
                    if (this.MotionMode != MotionMode.Velocity)
                    {
                        return;
                    }

                    MCC.Instance.SetPLCAxisStatus(Index, 0, true);

                    P = false;
                    N = false;

                    cwOn = false;
                    ccwOn = false;

                }
            }
        }

        #endregion

        public int SR
        {
            get
            {
                return sr;
            }
            set
            {
                // SR accepts 0..200, and an unchanged or out-of-range value is ignored silently.
                // The PLC throttle is written before sr is stored, so if that call throws, sr
                // keeps its old value.
                if (value == sr)
                {
                    return;
                }

                if (value < 0 || value > 200)
                {
                    return;
                }

                MotionControlCore.MCC.SetPLCAxisThrottle(Index, value);

                sr = value;
            }
        }

        public virtual int SA
        {
            get
            {
                // The PLC axis rate is scaled by 60*1000/360, the conversion from degrees per
                // millisecond to revolutions per minute, and rounded half away from zero. A rate
                // of 36 gives 6000, and -0.003 gives -0.5 - 0.5 = -1. Zero takes the else branch,
                // and (int)(-0.5) is 0.
                double angle = MotionControlCore.MCC.GetPLCAxisRev(Index) * (60 * 1000) / 360;

                if (angle > 0)
                {
                    return (int)(angle+0.5);
                }
                else
                {
                    return (int)(angle - 0.5);
                }
            }
        }

        public virtual int FeedbackRev
        {
            get
            {
                // Performs the same computation as SA. SpeedReached and ZeroSpeedReached compare
                // this value with S and their thresholds.
                double angle = MotionControlCore.MCC.GetPLCAxisRev(Index) * (60 * 1000) / 360;

                if (angle > 0)
                {
                    return (int)(angle + 0.5);
                }
                else
                {
                    return (int)(angle - 0.5);
                }
            }
        }


        /// <summary>
        /// Stored in the motion controller through VelocityMode_Obj. OnMultiMediaTimer reads it on
        /// every tick: 1 selects syncing AxisOn/Enable with the PLC status, and 2 selects updating
        /// the AVC output.
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.VelocityMode, 速度控制方式}(${AN})")]
        [Attr(Params.Desc, "${AN}${LS:Param.VelocityMode_Desc, 轴控制方式，1:脉冲控制;2:模拟量控制。}")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Check, "{ 1, 2 }")]
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public virtual int VelocityMode
        {
            get
            {
                return VelocityMode_Obj.Value;
            }
            set
            {
                VelocityMode_Obj.Value = value;
            }
        }


        [VersionScope(Scope.New)]
        internal ProxyPort<int> VelocityMode_Obj { get; private set; }

        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.SpindleMaxAcc, 最大加速度}(${AN})")]
        [Attr(Params.Desc, "${AN}${LS:Param.SpindleMaxAcc_Desc, 轴最大加速度。}")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Format, "%f3")]
        [Attr("Unit", "deg/s^2")]
        [Attr(Params.Check, "{ LE = 1, GE = 500000 }")]
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public double MaxAcc
        {
            get
            {
                return MaxAcc_Obj.Value;
            }
            set
            {
                MaxAcc_Obj.Value = value;
            }
        }

        [VersionScope(Scope.New)]
        internal ProxyPort<double> MaxAcc_Obj { get; private set; }

        /// <summary>
        /// 设置或者获取最大速度
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.NameMaxVelocity, 单轴最大速度}(${AN})")]
        [Attr(Params.Desc, "${AN}${LS:Param.DescMaxVelocity, 轴在机床运动时最大的速度。}")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Unit, "degree/min")]
        [Attr(Params.Multiple, "60")]
        [Attr(Params.Format, "%f3")]
        [Attr(Params.Check, "{ LE = 1, GE = 21600000}")]
        [VersionScope(Scope.Reusable)]
        public override double MaxVelocity
        {
            // Overridden only to carry the spindle's parameter attributes, and reads and writes go
            // to the base unchanged.
            get
            {
                return base.MaxVelocity;
            }

            set
            {
                base.MaxVelocity = value;
            }
        }


        /// <summary>
        /// Before IsInitialized only the lower bound 1 applies, so S may be set ahead of SMax.
        /// After initialization, values above SMax are also rejected with a warning and nothing is
        /// written.
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Spindle.S,主轴转速}")]
        [Attr(Params.Desc, "${LS:Spindle.S_Desc,主轴的默认转速。}")]
        [Attr(Params.Tag, "Manufacturer,MC")]
        [Attr(Params.Unit, "r/min")]
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public int S
        {
            get
            {
                return S_Obj.Value;
            }

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            set
            {
                if ((IsInitialized && value > SMax) || value < 1)
                {
                    Log.Warning(string.Format(Localizer.LS("Core.RevInputRange", "验证失败: 输入值应在[{0},{1}]r/min之间"), 1, SMax));

                    return;
                }

                // Failures from the proxy write are logged with the message, the stack and any
                // inner exception, then rethrown unchanged. The
                // HandleProcessCorruptedStateExceptions attribute lets this catch also receive
                // corrupted-state exceptions on .NET Framework.
                try
                {
                    S_Obj.Value = value;
                }
                catch (Exception e)
                {
                    string errorStr = "set S exception:message:" + e.Message + ",stack:" + e.StackTrace;

                    if (e.InnerException != null)
                    {
                        errorStr += ",inner_exception:message" + e.InnerException.Message + ",stack:" + e.InnerException.StackTrace;
                    }

                    Log.Inner(errorStr);

                    throw;
                }
            }
        }

        [VersionScope(Scope.New)]
        internal ProxyPort<int> S_Obj { get; private set; }


        /// <summary>
        /// Values above 120000 are always rejected, and values below the current S are rejected
        /// once the axis is initialized. sMax is updated only after the proxy write succeeds.
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Spindle.SMax, 主轴最大转速}")]
        [Attr(Params.Desc, "${LS:Spindle.SMax_Desc,主轴的最大允许转速，应该与变频器的设定一致。}")]
        [Attr(Params.Tag, "Manufacturer, MC")]
        [Attr(Params.Unit, "r/min")]
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public virtual int SMax
        {
            get
            {
                return SMax_Obj.Value;
            }

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            set
            {
                if ((IsInitialized && value < S) || value > 120000)
                {
                    Log.Warning(string.Format(Localizer.LS("Core.RevInputRange", "验证失败: 输入值应在[{0},{1}]r/min之间"), S, 120000));

                    return;
                }

                try
                {
                    SMax_Obj.Value = value;
                    sMax = value;
                }
                catch (Exception e)
                {
                    string errorStr = "set SMax exception:message:" + e.Message + ",stack:" + e.StackTrace;

                    if (e.InnerException != null)
                    {
                        errorStr += ",inner_exception:message" + e.InnerException.Message + ",stack:" + e.InnerException.StackTrace;
                    }

                    Log.Inner(errorStr);

                    throw;
                }
            }
        }

        [VersionScope(Scope.New)]
        internal ProxyPort<int> SMax_Obj { get; private set; }

        /// <summary>
        /// 总线主轴转速到达阈值
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Spindle.SMaxReachThreshold, 总线主轴转速到达阈值}")]
        [Attr(Params.Desc, "${LS:Spindle.SMaxReachThreshold_Desc,总线主轴转速到达阈值。仅用于维智EtherCat总线驱动器，参数总线主轴转速到达信号获取方式选择为0时生效}")]
        [Attr(Params.Tag, "Manufacturer, MC")]
        [Attr(Params.Check, "{ LE = 1, GE = 10000 }")]
        [Attr(Params.Unit, "r/min")]
        public int SMaxReachThreshhold
        {
            get
            {
                return smaxReachThreshhold;
            }
            set
            {
                smaxReachThreshhold = value;
            }
        }

        /// <summary>
        /// How the speed-reached state is found: 0 from the measured speed (FeedbackRev within
        /// SMaxReachThreshhold of S), 1 the drive's own signal in velocity mode, which the drive
        /// reports through the same measured speed here.
        /// </summary>
        [Param(Categories.Control)]
        public int SpeedReachGetMethod { get; set; }

        /// <summary>
        /// Speed (r/min) up to which the spindle counts as stopped.
        /// </summary>
        [Param(Categories.Control)]
        public int ZeroReachThreshhold { get; set; } = 10;

        /// <summary>
        /// Direction is ignored by taking the absolute feedback. Example: S 6000 and FeedbackRev
        /// -5995 give |5995 - 6000| = 5, which is within the default threshold of 10.
        /// </summary>
        public bool SpeedReached
        {
            get { return Math.Abs(Math.Abs(FeedbackRev) - S) <= SMaxReachThreshhold; }
        }

        /// <summary>
        /// True when |FeedbackRev| is at most ZeroReachThreshhold, which by default means within
        /// ±10 r/min.
        /// </summary>
        public bool ZeroSpeedReached
        {
            get { return Math.Abs(FeedbackRev) <= ZeroReachThreshhold; }
        }

        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.EnableDelayTime, 主轴开关使能延时}")]
        [Attr(Params.Desc, "${LS:Param.EnableDelayTime_Desc, 主轴开关使能延时。}")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Unit, "ms")]
        [Attr(Params.Check, "{ LE = 1, GE = 2000 }")]
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public int EnableDelayTime
        {
            get
            {
                return EnableDelayTime_Obj.Value;
            }
            set
            {
                EnableDelayTime_Obj.Value = value;
            }
        }

        [VersionScope(Scope.New)]
        internal ProxyPort<int> EnableDelayTime_Obj { get; private set; }

        /// <summary>
        /// 模拟电压偏置电压补偿值
        /// </summary>
        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Spindle.BiasVoltage, 模拟电压偏置电压补偿值}")]
        [Attr(Params.Desc, "${LS:Spindle.BiasVoltage_Desc, 模拟电压偏置电压补偿值,设定值=0V电压对应的实际电压/10。}")]
        [Attr(Params.Tag, "Operator,Manufacturer")]
        [Attr("Unit", "V")]
        [Attr(Params.Format, "%f4")]
        [Attr(Params.Check, "{ LE = -0.2, GE = 0.2 }")]
        public double BiasVoltage { get; set; }

        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.MaxDriverRPM, 主轴电机支持最大转速}")]
        [Attr(Params.Desc, "${LS:Param.DescMaxDriverRPM, 主轴电机支持最大转速}")]
        [Attr(Params.Unit, "r/min")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        public int MaxDriverRPM
        {
            get
            {
                return maxDriverRPM;
            }
            set
            {
                // Negative values throw, and zero is accepted. PosingVelocity and
                // PosingToZeroPosSpeed are checked against this value only when they are set, so
                // lowering it later does not re-validate them.
                if (value < 0)
                {
                    throw new Exception(string.Format(Localizer.LS("DrillTap.ParamInputRange", "验证失败: 输入值应在[{0},{1}]之间"), 0, Int32.MaxValue));
                }

                maxDriverRPM = value;
            }
        }

        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.PosingTspd, 主轴定位速度}")]
        [Attr(Params.Desc, "${LS:Param.DescPosingTspd, 控制主轴定位时的转速}")]
        [Attr(Params.Unit, "r/min")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        public int PosingVelocity
        {
            get
            {
                return posingVelocity;
            }
            set
            {
                // The accepted range is 1..MaxDriverRPM inclusive. Values outside it throw instead
                // of being ignored, unlike S and SR.
                if (value < 1 || value > MaxDriverRPM)
                {
                    throw new Exception(string.Format(Localizer.LS("Core.PosingVelocity", "验证失败: 输入值应在[{0},{1}]之间"), 1, MaxDriverRPM));
                }

                posingVelocity = value;
            }
        }

        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.SUnit, 速度控制方式}")]
        [Attr(Params.Desc, "${LS:Param.SUnitDesc, 速度模式下，转速单位。依驱动器和参数设置而定。0：按照RPM的方式控制；1：按照DPMS的方式控制；2：按照PPS的方式控制。（蓝海华腾EtherCat总线驱动器时选择0，维智EtherCat总线驱动器时选择2）}")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Check, "{ 0, 1, 2 }")]
        public int SUnit
        {
            get
            {
                // The value is not cached, so every read and write goes to the PLC for this axis
                // index.
                return MotionControlCore.MCC.GetPLCAxisSpeedUnit(Index);
            }
            set
            {
                MotionControlCore.MCC.SetPLCAxisSpeedUnit(Index, value);
            }
        }

        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.PosingTpos, 主轴定位角度}")]
        [Attr(Params.Desc, "${LS:Param.DescPosingTpos, 控制主轴定位完成时,相对主轴编码器零点的角度}")]
        [Attr("Unit", "deg")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Check, "{ LE = 0, GE = 360}")]
        public int PosingAngle { get; set; }

        [Param(Categories.Control)]
        [Attr(Params.Name, "${LS:Param.PosingToZeroPosSpeed, 总线主轴编码器零点定位速度}")]
        [Attr(Params.Desc, "${LS:Param.DescPosingToZeroPosSpeed, 总线主轴编码器零点定位速度。仅用于蓝海华腾EtherCat总线驱动器。}")]
        [Attr(Params.Tag, "Manufacturer, AX")]
        [Attr(Params.Unit, "r/min")]
        [Attr(Params.Format, "%f3")]
        public int PosingToZeroPosSpeed
        {
            get
            {
                return posingToZeroPosSpeed;
            }
            set
            {
                // Zero is excluded and MaxDriverRPM is included. An invalid value throws.
                if (value <= 0 || value > MaxDriverRPM)
                {
                    throw new Exception(string.Format(Localizer.LS("Core.PosingToZeroPosSpeed", "验证失败: 输入值应在({0},{1}]之间"), 0, MaxDriverRPM));
                }

                posingToZeroPosSpeed = value;
            }
        }

        #region AVC模拟电压输出PortMapping

        /// <summary>
        /// Analog speed command output, written by OnMultiMediaTimer from GetAvc under analog
        /// velocity control.
        /// </summary>
        public OutPortMapping<double> AVC_PortMapping { get; private set; } = new OutPortMapping<double>(0.0);

        /// <summary>
        /// 模拟电压输出值
        /// </summary> 
        [Attr("Desc", "${AN}${LS:Core.Axis.AVC, 模拟电压输出值}")]
        [Attr("Port", "Out")]
        public double AVC
        {
            get
            {
                return AVC_PortMapping.GetValue();
            }

            set
            {
                AVC_PortMapping.SetValue(value);
            }
        }

        #endregion

        #region PosModeOn PortMapping

        /// <summary>
        /// The MotionMode setter sets this to true for Pos and false for Velocity.
        /// </summary>
        public InPortMapping<bool> PosModeOn_PortMapping { get; private set; } = new InPortMapping<bool>(false);

        /// <summary>
        /// 轴控制方式,位控/速控
        /// </summary>
        [Attr("Desc", "${AN}${LS:Core.Axis.PosModeOn,轴位控制端口}")]
        [Attr("Port", "Out")]
        public virtual bool PosModeOn
        {
            get
            {
                return PosModeOn_PortMapping.GetValue();
            }

            set
            {
                PosModeOn_PortMapping.SetValue(value);
            }
        }

        #endregion

        #region PosingOn PortMapping 

        public InPortMapping<bool> PosingOn_PortMapping { get; private set; } = new InPortMapping<bool>(false);

        /// <summary>
        /// 主轴定位中
        /// </summary>
        [Attr("Desc", "${AN}${LS:Spindle.PosingOn, 主轴定位端口}")]
        [Attr("Port", "Out")]
        public bool PosingOn
        {
            get
            {
                return PosingOn_PortMapping.GetValue();
            }

            set
            {
                // Starting orientation requires both jog directions off and OffReady set;
                // otherwise it only logs a warning. Clearing it is never blocked. While it is set,
                // MotionMode changes are refused and OnMultiMediaTimer keeps the axis enabled.
                if (value)
                {
                    if (CCWOn || CWOn || !OffReady)
                    {
                        Log.Warning(Localizer.LS("Core.ServoSpindle.SpindleNotStopCannotPosingOn", "主轴未停稳，不能执行主轴定位"));

                        return;
                    }
                }

                PosingOn_PortMapping.SetValue(value);
            }
        }

        #endregion

        #region PosingReadyOn PortMapping

        public InPortMapping<bool> PosingReadyOn_PortMapping { get; private set; } = new InPortMapping<bool>(false);

        /// <summary>
        /// 主轴定位到达(定位时请通过此点确认主轴是否已就位)
        /// </summary>
        [Attr("Desc", "${AN}${LS:Spindle.PosingReadyOn, 主轴定位到达端口}")]
        [Attr("Port", "In")]
        public bool PosingReadyOn
        {
            get
            {
                return PosingReadyOn_PortMapping.GetValue();
            }

            set
            {
                PosingReadyOn_PortMapping.SetValue(value);
            }
        }

        #endregion

        #region OnReady PortMapping

        public InPortMapping<bool> OnReady_PortMapping { get; private set; } = new InPortMapping<bool>(false);

        /// <summary>
        /// 主轴开启就位标志
        /// </summary>
        [Attr("Desc", "${LS:Spindle.SpindleOnReady, 主轴开启就位标志}")]
        [Attr("Port", "In")]
        public bool OnReady
        {
            get
            {
                return OnReady_PortMapping.GetValue();
            }

            set
            {
                OnReady_PortMapping.SetValue(value);
            }
        }


        #endregion

        #region OffReady PortMapping

        /// <summary>
        /// OffReady gates the start of orientation. Under pulse control it also gates switching
        /// AxisOn/Enable off after the PLC reports status 0.
        /// </summary>
        public InPortMapping<bool> OffReady_PortMapping { get; private set; } = new InPortMapping<bool>(false);

        /// <summary>
        /// 主轴关闭就位标志
        /// </summary>
        [Attr("Desc", "${LS:Spindle.SpindleOffReady, 主轴关闭就位标志}")]
        [Attr("Port", "In")]
        public bool OffReady
        {
            get
            {
                return OffReady_PortMapping.GetValue();
            }

            set
            {
                OffReady_PortMapping.SetValue(value);
            }
        }

        #endregion
        /// <summary>
        /// Turns the speed into a 0..10 V command. |SA| * 10 / SMax is the ideal voltage, which is
        /// mapped linearly so that 10*BiasVoltage gives 0 and 10/GainAdjust gives 10, then clamped
        /// to [0, 10]. Example: SMax 24000, SA 12000, BiasVoltage 0.01 and GainAdjust 1.0 give avc
        /// 5, bv 0.1, s 10 and 10*4.9/9.9 ≈ 4.95 V.
        /// </summary>
        private double GetAvc()
        {
            double avc = Math.Abs(SA) * 10.0 / this.SMax;

            double bv = 10 * this.BiasVoltage;                      // OFFSET=0v对应的模拟电压绝对值
            double s = 10.0 / this.GainAdjust;                       // AJ=10v对应的模拟电压绝对值
            double avc1 = 10 * (avc - bv) / (s - bv);

            if (avc1 < 0)
            {
                return 0;
            }

            return avc1 > 10 ? 10 : avc1;
        }

        /// <summary>
        /// Holds the last speed for which AVC was written. It starts at 0, so the output is first
        /// written once SA becomes non-zero.
        /// </summary>
        private int lastSA;
        private void OnMultiMediaTimer(object sender, EventArgs e)
        {
            lock (stateLock)
            {
                // Runs on every timer tick under stateLock. Nothing happens outside velocity mode,
                // where the MotionMode setter alone sets AxisOn and Enable.
                if (this.MotionMode != MotionMode.Velocity)
                {
                    return;
                }

                // During orientation the axis and drive enable are forced on, and the pulse and
                // analog handling below is skipped for this tick.
                if (PosingOn)
                {
                    if (!AxisOn)
                    {
                        AxisOn = true;
                        Enable = true;
                    }
                    return;
                }

                if (VelocityMode == 1)
                {
                    // Under pulse control, any non-zero PLC status switches AxisOn and Enable on
                    // at once. Switching them off waits until the status is 0 and OffReady is also
                    // set.
                    bool offReady = OffReady;
                    bool isOn = MCC.Instance.GetPLCAxisStatus(Index) != 0;

                    if (isOn)
                    {
                        if (isOn != AxisOn)
                        {
                            AxisOn = true;
                            Enable = true;
                        }
                    }
                    else if (AxisOn && offReady)
                    {
                        AxisOn = false;
                        Enable = false;
                    }
                }

                if (VelocityMode == 2)
                {
                    // AVC is rewritten only when the rounded speed changes, not on every tick.
                    if (lastSA != SA)
                    {
                        lastSA = SA;
                        AVC = GetAvc();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // The handler is removed only when disposing is true, which releases the reference
                // the timer event holds to this axis.
                Runtime.Instance.MultimediaTimer.Elapsed -= OnMultiMediaTimer;
            }
        }
    }
}
