/*
 * Models one machine axis for a motion controller. Most parameters are held in ProxyPort objects
 * bound to this axis's Index through MCC.Instance.MccProxy, while the travel limits, maximum
 * velocity and home position stay in local fields. The constructor sets Index, marks the absolute
 * base pulse invalid, registers the instance and builds the ports. Initialize then loads the
 * persisted parameters, hooks the major timer's idle tick and sets isInitialized, which turns on
 * range checks in many setters. Hard-limit and servo-alarm changes reach listeners through
 * AlarmPortChanged. The datum and adjust methods turn feedback pulses into positions using
 * FeedBackPerPulse, EncoderDirection and HomePosition, write them to MotionControlCore.MCC, and
 * persist through the Save setter.
 */
namespace Bravevia.Phoenix.MotionControl.Core
{
    using System;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.Localization;
    using Bravevia.Phoenix.LogService;
    using Bravevia.Phoenix.Plc;

    /// <summary>
    /// 定义了轴的接口。
    /// </summary>
    public abstract class Axis : ModuleBase, ILimit, IAbs, IKinetic, IPosition, IHome, IAxisState, ISerializableObject
    {
        /// <summary>
        /// 最后进入紧停时的紧停移动量。
        /// </summary>
        private double lastRange;

        /// <summary>
        /// 是否已经完成初始化。
        /// </summary>
        protected bool isInitialized;

        /// <summary>
        /// 轴行程下限。
        /// </summary>
        private double limitOwer = -10000;

        /// <summary>
        /// 轴行程上限。
        /// </summary>
        private double limitUpper = 10000;

        /// <summary>
        /// 最大移动速度。
        /// </summary>
        private double maxVelocity = 800;

       /// <summary>
       /// Cache for the MCCData property. It is filled on first read from MCC.Instance.MCCData.
       /// </summary>
       private TableObject mccdata;

        /// <summary>
        /// 绝对零脉冲坐标：pluse=0时轴的Position值，是轴实际坐标坐标系下的一个常量，初始化为Int64.MaxValue。
        /// </summary>
        private long baseabsPulse = long.MaxValue;

        /// <summary>
        /// 轴ID
        /// </summary>
        private int channelId;
        /// <summary>
        /// 上极限开关接入PLC内存表的变量地址
        /// </summary>
        private bool isUpperHardLimit;
        /// <summary>
        /// 下极限开关接入PLC内存表的变量地址
        /// </summary>
        private bool isLowerHardLimit;

        /// <summary>
        /// Last machine feedback read from MachineFeedback_Obj. It is returned unchanged while
        /// EnableFeedBack is false, and is 0 if it was never read.
        /// </summary>
        private double machineFeedBack;
        /// <summary>
        /// Last feedback read from Feedback_Obj, kept under the same rule as machineFeedBack when
        /// EnableFeedBack is false.
        /// </summary>
        private double feedBack;

        /// <summary>The axis's motion mode (a servo spindle switches it; other axes stay in position mode).</summary>
        public virtual MotionMode MotionMode { get; set; }

        /// <summary>
        /// 安全轴，该轴必须运动到0位，才能允许其它轴进行运动
        /// </summary>
        private int safeAxis;

        /// <summary>
        /// 轴复位状态。
        /// </summary>
        private bool isHomed;

        /// <summary>
        /// 机械原点坐标。
        /// </summary>
        private double homePosition;
        /// <summary>
        /// Last servo alarm value handled by ProcessAxisAlarmOn. Both that method and the
        /// AxisAlarmOn setter compare against it to act only on changes.
        /// </summary>
        private bool lastAlarmOn;
        /// <summary>
        /// Backing value for Lock. LockStateChanged fires only when the value differs from this
        /// one.
        /// </summary>
        private bool singleLock;
        /// <summary>
        /// Backing value for LockDirection. LockDirectionChanged fires only when the value differs
        /// from this one.
        /// </summary>
        private LockDirection lockDirection;

        /// <summary>
        /// Delegate field invoked by the Lock setter with the old and new values, and only on a
        /// real change.
        /// </summary>
        public EventHandler<LockStateChangeEventArgs>  LockStateChanged;
        /// <summary>
        /// Delegate field invoked by the LockDirection setter with the old and new direction, and
        /// only on a real change.
        /// </summary>
        public EventHandler<LockDirChangeEventArgs>  LockDirectionChanged;


        /// <summary>
        /// Gets or sets a value indicating whether 该轴是否有越限.
        /// </summary>
        /// <value>The is out limit.</value>
        [VersionScope(Scope.Reusable)]
        public bool IsOutLimit { get; set; }

        /// <summary>
        /// 获取系统轴参数表。
        /// </summary>
        protected TableObject MCCData
        {
            get
            {
                // The `as` cast yields null if the shared table is not a TableObject. In that case
                // nothing is cached, and every later read tries the lookup and cast again.
                if (this.mccdata == null)
                {
                    this.mccdata = MCC.Instance.MCCData as TableObject;
                }

                return this.mccdata;
            }
        }

        /// <summary>
        /// 获取或设置错误范围（断电允许移动量）。
        /// </summary>
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameErrorRange, 轴的断电允许移动量}(${AN})", Desc = @"${AN}${LS:Param.DescErrorRange, 发生紧停时，当轴的位置因为某些原因前后坐标超出移动量。}", Tag = "Manufacturer, AX", Unit = @"mm", Format = "%f3")]
        [VersionScope(Scope.Reusable)]
        public double ErrorRange { get; set; } = 20;

        /// <summary>
        /// 获取或设置是否读取反馈位置。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public bool EnableFeedBack { get; set; } = true;

        /// <summary>
        /// 初始化Axis类的新实例。
        /// </summary>
        /// <param name="name">轴的名字。</param>
        /// <param name="index">轴在系统轴参数表中的位置。</param>
        [VersionScope(Scope.Reusable)]
        public Axis(string name, int index)
            : base(name)
        {
            // Index must be set before InitializeProxyPorts, because every port is created with
            // this Index and reads or writes that axis's slot in the proxy.
            Index = index;
            // long.MaxValue is the sentinel IsBasePulseValid tests, so a new axis starts with no
            // valid absolute base until DoDatum or BaseAbsPulse supplies one.
            NonCycle = long.MaxValue;
            // int.MaxValue matches the value ClearAbsBasePulse writes to Cycle, so a fresh axis
            // looks the same as one whose base was cleared.
            Cycle = int.MaxValue;
            // Registers this instance under its Name before the ports exist.
            DataManager.DynManager.RegisteDynInstance(Name, this);
            // The port builder is virtual and is called from this base constructor. An override
            // therefore runs before any derived constructor body, and must not depend on fields
            // that body sets.
            InitializeProxyPorts();
        }

        [VersionScope(Scope.New)]
        protected virtual void InitializeProxyPorts()
        {
            // Each port pairs a getter, a setter and an address accessor from the proxy for this
            // Index. A null getter or setter leaves that side without a proxy delegate, and the
            // matching properties here expose no setter for those values.
            var proxy = MCC.Instance.MccProxy;
            AxisDirection_Obj = new ProxyPort<int>(proxy.GetAxisDirection, proxy.SetAxisDirection, proxy.GetAxisDirectionAddress, Index);
            ChannelId_Obj = new ProxyPort<int>(proxy.GetAxisChannelId, proxy.SetAxisChannelId, proxy.GetAxisChannelIdAddress, Index);
            EncoderDirection_Obj = new ProxyPort<int>(proxy.GetAxisEncoderDirection, proxy.SetAxisEncoderDirection, proxy.GetAxisEncoderDirectionAddress, Index);
            PerPulse_Obj = new ProxyPort<double>(proxy.GetAxisPerPulse, proxy.SetAxisPerPulse, proxy.GetAxisPerPulseAddress, Index);
            CommandPPR_Obj = new ProxyPort<int>(proxy.GetAxisCommandPPR, proxy.SetAxisCommandPPR, proxy.GetAxisCommandPPRAddress, Index);
            ReducerRatioNum_Obj = new ProxyPort<int>(proxy.GetAxisReducerRatioNum, proxy.SetAxisReducerRatioNum, proxy.GetAxisReducerRatioNumAddress, Index);
            ReducerRatioDen_Obj = new ProxyPort<int>(proxy.GetAxisReducerRatioDen, proxy.SetAxisReducerRatioDen, proxy.GetAxisReducerRatioDenAddress, Index);
            BackLash_Obj = new ProxyPort<double>(proxy.GetAxisBackLash, proxy.SetAxisBackLash, proxy.GetAxisBackLashAddress, Index);
            BackLashTime_Obj = new ProxyPort<double>(proxy.GetAxisBackLashTime, proxy.SetAxisBackLashTime, proxy.GetAxisBackLashTimeAddress, Index);
            DelayTime_Obj = new ProxyPort<double>(proxy.GetAxisDelayTime, proxy.SetAxisDelayTime, proxy.GetAxisDelayTimeAddress, Index);
            EncoderPPR_Obj = new ProxyPort<int>(proxy.GetAxisEncoderPPR, proxy.SetAxisEncoderPPR, proxy.GetAxisEncoderPPRAddress, Index);
            IsCheckLimit_Obj = new ProxyPort<bool>(proxy.GetAxisIsCheckLimit, proxy.SetAxisIsCheckLimit, proxy.GetAxisIsCheckLimitAddress, Index);
            // The lower and upper limit ports get only an address accessor. The LowerLimit and
            // UpperLimit values themselves are kept in limitOwer and limitUpper.
            LowerLimit_Obj = new ProxyPort<double>(null, null, proxy.GetAxisLowerLimitAddress, Index);
            UpperLimit_Obj = new ProxyPort<double>(null, null, proxy.GetAxisUpperLimitAddress, Index);
            ActiveLowerLimit_Obj = new ProxyPort<double>(proxy.GetAxisActiveLowerLimit, proxy.SetAxisActiveLowerLimit, proxy.GetAxisActiveLowerLimitAddress, Index);
            ActiveUpperLimit_Obj = new ProxyPort<double>(proxy.GetAxisActiveUpperLimit, proxy.SetAxisActiveUpperLimit, proxy.GetAxisActiveUpperLimitAddress, Index);
            ToleranceLimit_Obj = new ProxyPort<double>(proxy.GetAxisToleranceLimit, proxy.SetAxisToleranceLimit, proxy.GetAxisToleranceLimitAddress, Index);
            // The soft-limit flags, velocity, machine position and both feedback ports have no
            // setter delegate. Their properties in this class are read-only.
            IsUpperSoftLimit_Obj = new ProxyPort<bool>(proxy.GetAxisIsUpperSoftLimit, null, proxy.GetAxisIsUpperSoftLimitAddress, Index);
            IsLowerSoftLimit_Obj = new ProxyPort<bool>(proxy.GetAxisIsLowerSoftLimit, null, proxy.GetAxisIsLowerSoftLimitAddress, Index);
            Velocity_Obj = new ProxyPort<double>(proxy.GetAxisVelocity, null, proxy.GetAxisVelocityAddress, Index);
            Activated_Obj = new ProxyPort<bool>(proxy.GetAxisActivated, proxy.SetAxisActivated, proxy.GetAxisActivatedAddress, Index);
            // The homed port carries only an address. The IsHomed property keeps its own isHomed
            // flag and asks MCC.SetReference to change it.
            IsHomed_Obj = new ProxyPort<bool>(null, null, proxy.GetAxisIsHomedAddress, Index);
            CommMode_Obj = new ProxyPort<int>(proxy.GetAxisCommMode, proxy.SetAxisCommMode, proxy.GetAxisCommModeAddress, Index);
            ThreadPitch_Obj = new ProxyPort<double>(proxy.GetAxisThreadPitch, proxy.SetAxisThreadPitch, proxy.GetAxisThreadPitchAddress, Index);
            EncodeDigit_Obj = new ProxyPort<int>(proxy.GetAxisEncodeDigit, proxy.SetAxisEncodeDigit, proxy.GetAxisEncodeDigitAddress, Index);
            GearRatioNum_Obj = new ProxyPort<int>(proxy.GetAxisGearRatioNum, proxy.SetAxisGearRatioNum, proxy.GetAxisGearRatioNumAddress, Index);
            GearRatioDen_Obj = new ProxyPort<int>(proxy.GetAxisGearRatioDen, proxy.SetAxisGearRatioDen, proxy.GetAxisGearRatioDenAddress, Index);
            Position_Obj = new ProxyPort<double>(proxy.GetAxisPosition, proxy.SetAxisPosition, proxy.GetAxisPositionAddress, Index);
            MachinePosition_Obj = new ProxyPort<double>(proxy.GetAxisMachinePosition, null, proxy.GetAxisMachinePositionAddress, Index);
            MachineFeedback_Obj = new ProxyPort<double>(proxy.GetAxisMachineFeedback, null, proxy.GetAxisMachineFeedbackAddress, Index);
            Feedback_Obj = new ProxyPort<double>(proxy.GetAxisFeedback, null, proxy.GetAxisFeedbackAddress, Index);
            EncoderType_Obj = new ProxyPort<int>(proxy.GetAxisEncoderType, proxy.SetAxisEncoderType, proxy.GetAxisEncoderTypeAddress, Index);
            RotateMode_Obj = new ProxyPort<int>(proxy.GetAxisRotateMode, proxy.SetAxisRotateMode, proxy.GetAxisRotateModeAddress, Index);
        }

        /// <summary>
        /// Gets or sets property for binding.
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public object Tag { get; set; }

        /// <summary>
        /// 获取或设置轴的索引。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public int Index { get; set; }

        /// <summary>
        /// 组索引，等于ChannelId
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public int GroupIndex
        {
            // GroupIndex is an alias: reads and writes go through ChannelId, so both see the same
            // storage.
            get { return ChannelId; }
            set { ChannelId = value; }
        }

        /// <summary>
        /// 获取或设置轴所在的通道国标索引。
        /// 目前只能工作于并联模式也就是默认是串联模式=1，
        /// 请使用通道来另外实现，见MoveCommandExtension_Global_Virtual.cs
        /// </summary>
        [VersionScope(Scope.New)]
        [RTPLCCompatible]
        public int ChannelId
        {
            get
            {
                // If the proxy provides an address for this axis's channel id, the value lives in
                // the port. Otherwise the local channelId field is used.
                if (this.ChannelId_Obj.HasAddress)
                {
                    return this.ChannelId_Obj.Value;
                }

                return this.channelId;
            }

            set
            {
                // The setter makes the same HasAddress choice as the getter, so a value written is
                // read back from the same place.
                if (this.ChannelId_Obj.HasAddress)
                {
                    this.ChannelId_Obj.Value = value;
                }
                else
                {
                    this.channelId = value;
                }
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> ChannelId_Obj { get; private set; }
        /// <summary>
        /// 获取轴的类型。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public AxisType Type { get; protected set; }

        /// <summary>
        /// 获取或设置编码器类型。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameEncoderType, 编码器类型}(${AN})", Desc = @"${AN}${LS:Param.DescEncoderType, 轴编码器类型。0: 增量式；1: 绝对值。}", Tag = "Manufacturer, AX", Check = "{0, 1}")]
        public int EncoderType//0：increment encoder 1:absolute ecoder
        {
            // Reads the raw int from the port. The documented meaning is 0 for incremental and 1
            // for absolute.
            get { return this.EncoderType_Obj.Value; }
            set
            {
                // The port is written and EncoderTypeChangerd is raised on every assignment,
                // including one that repeats the current value.
                this.EncoderType_Obj.Value = value;

                if (this.EncoderTypeChangerd != null)
                {
                    // Handlers receive null as the EventArgs, so they must not dereference the
                    // second argument.
                    this.EncoderTypeChangerd(this, null);
                }
            }
        }

        [VersionScope(Scope.Reusable)]
        public event EventHandler EncoderTypeChangerd;

        /// <summary>
        /// 获取或设置轴坐标方向。
        /// 绝对式的编码器，基准位置设定后，当电机运动方向和机械的运动方向一致时设AxisDirection为1，
        /// 相反时设AxisDirection为-1。增量式的编码器无意义。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameAxisDirection, 轴方向}(${AN})", Desc = @"${AN}${LS:Param.DescAxisDirection, 轴的运动方向。1: 正方向；-1: 负方向。}", Tag = "Manufacturer, AX", Check = "{-1, 1}")]
        [RTPLCCompatible]
        public Direction AxisDirection
        {
            // Casts whatever int the port holds. The getter does not check it against -1 and 1.
            get { return (Direction)this.AxisDirection_Obj.Value; }
            set
            {
                // The check runs only after Initialize, so Load can restore any stored value.
                // After that, only Direction.Negative or Direction.Positive are accepted and
                // anything else throws.
                if (this.isInitialized && value != Direction.Negative && value != Direction.Positive)
                {
                    throw new Exception(string.Format(Localizer.LS("Core.ParamAxisDirection", "验证失败: 输入值应在{{0},{1}}之间"), -1, 1));
                }

                this.AxisDirection_Obj.Value = (int)value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> AxisDirection_Obj { get; private set; }
        /// <summary>
        /// 获取或设置编码器方向。
        /// 当编码器方向与轴方向相反时，设置编码器方向=-1，
        /// 这样可以解决编码器接线发生了错误，产生反馈丢失的现象。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameEncoderDirection, 编码器方向}(${AN})", Desc = @"${AN}${LS:Param.DescEncoderDirection, 轴编码器的方向。1: 正方向；-1: 负方向。}", Tag = "Manufacturer, AX", Check = "{-1, 1}")]
        [RTPLCCompatible]
        public Direction EncoderDirection
        {
            get
            {
                // In pulse communication (CommMode 0) the encoder has its own direction in the
                // port. In any other mode the encoder direction is reported as AxisDirection.
                if (this.CommMode == 0)
                {
                    return (Direction)this.EncoderDirection_Obj.Value;
                }
                else
                {
                    return this.AxisDirection;
                }
            }

            set
            {
                // Applies the same rule as AxisDirection: only -1 or 1 are accepted, and only once
                // the axis is initialized.
                if (this.isInitialized && value != Direction.Negative && value != Direction.Positive)
                {
                    throw new Exception(string.Format(Localizer.LS("Core.ParamEncoderDirection", "验证失败: 输入值应在{{0},{1}}之间"), -1, 1));
                }

                // Outside pulse mode the assignment is dropped without error, because the getter
                // then follows AxisDirection. Note that CommMode always reads 0 on a CNCX
                // controller.
                if (this.CommMode == 0)
                {
                    this.EncoderDirection_Obj.Value = (int)value;
                }
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> EncoderDirection_Obj { get; private set; }

        /// <summary>
        /// 获取或设置脉冲当量。绝对式的编码器无此参数
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NamePerPulse, 脉冲当量}(${AN})", Desc = @"${AN}${LS:Param.DescPerPulse, 轴上每个控制脉冲产生的位移或角度。}", Tag = "Manufacturer, AX", Unit = @"mm/p", Format = "%f6", Check = "{ L = 0, GE = 999 }")]
        public virtual double PerPulse
        {
            get
            {
                // PerPulse is virtual, so a derived axis may replace this port read with its own
                // source.
                return this.PerPulse_Obj.Value;
            }

            set
            {
                this.PerPulse_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> PerPulse_Obj { get; private set; }

        /// <summary>
        /// 获取或设置指令脉冲个数。
        /// 伺服电机每旋转一周需要输入的脉冲个数需要在伺服参数里面设置。
        /// 对不同厂家的伺服电机，其内部的细分频率可能不同。
        /// 此参数用于判断控制器一个脉冲在伺服内部产生细分个数，用以指导调整PerPulse，CommandPPR的值可在不同轴卡通过实际测量值确定
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameCommandPPR, 每圈指令脉冲数}(${AN})", Desc = @"${AN}${LS:Param.DescCommandPPR, 轴伺服电机旋转一周所需的指令脉冲数。}", Tag = "Manufacturer, AX", Check = "{ L = 0, GE = 1000000 }")]
        public int CommandPPR
        {
            get
            {
                return this.CommandPPR_Obj.Value;
            }

            set
            {
                this.CommandPPR_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> CommandPPR_Obj { get; private set; }

        /// <summary>
        /// 获取或设置机械减速比。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameReducerRatioNum, 机械减速比分子}(${AN})", Desc = @"${AN}${LS:Param.DescReducerRatioNum, 轴机械减速比分子。}", Tag = "Manufacturer, AX", Check = "{ LE = 1, GE = 99999 }")]
        [RTPLCCompatible]
        public int ReducerRatioNum
        {
            get
            {
                return this.ReducerRatioNum_Obj.Value;
            }

            set
            {
                this.ReducerRatioNum_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> ReducerRatioNum_Obj { get; private set; }

        /// <summary>
        /// 获取或设置机械减速比。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameReducerRatioDen, 机械减速比分母}(${AN})", Desc = @"${AN}${LS:Param.DescReducerRatioDen, 轴机械减速比分母。}", Tag = "Manufacturer, AX", Check = "{ LE = 1, GE = 99999 }")]
        [RTPLCCompatible]
        public int ReducerRatioDen
        {
            get
            {
                return this.ReducerRatioDen_Obj.Value;
            }

            set
            {
                this.ReducerRatioDen_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> ReducerRatioDen_Obj { get; private set; }

        /// <summary>
        /// 获取或设置反向间隙。
        /// 该参数必须小于丝杠螺距。若为零则不启用反向间隙补偿功能。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Machine")]
        [Attr(Name = @"${LS:Param.NameBackLash, 反向间隙}(${AN})", Desc = @"${AN}${LS:Param.DescBackLash, 方向丝杠外丝槽宽与附在其上的内丝齿宽之间的差值。}", Tag = "Manufacturer, CC", Unit = @"mm", Format = "%f3")]
        [RTPLCCompatible]
        public double BackLash
        {
            get
            {
                return this.BackLash_Obj.Value;
            }

            set
            {
                // Range checks start only after Initialize. Values loaded from persistence are
                // stored without them.
                if (this.isInitialized)
                {
                    // BackLash must stay in [0, ThreadPitch). The ThreadPitch setter requires a
                    // pitch greater than BackLash, so the pair stays ordered whichever one is
                    // changed. With ThreadPitch 5, a BackLash of 5 throws and 4.99 is accepted.
                    // Raising BackLash past the pitch requires raising ThreadPitch first.
                    if (value < 0 || value >= this.ThreadPitch)
                    {
                        throw new Exception(string.Format(Localizer.LS("Core.BackLashInputRange", "验证失败: 输入值应在[{0},{1})mm之间"), 0, this.ThreadPitch));
                    }
                }

                // Reached before initialization, or when the value passed the range check.
                this.BackLash_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> BackLash_Obj { get; private set; }

        /// <summary>
        /// 获取或设置反向间隙补偿时间。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Machine")]
        [Attr(Name = @"${LS:Param.NameBackLashTime, 机构补偿时间}(${AN})", Desc = @"${AN}${LS:Param.DescBackLashTime, 方向进行反向间隙补偿所需时间。}", Tag = "Manufacturer, CC", Unit = @"ms", Format = "%f3")]
        [RTPLCCompatible]
        public double BackLashTime
        {
            get
            {
                return this.BackLashTime_Obj.Value;
            }

            set
            {
                if (this.isInitialized)
                {
                    // After initialization the compensation time must lie in [1, 60000]. A value
                    // such as 0 throws.
                    if (value < 1 || value > 60000)
                    {
                        throw new Exception(string.Format(Localizer.LS("Core.ParamInputRangeMM", "验证失败: 输入值应在[{0},{1}]mm之间"), 1, 60000));
                    }
                }

                // Reached before initialization, or when the value passed the range check.
                this.BackLashTime_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> BackLashTime_Obj { get; private set; }

        /// <summary>
        /// 获取或设置丝杠误差补偿延时时间。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Machine")]
        [Attr(Name = @"${LS:Param.NameDelayTime, 丝杠误差补偿延时时间}(${AN})", Desc = @"${AN}${LS:Param.DescDelayTime, 方向进行补偿所需延时时间。}", Tag = "Manufacturer, CC", Unit = @"ms", Format = "%f3")]
        [RTPLCCompatible]
        public double DelayTime
        {
            get
            {
                return this.DelayTime_Obj.Value;
            }

            set
            {
                if (this.isInitialized)
                {
                    // After initialization the delay time must lie in [0, 99]. A value such as 100
                    // throws.
                    if (value < 0 || value > 99)
                    {
                        throw new Exception(string.Format(Localizer.LS("Core.ParamInputRangeMM", "验证失败: 输入值应在[{0},{1}]mm之间"), 0, 99));
                    }
                }

                // Reached before initialization, or when the value passed the range check.
                this.DelayTime_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> DelayTime_Obj { get; private set; }

        /// <summary>
        /// 获取或设置编码器PPR。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameEncoderPPR, 每圈反馈脉冲数}(${AN})", Desc = @"${AN}${LS:Param.DescEncoderPPR, 轴伺服电机旋转一圈，编码器的反馈脉冲数。}", Tag = "Manufacturer, AX", Check = "{ L = 0, GE = 1000000 }")]
        public int EncoderPPR
        {
            get
            {
                // Plain read of the per-revolution encoder count from the port. The setter below
                // performs no range check.
                return this.EncoderPPR_Obj.Value;
            }

            set
            {
                this.EncoderPPR_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> EncoderPPR_Obj { get; private set; }

        /// <summary>
        /// 获取或设置是否检查工作台行程范围。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameIsCheckLimit, 检查工作台行程范围}(${AN})", Desc = @"${AN}${LS:Param.DescIsCheckLimit, 轴是否检查工作台行程范围。是: 检查；否: 不检查。}", Tag = "Manufacturer, AX")]
        [RTPLCCompatible]
        public bool IsCheckLimit
        {
            get
            {
                // Whether travel limits are checked is stored only in the port, so other holders
                // of the port address see the same flag.
                return this.IsCheckLimit_Obj.Value;
            }

            set
            {
                this.IsCheckLimit_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<bool> IsCheckLimit_Obj { get; private set; }

        /// <summary>
        /// 获取或设置工作台行程下限。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameLowerLimit, 工作台行程下限}(${AN})", Desc = @"${AN}${LS:Param.DescLowerLimit, 轴参数<检查工作台行程范围>设置为“是”时，允许的工作台行程下限的机械坐标值。}", Tag = "Manufacturer, AX", Unit = @"mm", Format = "%f3")]
        public virtual double LowerLimit
        {
            get
            {
                // The value comes from the local field (default -10000), not from LowerLimit_Obj.
                return limitOwer;
            }

            set
            {
                if (this.isInitialized)
                {
                    // The lower limit must lie in [-99999, UpperLimit]. To move the range from the
                    // default [-10000, 10000] to [20000, 30000], set UpperLimit to 30000 first.
                    // Setting LowerLimit to 20000 first throws, because it is above the old upper
                    // limit of 10000.
                    if (value < -99999 || value > UpperLimit)
                    {
                        throw new Exception(string.Format(Localizer.LS("Core.ParamInputRangeMM", "验证失败: 输入值应在[{0},{1}]mm之间"), -99999, UpperLimit));
                    }

                    // A lower limit above HomePosition is only logged as a warning and is still
                    // stored.
                    if (value > HomePosition)
                    {
                        Log.Warning(string.Format(Localizer.LS("Core.ParamInputLowerRange{0}", "{1}轴下限大于原点坐标"), Name, Name));
                    }
                }

                this.limitOwer = value;
                // Writing the configured limit also resets the active lower limit in the port. Any
                // narrower active limit set earlier is lost.
                ActiveLowerLimit = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> LowerLimit_Obj { get; private set; }

        /// <summary>
        /// 获取或设置工作台行程上限。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameUpperLimit, 工作台行程上限}(${AN})", Desc = @"${AN}${LS:Param.DescUpperLimit, 轴参数<检查工作台行程范围>设置为“是”时，允许的工作台行程上限的机械坐标值。}", Tag = "Manufacturer, AX", Unit = @"mm", Format = "%f3")]
        public virtual double UpperLimit
        {
            get
            {
                // The value comes from the local field (default 10000), not from UpperLimit_Obj.
                return this.limitUpper;
            }

            set
            {
                if (this.isInitialized)
                {
                    // This mirrors the lower-limit rule. The upper limit must lie in [LowerLimit,
                    // 99999], so widening the range downward means setting LowerLimit first.
                    if (value > 99999 || value < LowerLimit)
                    {
                        throw new Exception(string.Format(Localizer.LS("Core.ParamInputRangeMM", "验证失败: 输入值应在[{0},{1}]mm之间"), LowerLimit, 99999));
                    }

                    // An upper limit below HomePosition only logs a warning and is still stored.
                    if (value < HomePosition)
                    {
                        Log.Warning(string.Format(Localizer.LS("Core.ParamInputUpperRange{0}", "{1}轴上限小于原点坐标"), Name, Name));
                    }
                }

                this.limitUpper = value;
                // This also overwrites ActiveUpperLimit, so the active range snaps back to the
                // configured one.
                ActiveUpperLimit = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> UpperLimit_Obj { get; private set; }

        /// <summary>
        /// 获取或设置工作台行程容差。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameToleranceLimit, 工作台行程容差}(${AN})", Desc = @"${AN}${LS:Param.DescToleranceLimit, 轴参数<检查工作台行程范围>设置为“是”时，允许的工作台行程容差的值。}", Tag = "Manufacturer, AX", Unit = @"mm", Format = "%f3", Check = "{ LE = 0, GE = 1}")]
        public double ToleranceLimit
        {
            get
            {
                // The tolerance is kept only in the port, through the private get and set helpers
                // below.
                return GetToleranceLimit();
            }

            set
            {
                if (this.isInitialized)
                {
                    // This setter differs from the other limit setters: an out-of-range tolerance
                    // after initialization logs a warning and returns. The old value is kept and
                    // no exception is thrown.
                    if (value < 0 || value > 1)
                    {
                        Log.Warning(string.Format(Localizer.LS("Core.ParamInputRangeMM", "验证失败: 输入值应在[{0},{1}]mm之间"), 0, 1));
                        return;
                    }
                }

                this.SetToleranceLimit(value);
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> ToleranceLimit_Obj { get; private set; }

        /// <summary>
        /// Sole write path for ToleranceLimit_Obj from this class.
        /// </summary>
        private void SetToleranceLimit(double tolerance)
        {
            this.ToleranceLimit_Obj.Value = tolerance;
        }

        private double GetToleranceLimit()
        {
            return this.ToleranceLimit_Obj.Value;
        }

        /// <summary>
        /// 获取或设置当前有效下限。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public double ActiveLowerLimit
        {
            get
            {
                // The active lower limit can be narrowed independently of LowerLimit. The
                // LowerLimit setter and Reset both overwrite it with the configured value.
                return GetActiveLowerLimit();
            }

            set
            {
                // Writes straight to the port with no range check against LowerLimit or
                // UpperLimit.
                SetActiveLowerLimit(value);
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> ActiveLowerLimit_Obj { get; private set; }

        private void SetActiveLowerLimit(double lower)
        {
            this.ActiveLowerLimit_Obj.Value = lower;
        }

        private double GetActiveLowerLimit()
        {
            return this.ActiveLowerLimit_Obj.Value;
        }

        /// <summary>
        /// 获取或设置当前有效上限。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        public double ActiveUpperLimit
        {
            get
            {
                // The active upper limit follows the same rules as the active lower limit. It is
                // overwritten by the UpperLimit setter and by Reset.
                return GetActiveUpperLimit();
            }

            set
            {
                // Writes straight to the port with no range check.
                SetActiveUpperLimit(value);
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> ActiveUpperLimit_Obj { get; private set; }

        private void SetActiveUpperLimit(double upper)
        {
            this.ActiveUpperLimit_Obj.Value = upper;
        }

        private double GetActiveUpperLimit()
        {
            return this.ActiveUpperLimit_Obj.Value;
        }

        /// <summary>
        /// 获取是否触及上限。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public bool IsUpperSoftLimit
        {
            get
            {
                // Read-only flag from the port, showing whether the upper soft limit is hit.
                return this.IsUpperSoftLimit_Obj.Value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<bool> IsUpperSoftLimit_Obj { get; private set; }
        /// <summary>
        /// 获取是否触及下限。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public bool IsLowerSoftLimit
        {
            get
            {
                // Read-only flag from the port, showing whether the lower soft limit is hit.
                return this.IsLowerSoftLimit_Obj.Value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<bool> IsLowerSoftLimit_Obj { get; private set; }


        /// <summary>
        /// 上极限开关读写,设置成一样的则抛弃当前指令
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public virtual bool IsUpperHardLimit
        {
            get
            {
                return this.isUpperHardLimit;
            }

            set
            {
                // Only changes are processed. Repeating the current state raises no alarm and
                // leaves the tick counter untouched.
                if (value == this.isUpperHardLimit)
                {
                    return;
                }

                this.isUpperHardLimit = value;

                // UseDefaultPLC is static, so this switch applies to every axis at once. When it
                // is off, only the local flag changes.
                if (Axis.UseDefaultPLC)
                {
                    // Listeners first get the new state under the key Name + ".IsUpperHardLimit".
                    this.RaiseAlarmPortChanged(value, this.Name + ".IsUpperHardLimit");
                    lock (this.hardLimitLock)
                    {
                        // true arms the counter at 0, so the idle tick starts counting. false sets
                        // it to -1, which disarms it.
                        if (value)
                        {
                            this.upperHardLimitTick = 0;
                        }
                        else
                        {
                            this.upperHardLimitTick = -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 下极限开关读写
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public virtual bool IsLowerHardLimit
        {
            get
            {
                return this.isLowerHardLimit;
            }

            set
            {
                // Only real changes are processed, as in the upper-limit setter.
                if (value == this.isLowerHardLimit)
                {
                    return;
                }
                this.isLowerHardLimit = value;

                if (Axis.UseDefaultPLC)
                {
                    // The key is Name + ".IsLowerHardLimit". The counter is then armed or disarmed
                    // under hardLimitLock, as for the upper limit.
                    this.RaiseAlarmPortChanged(value, this.Name + ".IsLowerHardLimit");
                    lock (this.hardLimitLock)
                    {
                        if (value)
                        {
                            this.lowerHardLimitTick = 0;
                        }
                        else
                        {
                            this.lowerHardLimitTick = -1;
                        }
                    }
                }
            }
        }

        protected readonly object stateLock = new object();
        /// <summary>
        /// Guards the two tick counters, which the limit setters and the idle tick handler both
        /// change.
        /// </summary>
        private readonly object hardLimitLock = new object();
        /// <summary>
        /// -1 means disarmed. A value of 0 or more counts idle ticks since the upper switch turned
        /// on.
        /// </summary>
        private int upperHardLimitTick = -1;
        /// <summary>
        /// Same meaning as upperHardLimitTick, for the lower switch.
        /// </summary>
        private int lowerHardLimitTick = -1;

        /// <summary>
        /// Subscribed in Initialize. Each idle tick advances any armed counter. Once it reaches
        /// MCC.Instance.LimitEstopCycles, AlarmPortChanged is raised with false and the counter is
        /// disarmed. With LimitEstopCycles 3, a switch turning on reports true, then false on the
        /// third idle tick, even if the switch is still on. The handlers run while hardLimitLock is
        /// held.
        /// </summary>
        private void MajorTimer_IdleTick(object sender, EventArgs e)
        {
            lock (this.hardLimitLock)
            {
                if (this.lowerHardLimitTick >= 0)
                {
                    this.lowerHardLimitTick++;
                }

                // A disarmed counter (-1) cannot pass this test while LimitEstopCycles is zero or
                // more, so the false report happens only once per arming.
                if (this.lowerHardLimitTick >= MCC.Instance.LimitEstopCycles)
                {
                    this.RaiseAlarmPortChanged(false, this.Name + ".IsLowerHardLimit");
                    this.lowerHardLimitTick = -1;
                }

                if (this.upperHardLimitTick >= 0)
                {
                    this.upperHardLimitTick++;
                }

                if (this.upperHardLimitTick >= MCC.Instance.LimitEstopCycles)
                {
                    this.RaiseAlarmPortChanged(false, this.Name + ".IsUpperHardLimit");
                    this.upperHardLimitTick = -1;
                }
            }
        }
        /// <summary>
        /// 获取轴当前速度。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public virtual double Velocity
        {
            get
            {
                // Velocity is read from MotionControlCore.MCC by index, not through Velocity_Obj.
                return MotionControlCore.MCC.GetVelocity(this.Index);
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> Velocity_Obj { get; private set; }

        /// <summary>
        /// 获取或设置单轴最大速度。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameMaxVelocity, 单轴最大速度}(${AN})", Desc = @"${AN}${LS:Param.DescMaxVelocity, 轴在机床运动时最大的速度。}", Tag = "Manufacturer, AX", Unit = @"mm/min", Multiple = "60", Format = "%f3", Check = "{ LE = 1, GE = 100000}")]
        public virtual double MaxVelocity
        {
            get
            {
                return this.maxVelocity;
            }

            set
            {
                // Assigning the same value returns early. Otherwise the new maximum is stored in
                // the local field only.
                if (value == this.maxVelocity)
                {
                    return;
                }

                this.maxVelocity = value;
            }
        }

        /// <summary>
        /// 获取设备最大速度，设备最大速度 等于 MaxPpc * PerPulse / T。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public virtual double DeviceMaxVelocity
        {
            get
            {
                // A real limit applies only on a CNCX controller or in pulse mode. Every other
                // case returns double.MaxValue, so no device cap applies.
                if (MCC.Instance.ControllerType == ControllerType.CNCX || this.CommMode == 0)
                {
                    // Worked example: MaxPpc 101, PerPulse 0.001 and T 0.5 give (101 - 1) × 0.001
                    // / 0.5 = 0.2. This is double arithmetic, so T = 0 gives infinity rather than
                    // an exception.
                    return (this.MaxPpc - 1.0) * this.PerPulse / this.T;
                }
                else
                {
                    return double.MaxValue;
                }
            }
        }

        /// <summary>
        /// 获取单轴最大速度时增量的脉冲数。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public virtual int MaxPpc
        {
            get
            {
                // The maximum pulse count per period comes from MotionControlCore.MCC for this
                // axis index.
                return MotionControlCore.MCC.GetMaxPpc(this.Index);
            }
        }

        /// <summary>
        /// 获取轴定时器计数。T / MotionControlCore.MotionControl.TimerFrequency = 插补周期。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public virtual double T
        {
            get
            {
                // Timer count for this axis, read from MotionControlCore.MCC. DeviceMaxVelocity
                // divides by it.
                return MotionControlCore.MCC.GetT(this.Index);
            }
        }

        /// <summary>
        /// 获取轴坐标。表示轴当前基准零坐标。当轴复位时，该轴的值=4亿。
        /// </summary>
        public virtual double NominalPosition
        {
            get
            {
                // The base version simply forwards Position. Derived axes can override it.
                return this.Position;
            }
        }

        /// <summary>
        /// 获取或设置轴坐标。
        /// 通常情况下，该坐标用于显示。坐标系能够通过坐标变换、坐标旋转等功能来实现坐标平移、坐标旋转。
        /// </summary>
        [DynAttribute]
        [VersionScope(Scope.Reusable)]
        [RTPLCCompatible]
        public virtual double Position
        {
            get
            {
                // The axis coordinate lives in the port. Writing it goes through the proxy's
                // setter for this Index.
                return this.Position_Obj.Value;
            }

            set
            {
                this.Position_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> Position_Obj { get; private set; }

        /// <summary>
        /// 获取机械位置。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public virtual double MachinePosition
        {
            get
            {
                // Read-only machine position from the port.
                return this.MachinePosition_Obj.Value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> MachinePosition_Obj { get; private set; }

        /// <summary>
        /// 获取或设置物理坐标。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public virtual double RawPosition
        {
            get
            {
                // Bypasses Position_Obj and reads MotionControlCore.MCC.GetPosition directly. The
                // setter calls SetRawPosition with its flag false, unlike the SetPosition(...,
                // true) calls in the datum methods.
                return MotionControlCore.MCC.GetPosition(this.Index);
            }

            set
            {
                MotionControlCore.MCC.SetRawPosition(this.Index, value, false);
            }
        }

        /// <summary>
        /// 获取或设置反馈脉冲数。
        /// 该参数在仿真时，可以通过此接口设置反馈脉冲数。
        /// </summary>
        [DynAttribute]
        [VersionScope(Scope.Reusable)]
        public virtual long FeedBackPulse
        {
            get
            {
                // The feedback pulse count is read and written straight through
                // MotionControlCore.MCC.
                return MotionControlCore.MCC.GetFeedBackPulse(this.Index);
            }

            set
            {
                MotionControlCore.MCC.SetFeedBackPulse(this.Index, value);
            }
        }

        /// <summary>
        /// 获取或设置系统坐标值。该坐标用特轴复位后，轴就有了和机械位置一致的坐标值。
        /// 但该坐标是没有考虑坐标变换、坐标旋转的坐标值。该坐标用于内部处理。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public virtual double SimuPosition
        {
            // A plain auto-property with no link to MCC or the ports.
            get;
            set;
        }

        /// <summary>
        /// 获取反馈机械位置。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public virtual double MachineFeedback
        {
            get
            {
                // With EnableFeedBack false, the last value read while it was enabled is returned,
                // frozen.
                if (this.EnableFeedBack)
                {
                    this.machineFeedBack = this.MachineFeedback_Obj.Value;
                }

                return this.machineFeedBack;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> MachineFeedback_Obj { get; private set; }
        /// <summary>
        /// 获取反馈实际位置。仿真状态下返回指令坐标。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        [RTPLCCompatible]
        public virtual double Feedback
        {
            get
            {
                // Uses the same cache-or-read rule as MachineFeedback, with the feedBack field.
                if (this.EnableFeedBack)
                {
                    this.feedBack = this.Feedback_Obj.Value;
                }

                return this.feedBack;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> Feedback_Obj { get; private set; }

        [VersionScope(Scope.New)]
        internal ProxyPort<int> RotateMode_Obj { get; private set; }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> EncoderType_Obj { get; private set; }
        /// <summary>
        /// 获取或设置电机旋转模式。
        /// 当选择以 CCW 为轴的正旋转方向时，设置参数AxisRotateMode=1；
        /// 当选择以 CW 为轴的正旋转方向时，设置参数AxisRotateMode=-1。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameRotateMode, 电机旋转模式}(${AN})", Desc = @"${AN}${LS:Param.DescRotateMode, 轴电机旋转模式。1: 以CCW为正转方向；-1: 以CW为正转方向。此参数仅在启用“绝对式编码器”功能时才需要设置。}", Tag = "Manufacturer, AX", Check = "{-1, 1}")]
        public int RotateMode
        {
            get
            {
                // Any stored value other than 1 or -1 (for example 0 in an unconfigured port)
                // reads as 1. The setter stores the raw value unchecked, so a later read may
                // differ from what was written.
                if(Math.Abs(this.RotateMode_Obj.Value) != 1)
                {
                    return 1;
                }
                return this.RotateMode_Obj.Value;
            }

            set
            {
                this.RotateMode_Obj.Value = value;
            }
        }

        /// <summary>
        /// 获取或设置绝对零脉冲坐标。绝对零脉冲坐标：pluse=0时轴的Position值，该值在DoDatum时确定，表示机械零点坐标。是轴实际坐标坐标系下的一个常量。轴第零脉冲坐标。该值在DoDatum时确定，表示机械零点坐标。是轴实际坐标坐标系下的一个常量。
        /// 绝对式编码器时，上次关机后产生的脉冲数(有编码器设备需要予以设定，否则无法执行后续动作)，第一次使用时必须先在调试状态设定值；精密9040时为后台自动计下次开始时会自动保存到绝对零坐标中
        /// </summary>
        [Param(Tag = "Machine")]
        [VersionScope(Scope.Reusable)]
        public long BaseAbsPulse
        {
            get
            {
                return this.baseabsPulse;
            }

            set
            {
                // Setting the base pulse also copies it into NonCycle, so IsBasePulseValid follows
                // it. Writing long.MaxValue invalidates the base.
                this.baseabsPulse = value;
                NonCycle=baseabsPulse;
            }
        }

        /// <summary>
        /// 获取或设置绝对运行圈数，绝对零脉冲对应实际编码器脉冲数是其整数倍，
        /// 而非相位差形成的小于一圈的部分，绝对零脉冲对应实际编码器位置－原点位置＝冲转圈数（非编码器转一圈的脉冲数）
        /// 位置相位差形成的小于1的部分，用此参数表示
        /// </summary>
        [Param(Tag = "Machine")]
        [VersionScope(Scope.Reusable)]
        public int Cycle { get; set; }

        /// <summary>
        /// 获取或设置绝对运行的相位差，用于基准移动中计算反馈用脉冲数
        /// </summary>
        [Param(Tag = "Machine")]
        [VersionScope(Scope.Reusable)]
        public long NonCycle { get; set; }

        /// <summary>
        /// 获取或设置系数因子。用于绝对零算法
        /// </summary>
        [DynAttribute]
        [VersionScope(Scope.Reusable)]
        public double Factor { get; set; }

        /// <summary>
        /// 获取或设置已完成DoDatum上次反馈脉冲数。
        /// </summary>
        [DynAttribute]
        [VersionScope(Scope.Reusable)]
        public double LastFeedbackPulse { get; set; }

        /// <summary>
        /// 获取绝对零脉冲坐标是否有效。如果没有完成DoDatum，则无效。即绝对零脉冲坐标没有意义。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public bool IsBasePulseValid
        {
            get
            {
                // Validity depends only on the NonCycle sentinel. A DoDatum call that passes
                // long.MaxValue leaves the base invalid.
                return !(NonCycle == long.MaxValue);
            }
        }

        /// <summary>
        /// 获取或设置绝对零脉冲坐标是否清除，当该参数设置为true时，绝对零脉冲坐标将清除，同时参数文件被存储。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public bool ClearAbsBasePulse
        {
            set
            {
                // Write-only trigger. Assigning false does nothing. Assigning true restores all
                // three sentinels, then writes the parameters out through Save.
                if (value == true)
                {
                    this.BaseAbsPulse = long.MaxValue;
                    this.NonCycle = long.MaxValue;
                    this.Cycle = int.MaxValue;
                    this.Save = true;
                }
            }
        }

        /// <summary>
        /// 获取或设置是否启用该轴。
        /// </summary>
        [Param(Tag = "Control")]
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public bool Activated
        {
            get
            {
                // Whether the axis is activated is kept only in the port.
                return this.Activated_Obj.Value;
            }

            set
            {
                this.Activated_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<bool> Activated_Obj { get; private set; }
        /// <summary>
        /// 获取或设置轴已经出发运动，这样该轴就有限制的运动了。
        /// 由于采用方式4运动，必须等坐标都到位方可进入插补，所以用一个开关来控制
        /// </summary>
        [Param(Tag = "Control")]
        [VersionScope(Scope.MultiMode)]
        public int SafeAxis
        {
            get
            {
                return this.safeAxis;
            }

            set
            {
                this.safeAxis = value;
            }
        }

        /// <summary>
        /// 获取或设置运动方向。
        /// </summary>
        [DynAttribute]
        [VersionScope(Scope.MultiMode)]
        public int MoveDirection
        {
            get
            {
                // Move direction is read and written in MotionControlCore.MCC for this index, with
                // no local copy.
                return MotionControlCore.MCC.GetMoveDirection(this.Index);
            }

            set
            {
                MotionControlCore.MCC.SetMoveDirection(this.Index, value);
            }
        }

        /// <summary>
        /// 获取或设置轴是否完成复位。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public virtual bool IsHomed
        {
            get
            {
                return this.isHomed;
            }

            set
            {
                // Repeating the current state is ignored, so SetReference is not called again.
                if (value == this.isHomed)
                {
                    return;
                }

                // The local flag and IsHomedChanged change only if MCC accepts the new reference
                // state.
                if (MotionControlCore.MCC.SetReference(this.Index, value))
                {
                    this.isHomed = value;
                    this.RaiseIsHomedChanged();
                }

                // CanCorrectPos is set on any true assignment, even if SetReference refused it.
                if (value)
                {
                    this.CanCorrectPos = true;
                }
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<bool> IsHomed_Obj { get; private set; }
        /// <summary>
        /// 可以可靠判断是否需要矫正
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public bool CanCorrectPos { get; set; }

        [VersionScope(Scope.Reusable)]
        public event EventHandler IsHomedChanged;

        /// <summary>
        /// 完成复位后执行该方法。
        /// </summary>
        private void RaiseIsHomedChanged()
        {
            // The event is raised only when a handler is attached. It uses a fresh empty
            // EventArgs.
            if (this.IsHomedChanged != null)
            {
                this.IsHomedChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 获取或设置机械原点位置。当轴复位后，必须设定机械原点的机械坐标以及机械原点。
        /// 当轴复位后，即便再重新复位也是要使用第一次复位后的机械坐系统坐标值。
        /// 该值表示工作台的机械位置。
        /// </summary>
        [Param(Tag = "Control")]
        [VersionScope(Scope.Reusable)]
        [Attr(Name = @"${LS:Param.NameHomePosition, 机械原点位置}(${AN})", Desc = @"${AN}${LS:Param.DescHomePosition, 轴的机械原点位置。}", Tag = "Manufacturer, AX", Unit = @"mm", Format = "%f3")]
        public virtual double HomePosition
        {
            get
            {
                return this.homePosition;
            }

            set
            {
                // After initialization the home position must lie within [LowerLimit, UpperLimit].
                // The limit setters only warn about the home position, so after moving the limits,
                // the home may need resetting before it can be written again.
                if (this.isInitialized)
                {
                    if (value < this.LowerLimit || value > this.UpperLimit)
                    {
                        throw new Exception(string.Format(Localizer.LS("Core.ParamInputRangeMM", "验证失败: 输入值应在[{0},{1}]mm之间"), this.LowerLimit, this.UpperLimit));
                    }
                }

                this.homePosition = value;
            }
        }

        /// <summary>
        /// 获取或设置是否使用绝对值编码器多圈溢出功能。
        /// </summary>
        [Param(Tag = "Control")]
        [VersionScope(Scope.Reusable)]
        [Attr(Name = @"${LS:Param.NameUseMultiEncode, 绝对值编码器多圈溢出}(${AN})", Desc = @"${AN}${LS:Param.DescUseMultiEncode, 轴伺服驱动器是否启用绝对值编码器多圈溢出功能。}", Tag = "Manufacturer, AX")]
        public bool UseMultiEncode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether 轴是否启用紧停取消后调整位置功能。
        /// </summary>
        [Param(Tag = "Control")]
        [VersionScope(Scope.Reusable)]
        [Attr(Name = @"${LS:Param.NameIsCorrectPosEnable, 紧停调整位置}(${AN})", Desc = @"${AN}${LS:Param.DescIsCorrectPosEnable, 轴是否启用紧停取消后调整位置功能。是: 启用；否: 不启用。仅在使用增量式编码器时生效，使用绝对值编码器时总会调整位置。}", Tag = "Manufacturer, AX")]
        public bool IsCorrectPosEnable { get; set; }
        /// <summary>
        /// 获取或设置控制器与伺服器通讯模式。
        /// 0－脉冲通讯；1－EIMProxy
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public virtual int CommMode
        {
            get
            {
                // A CNCX controller always reports pulse mode (0), whatever the port holds. This
                // also decides the EncoderDirection and DeviceMaxVelocity branches.
                if (MCC.Instance.ControllerType == ControllerType.CNCX)
                {
                    return 0;
                }

                return this.CommMode_Obj.Value;
            }

            set
            {
                // The comparison is against the stored port value, not the getter. On a CNCX
                // controller a new mode is still written even though reads keep returning 0.
                if(CommMode_Obj.Value == value)
                {
                    return;
                }
                this.CommMode_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> CommMode_Obj { get; private set; }

        /// <summary>
        /// 获取或设置丝杠螺距。
        /// </summary>
        [Param(Tag = "Control")]
        [VersionScope(Scope.MultiMode)]
        [Attr(Name = @"${LS:Param.NameThreadPitch, 丝杠螺距}(${AN})", Desc = @"${AN}${LS:Param.DescThreadPitch, 轴方向上的丝杠螺距。}", Tag = "Manufacturer, AX", Unit = @"mm", Format = "%f9")]
        [RTPLCCompatible]
        public virtual double ThreadPitch
        {
            get
            {
                return this.ThreadPitch_Obj.Value;
            }

            set
            {
                // After initialization the pitch must lie in (BackLash, 360]. With BackLash 0.02,
                // a pitch of 0.02 throws and 0.03 is accepted.
                if (this.isInitialized)
                {
                    if (value <= this.BackLash || value > 360)
                    {
                        throw new Exception(string.Format(Localizer.LS("Core.ThreadPitchInputRange", "验证失败: 输入值应在({0},{1}]mm之间"), this.BackLash, 360));
                    }
                }

                this.ThreadPitch_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<double> ThreadPitch_Obj { get; private set; }

        /// <summary>
        /// 获取或设置编码器位数。
        /// </summary>
        [Param(Tag = "Control")]
        [VersionScope(Scope.MultiMode)]
        [Attr(Name = @"${LS:Param.EncoderDigits, 编码器位数}(${AN})", Desc = @"${AN}${LS:Param.DescEncoderDigits, 轴的编码器位数。}", Tag = "Manufacturer, AX", Check = "{ LE = 10, GE = 29 }")]
        [RTPLCCompatible]
        public virtual int EncodeDigit
        {
            get
            {
                // The encoder bit count is kept only in the port. The setter performs no range
                // check.
                return this.EncodeDigit_Obj.Value;
            }

            set
            {
                this.EncodeDigit_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> EncodeDigit_Obj { get; private set; }

        /// <summary>
        /// 获取或设置电子齿轮分子。
        /// </summary>
        [Param(Tag = "Control")]
        [VersionScope(Scope.MultiMode)]
        [Attr(Name = @"${LS:Param.NameGearRatioNum, 电子齿轮比分子}(${AN})", Desc = @"${AN}${LS:Param.DescGearRatioNum, 轴的电子齿轮比分子。}", Tag = "Manufacturer, AX", Check = "{ LE = 1, GE = 1073741824 }")]
        public virtual int GearRatioNum
        {
            get
            {
                // The electronic gear numerator goes through the port unchecked. The denominator
                // below is handled the same way.
                return this.GearRatioNum_Obj.Value;
            }

            set
            {
                this.GearRatioNum_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> GearRatioNum_Obj { get; private set; }

        /// <summary>
        /// 获取或设置电子齿轮分母。
        /// </summary>
        [Param(Tag = "Control")]
        [VersionScope(Scope.MultiMode)]
        [Attr(Name = @"${LS:Param.NameGearRatioDen, 电子齿轮比分母}(${AN})", Desc = @"${AN}${LS:Param.DescGearRatioDen, 轴的电子齿轮比分母。}", Tag = "Manufacturer, AX", Check = "{ LE = 1, GE = 1073741824 }")]
        public virtual int GearRatioDen
        {
            get
            {
                return this.GearRatioDen_Obj.Value;
            }

            set
            {
                this.GearRatioDen_Obj.Value = value;
            }
        }
        [VersionScope(Scope.New)]
        internal ProxyPort<int> GearRatioDen_Obj { get; private set; }
        /// <summary>
        /// 获取目标关联轴索引。
        /// -1：表示该轴没有设定任何关联目标（关联：坐标变换、倾斜角补偿等）。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public int TargetIndex { get; set; }

        /// <summary>
        /// 获取控制轴索引。
        /// -1：表示该轴没有设定任何控制目标。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public int ControlIndex { get; set; }

        /// <summary>
        /// 检查基准是否存在
        /// </summary>
        /// <returns>如果基准存在返回true,否则返回false</returns>
        [VersionScope(Scope.Reusable)]
        public bool DoDatum(int cycle, long nonCycle)
        {
            // The caller's cycle count and phase are stored directly, which makes IsBasePulseValid
            // true unless nonCycle is long.MaxValue. BaseAbsPulse is not changed.
            Cycle = cycle;
            NonCycle = nonCycle;
            // Factor is reset to zero, and the last feedback pulse starts at the new phase value.
            Factor = 0;
            this.LastFeedbackPulse = NonCycle;
            // The new datum is persisted before the axis coordinate is moved to HomePosition.
            Save = true;

            Position = HomePosition;

            // This always returns true. Nothing above reports failure.
            return true;
        }

        /// <summary>
        /// 设置当前坐标为机械位置修正值。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public double AdjustDatum
        {
            set
            {
                // Ignored unless a datum exists and the axis is homed.
                if (!this.IsBasePulseValid || !this.IsHomed)
                {
                    return;
                }
                // Converts the requested value into a machine position through MCC, then measures
                // how many feedback pulses it lies from the current MachineFeedback.
                var trimdPosition = MotionControlCore.MCC.GetMachinePosition(this.Index, value);
                // The cast truncates toward zero, so partial pulses are dropped. FeedBackPerPulse
                // must be nonzero. Example: target 10.5, feedback 10.0 and 0.001 per pulse give
                // about 500 pulses.
                long pulse = (long)((trimdPosition - MachineFeedback) / FeedBackPerPulse);
                // The phase is shifted against the pulse offset times EncoderDirection. With
                // direction +1 and 500 pulses, NonCycle drops by 500, so later pulse-to-position
                // conversions land on the adjusted value.
                NonCycle -= pulse * (int)EncoderDirection;
                // The new machine position is applied immediately, and the shifted phase is
                // persisted after it.
                MotionControlCore.MCC.SetPosition(Index, trimdPosition, true);
                Save = true;
            }
        }
       
        /// <summary>
        /// 检查基准是否存在
        /// 该函数不推荐0x12释放后重启幅值时调用，调用时输入零定义时解决方法
        /// 1.复位成功后，通过Adjust(Pulse)修正ZeroMachinePosition坐标，将机械坐标（0，位置）写为当前Pulse修正
        /// 2.添加尾座方面的处理，如果相应尾座位置行程不含脉冲0，则放弃归零
        /// </summary>
        /// <returns>如果基准存在返回true,否则返回false</returns>
        [Obsolete]
        [VersionScope(Scope.Reusable)]
        public bool DoDatum(long pluse)
        {
            // Derives the base pulse as pulse − (HomePosition / FeedBackPerPulse) × direction.
            // Example: pulse 100000, HomePosition 50, 0.001 per pulse and direction +1 give a
            // BaseAbsPulse of 50000. Through the BaseAbsPulse setter this also sets NonCycle,
            // which makes the base valid.
            long adjustv = (long)(pluse - (this.HomePosition / this.FeedBackPerPulse)*(int)this.EncoderDirection);
            this.BaseAbsPulse = adjustv;

            // Persists the new base, then moves the axis coordinate to HomePosition. This always
            // returns true.
            Save = true;

            Position = HomePosition;

            return true;
        }
        /// <summary>
        /// Gets the rev compensate.
        /// </summary>
        /// <param name="physical">The physical.</param>
        /// <returns>当前物理位置对应的反向间隙补偿</returns>
        [VersionScope(Scope.Reusable)]
        public double GetRevCompensate(double physical)
        {
            // Backlash compensation for a given physical position, computed by MCC for this index.
            return MotionControlCore.MCC.GetRevCompensate(Index, physical);
        }
        /// <summary>
        /// 设置当前坐标为机械位置修正值，该函数不推荐0x12释放后重启幅值时调用，调用时输入零定义时解决方法
        /// 1.复位成功后，通过Adjust(Pulse)修正ZeroMachinePosition坐标，将机械坐标（0，位置）写为当前Pulse修正
        /// 2.添加尾座方面的处理，如果相应尾座位置行程不含脉冲0，则放弃归零
        /// </summary>
        [Obsolete]
        [VersionScope(Scope.Reusable)]
        public bool Adjust(long pluse)
        {
            // Inverse of the obsolete DoDatum. Continuing its example, pulse 100000 gives (100000
            // − 50000) × 0.001 × 1 = 50, which is HomePosition.
            double position = (pluse - this.BaseAbsPulse) * 
                this.FeedBackPerPulse * (int)this.EncoderDirection;
            // The position is pushed to MCC unconditionally, and the method always returns true.
            MotionControlCore.MCC.SetPosition(Index, position, true);
            return true;
        }
        /// <summary>
        /// Does the adjust.
        /// </summary>
        /// <param name="pulse">The pulse.</param>
        /// <returns></returns>
        [VersionScope(Scope.Reusable)]
        public bool DoAdjust(long pulse)
        {
            // The pulse is counted from the home position. Example: pulse 2000, 0.001 per pulse,
            // direction −1 and HomePosition 50 give 48. GetIsOutLimit uses the same formula.
            double position = pulse * FeedBackPerPulse * (int)EncoderDirection + HomePosition;
            MotionControlCore.MCC.SetPosition(Index, position, true);
            return true;
        }


        /// <summary>
        /// Gets a value indicating whether the axis is ok or is close the limit switch).
        /// </summary>
        /// <returns>如果该轴接近限位开关则返回false,否则返回true</returns>
        [VersionScope(Scope.Reusable)]
        public bool GetIsOutLimit(long pulse, bool isManual)
        {
            // Stores the measured difference in lastRange, which LastRange exposes. The manual
            // path leaves it at 0.
            return GetIsOutLimit(pulse, isManual, out lastRange);
        }

        /// <summary>
        /// Gets or sets the range.
        /// </summary>
        /// <value>The range.</value>
        [VersionScope(Scope.Reusable)]
        public double LastRange
        {
            get
            {
                // The difference from the most recent GetIsOutLimit(pulse, isManual) call, or 0
                // before any call.
                return lastRange;
            }
        }

        /// <summary>
        /// 轴的参考点 症状为：手轮可以任意执行，运动100%，坐标为机械零点
        /// 实际测试响应和平移移动一致
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public bool DoSetReference()
        {
            // This bypasses the IsHomed setter. It does not touch CanCorrectPos, and it calls
            // SetReference and raises IsHomedChanged again even when the axis is already homed.
            if (MotionControlCore.MCC.SetReference(this.Index, true))
            {
                isHomed = true;
                RaiseIsHomedChanged();
            }

            // Returns false only if MCC refused and the axis was not homed before.
            return this.IsHomed;
        }

        /// <summary>
        /// 获取1个反馈脉冲对应的机械位置的位移量。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public double FeedBackPerPulse
        {
            get
            {
                // Displacement per feedback pulse, taken from MCC. All the pulse-to-position
                // formulas in this class scale by it.
                return MotionControlCore.MCC.GetFeedBackPerPulse(Index);
            }
        }

        /// <summary>
        /// 获取或设置回零时绝对式脉冲基准。
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public long BaseFeedbackPulse
        {
            get
            {
                // Read-only base feedback pulse from MCC for this index.
                return MotionControlCore.MCC.GetBaseFeedbackPulse(Index);
            }
        }

        /// <summary>
        /// 获取或设置回零时绝对式脉冲是否有效。
        /// </summary>
        public bool IsBaseFeedbackPulseValid
        {
            // Validity of the base feedback pulse, as reported by MCC for this index.
            get { return MotionControlCore.MCC.IsBaseFeedbackPulseValid(this.Index); }
        }

        /// <summary>
        /// The brake input goes through an input port mapping that starts at false.
        /// </summary>
        [Attr(Desc = "${AN}${LS:Core.Axis.IBrakeOn,轴抱闸输入}", Port = "In")]
        [VersionScope(Scope.Reusable)]
        public bool IBrakeOn
        {
            get
            {
            return IBrakeOn_PortMapping.GetValue();  
            }
            set
            {
            IBrakeOn_PortMapping.SetValue(value);
            }
        }
        /// <summary>
        /// The mapping object is created per axis at construction. The IBrakeOn property only reads
        /// and writes through it.
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public InPortMapping<bool> IBrakeOn_PortMapping { get; private set; } = new InPortMapping<bool>(false);

        /// <summary>
        /// The brake output is written through its output port mapping.
        /// </summary>
        [Attr(Desc = "${AN}${LS:Core.Axis.OBrakeOn,轴抱闸输出}", Port = "Out")]
        [VersionScope(Scope.Reusable)]
        public bool OBrakeOn
        {
            get
            {
              return OBrakeOn_PortMapping.GetValue();
            }
            set
            {
              OBrakeOn_PortMapping.SetValue(value);
            }
        }
        [VersionScope(Scope.Reusable)]
        public OutPortMapping<bool> OBrakeOn_PortMapping { get; private set; } = new OutPortMapping<bool>(false);

        /// <summary>
        /// The servo-on output goes through its output port mapping.
        /// </summary>
        [Attr(Desc = "${AN}${LS:Core.Axis.AxisOn,轴伺服使能}", Port = "Out")]
        [VersionScope(Scope.Reusable)]
        public bool AxisOn
        {
            get
            {
              return AxisOn_PortMapping.GetValue();
            }
            set
            {
            AxisOn_PortMapping.SetValue(value);
            }
        }
        [VersionScope(Scope.Reusable)]
        public OutPortMapping<bool> AxisOn_PortMapping { get; private set; } = new OutPortMapping<bool>(false);

        /// <summary>
        /// The enable output goes through its output port mapping.
        /// </summary>
        [Attr(Desc = "${AN}${LS:Core.Axis.Enable,轴使能}", Port = "Out")]
        [VersionScope(Scope.Reusable)]
        public bool Enable
        {
            get
            {
            return Enable_PortMapping.GetValue();
            }
            set
            {
               Enable_PortMapping.SetValue(value);
            }
        }
        [VersionScope(Scope.Reusable)]
        public OutPortMapping<bool> Enable_PortMapping { get; private set; } = new OutPortMapping<bool>(false);

        [Attr(Desc = "${AN}${LS:Core.Axis.AxisAlarmOn,轴伺服报警}", Port = "In")]
        [VersionScope(Scope.Reusable)]
        public virtual bool AxisAlarmOn
        {
            get
            {
             return AxisAlarmOn_PortMapping.GetValue();
            }
            set
            {
                // The comparison is against the last value ProcessAxisAlarmOn handled, not the
                // mapping's current value. A write equal to that state is dropped, even if the
                // mapping currently holds something else.
                if (value == this.lastAlarmOn)
                {
                    return;
                }

              AxisAlarmOn_PortMapping.SetValue(value);

            }
        }
        [VersionScope(Scope.Reusable)]
        public InPortMapping<bool> AxisAlarmOn_PortMapping { get; private set; } = new InPortMapping<bool>(false);

        [VersionScope(Scope.Reusable)]
        public void ProcessAxisAlarmOn()
        {
            // Must be polled to turn alarm input changes into events and log states. It does
            // nothing while the static UseDefaultPLC is off.
            if (!UseDefaultPLC)
            {
                return;
            }

            bool value = this.AxisAlarmOn;

            // Edge detection: only a change since the last processed value continues. lastAlarmOn
            // is updated before anything is raised.
            if (value == this.lastAlarmOn)
            {
                return;
            }

            this.lastAlarmOn = value;

            // The key is Name + "AxisAlarmOn", with no separating dot, unlike the hard-limit keys.
            this.RaiseAlarmPortChanged(value, this.Name + "AxisAlarmOn");

            if (value)
            {
                // A servo alarm withdraws permission to correct position. Only a true assignment
                // to IsHomed sets it again.
                CanCorrectPos = false;
                // StateIn and StateOut use the same "AxisServo" + Name key, so entering and
                // leaving the alarm form a pair in the log.
                Log.StateIn("Error", "AxisServo" + base.Name, string.Format(Localizer.LS("Core.EnterServoAlarm", "{0}轴伺服报警"), this.Name));
            }
            else
            {
                // Leaving the alarm only logs. CanCorrectPos stays false.
                Log.StateOut("Information", "AxisServo" + base.Name, string.Format(Localizer.LS("Core.LeaveServoAlarm", "退出{0}轴伺服报警"), this.Name));
            }
        }

        [Attr(Desc = "${AN}${LS:Core.Axis.AxisAlarmReset,轴伺服报警清除}", Port = "Out")]
        [VersionScope(Scope.Reusable)]
        public bool AxisAlarmReset
        {
            get
            {
                // The alarm-reset output goes through its output port mapping.
                return AxisAlarmReset_PortMapping.GetValue();
            }
            set
            {
                AxisAlarmReset_PortMapping.SetValue(value);
            }
        }
        [VersionScope(Scope.Reusable)]
        public OutPortMapping<bool> AxisAlarmReset_PortMapping { get; private set; } = new OutPortMapping<bool>(false);


        [Attr(Desc = "${AN}${LS:Core.Axis.HoldState,轴停止状态}", Port = "In")]
        [VersionScope(Scope.Reusable)]
        public bool HoldState
        {
            get
            {
               // The hold state is read from its input port mapping.
               return HoldState_PortMapping.GetValue();
            }
            set
            {
              HoldState_PortMapping.SetValue(value);
            }
        }
        [VersionScope(Scope.Reusable)]
        public InPortMapping<bool> HoldState_PortMapping { get; private set; } = new InPortMapping<bool>(false);


        [Attr(Desc = "${AN}${LS:Core.Axis.HoldCmd,轴停止}", Port = "Out")]
        [VersionScope(Scope.Reusable)]
        public bool HoldCmd
        {
            get
            {
               // The hold command goes through its output port mapping.
               return HoldCmd_PortMapping.GetValue();
            }
            set
            {
              HoldCmd_PortMapping.SetValue(value);
            }
        }
        [VersionScope(Scope.Reusable)]
        public OutPortMapping<bool> HoldCmd_PortMapping { get; private set; } = new OutPortMapping<bool>(false);

        /// <summary>
        /// 初始化。
        /// 该函数自动读取轴参数（Load = true;)。
        /// </summary>
        /// <returns>成功初始化，则返回true.</returns>
        [VersionScope(Scope.MultiMode)]
        public virtual bool Initialize()
        {
            // A second call returns false without reloading or subscribing again, so the idle tick
            // handler is attached at most once.
            if (this.isInitialized)
            {
                return false;
            }

            // Loading runs while isInitialized is still false, so stored values bypass the range
            // checks in the setters.
            Load = true;

            // From here on, hard-limit counters advance on each idle tick of the application's
            // major timer.
            Runtime.Instance.Application.MajorTimer.IdleTick += this.MajorTimer_IdleTick;
            // Passes this axis's name to the proxy slot for its Index.
            MCC.Instance.MccProxy.SetAxisName(Index, Name);
            isInitialized = true;
            return true;
        }

        /// <summary>
        /// 已经初始化。
        /// </summary>	
        [VersionScope(Scope.Reusable)]
        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        /// <summary>
        /// 复位，把ActiveUpperLimit，ActiveLowerLimit设置为UpperLimit,LowerLimit;
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public void Reset()
        {
            // Both active limits go back to the configured limits, undoing any narrowing written
            // to ActiveUpperLimit or ActiveLowerLimit.
            ActiveUpperLimit = UpperLimit;
            ActiveLowerLimit = LowerLimit;
        }


        /// <summary>
        /// 读取轴参数。
        /// </summary>	
        [VersionScope(Scope.Reusable)]
        public bool Load
        {
            set
            {
                // Write-only trigger. Assigning any value, true or false, reads the persisted data
                // and deserializes it into this object.
                SerializationContext context = SerializationContext.GetContext(this);
                context.Deserialize(PresistenceService.Load(this));
            }
        }

        /// <summary>
        /// 保存轴参数。
        /// </summary>	
        [VersionScope(Scope.Reusable)]
        public bool Save
        {
            set
            {
                // Assigning any value, including false, serializes this object and hands it to the
                // persistence service. The datum methods use `Save = true` for this.
                SerializationContext context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }

        /// <summary>
        /// Carries the state and a key naming the source: the hard-limit keys or the servo alarm
        /// key.
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public event EventHandler<AlarmEventArgs> AlarmPortChanged;

        /// <summary>
        /// Raises the port event.
        /// </summary>
        protected void RaiseAlarmPortChanged(bool value, string key)
        {
            // Raised only when a handler is attached. Calls from the idle tick handler happen
            // under hardLimitLock.
            if (this.AlarmPortChanged != null)
            {
                this.AlarmPortChanged(this, new AlarmEventArgs(value, key));
            }
        }
        #region RTPLC
        /// <summary>
        /// 第2参考点位置
        /// </summary>
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameSecondHomePosition, 第2参考点位置}(${AN})", Desc = @"${AN}${LS:Param.DescSecondHomePosition, 轴的第2参考点位置。}", Tag = "Manufacturer, AX", Unit = @"mm", Format = "%f3", Check = "{ LE = -999999999, GE = 999999999 }")]
        public double SecondHomePosition { get; set; }

        /// <summary>
        /// 第3参考点位置
        /// </summary>
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameThirdHomePosition, 第3参考点位置}(${AN})", Desc = @"${AN}${LS:Param.DescThirdHomePosition, 轴的第3参考点位置。}", Tag = "Manufacturer, AX", Unit = @"mm", Format = "%f3", Check = "{ LE = -999999999, GE = 999999999 }")]
        public double ThirdHomePosition { get; set; }

        /// <summary>
        /// 第4参考点位置
        /// </summary>
        [Param(Tag = "Control")]
        [Attr(Name = @"${LS:Param.NameFourthHomePosition, 第4参考点位置}(${AN})", Desc = @"${AN}${LS:Param.DescFourthHomePosition, 轴的第4参考点位置。}", Tag = "Manufacturer, AX", Unit = @"mm", Format = "%f3", Check = "{ LE = -999999999, GE = 999999999 }")]
        public double FourthHomePosition { get; set; }

        /// <summary>
        /// Second to fourth homed flags are plain properties with no link to MCC.
        /// </summary>
        public bool IsSecondHomed { get; set; }
        public bool IsThirdHomed { get; set; }
        public bool IsFourthHomed { get; set; }

        public bool IsHomeMatch
        {
            get
            {
                // True only when the axis is homed, home output is enabled, and Position lies
                // within 1e-6 of HomePosition.
                return IsHomed && EnableHomeOutput && PositionEqual(Position, HomePosition);
            }
        }

        public bool IsSecondHomeMatch
        {
            get
            {
                // The same test for the second reference point, using IsSecondHomed and
                // EnableSecondHomeOutput.
                return IsSecondHomed && EnableSecondHomeOutput && PositionEqual(Position, SecondHomePosition);
            }
        }

        public bool EnableHomeOutput { get; set; }


        public bool EnableSecondHomeOutput { get; set; }


        public bool Lock
        {
            get
            {
                return singleLock;
            }
            set
            {
                // Assigning the current value raises nothing. Otherwise the old value is captured
                // before storing, so handlers see both.
                if (value == singleLock)
                    return;
                bool oldvalue = singleLock;
                singleLock = value;
                LockStateChanged?.Invoke(this, new LockStateChangeEventArgs { OldValue = oldvalue, NewValue = value });
            }
        }

        public LockDirection LockDirection
        {
            get { return lockDirection; }
            set
            {
                // Assigning the current direction raises nothing. Otherwise it follows the same
                // old/new pattern as Lock.
                if (value == lockDirection)
                    return;
                LockDirection oldvalue = lockDirection;
                lockDirection = value;
                LockDirectionChanged?.Invoke(this, new LockDirChangeEventArgs { OldValue = oldvalue, NewValue = value });
            }
        }

        private bool PositionEqual(double valueA, double valueB)
        {
            // Absolute tolerance with a strict comparison: 10.0000005 equals 10, while 10.000001
            // does not.
            if (Math.Abs(valueB - valueA) < 1e-6)
                return true;
            return false;
        }

        /// <summary>
        /// 获取是否存在越限.
        /// 实际每次移动轴都会循环调用（11毫秒周期），假如超限，则调用坐标复位
        /// 这个函数会被反复调用（目测11毫秒一次）进行容差判断，但很奇怪没有反复设置，如果不正确，坐标会游走，曾经测试时候出现过这个问题
        /// 而手工实验，正确的情况下为1-5纳米波动，出现过的情况为游走，手工实验位置偏差500及以上
        /// 如果有会漂移的情况，检查这个函数
        /// </summary>
        /// <param name="range">当前坐标与由脉冲算出的坐标之差.</param>
        /// <returns>如果算出的当前坐标没有越限，则返回true（所以如果为false不止是越限，也包括没动的情况）.</returns>
        internal bool GetIsOutLimit(long pulse, bool isManual, out double range)
        {
            // range is reset first, so the manual path reports 0.
            range = 0;
            // Pulse to position, counted from home. Example: pulse 10000, 0.001 per pulse,
            // direction +1 and HomePosition 50 give 60.
            double position = pulse * FeedBackPerPulse * (int)EncoderDirection + HomePosition;

            if (isManual == true)
            {
                // In manual mode the computed position is always applied and accepted, without
                // comparing it to the current one.
                MotionControlCore.MCC.SetPosition(Index, position, true);
                return true;
            }
            double nowPosition = MotionControlCore.MCC.GetPosition(Index);
            // Otherwise the computed position is compared with MCC's current position. Example:
            // with ErrorRange 20 and a current position of 45, range is 15.
            range = Math.Abs(nowPosition - position);
            if (range < ErrorRange)
            {
                // Within ErrorRange (strictly less), the pulse-derived position overwrites the
                // current one and true is returned. With a current position of 30, range is 30 and
                // the call falls through to false.
                MotionControlCore.MCC.SetPosition(Index, position, true);
                return true;
            }
            else
            {
                // false means the difference reached ErrorRange. The position is left unchanged
                // and range still holds the difference for the caller.
                return false;
            }
        }


        #endregion


        /// <summary>
        /// 轴关闭时，是否选择重设
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public static bool UseDefaultPLC { get; set; } = true;
    }
}
