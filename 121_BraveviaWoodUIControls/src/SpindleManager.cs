/*
 * Presents one servo spindle's I/O ports, run commands, motion readings and tuning parameters as
 * attributed properties that carry localized names, units, formats, tags and port directions. Most
 * members forward to the spindle object handed to the constructor, reaching its members through
 * casts to the ServoSpindle or Axis types. Every Param-attributed setter on that object raises the
 * axis Save flag on every write. A second set of timing and mode values lives in a SpindlePara
 * object owned by each manager, and those setters write and raise SpindlePara.Save only when the
 * value differs. The tool number, the ten-slot indexer and the OnFlag, OnReady and OffReady flags
 * are held by this class alone and never reach the spindle.
 */
using System;

using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Plc;
using Bravevia.Phoenix.MotionControl.Core;

using base_SP = Bravevia.Phoenix.MotionControl.Core.Spindle.ServoSpindle;
using generic_SP = Bravevia.Phoenix.MotionControl.Core.Spindle.GenericServoSpindle;
using base_Axis = Bravevia.Phoenix.MotionControl.Core.Axis;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// The name goes to SerializableObjectBase. Attribute texts written as ${LS:key,text} pair a
    /// localization key with its Chinese text, and Localizer.LS is called the same way, with a key
    /// and a default, in the ToolNo setter.
    /// </summary>
    public class SpindleManager : SerializableObjectBase
    {
        /// <summary>
        /// Target of nearly all forwarding below. It is null when the constructor argument is not a
        /// GenericServoSpindle, and then every member that reads it throws NullReferenceException,
        /// including those that cast it first, because casting null gives null.
        /// </summary>
        generic_SP Spindle;
        /// <summary>
        /// Backing store for the delay and mode parameters from SpindleZeroDelay to SpinInterval.
        /// It is created fresh per manager and is not shared with the spindle object.
        /// </summary>
        SpindlePara SpindlePara;

        /// <summary>
        /// Input mapping behind ManualDetectOn. It is built once with false and, having a private
        /// setter, can only be replaced inside this class.
        /// </summary>
        public InPortMapping<bool> ManualDetectOn_PortMapping
        {
            get;
            private set;
        } = new InPortMapping<bool>(false);

        /// <summary>
        /// Plain flag with no tie to the spindle. Nothing in this class reads or writes it, so its
        /// meaning comes entirely from callers.
        /// </summary>
        public bool OnFlag { get; set; } = false;

        #region 构造
        /// <summary>
        /// Uses an as-cast, so passing the wrong type does not fail here; the failure surfaces at
        /// the first forwarded access. The parameter object is named after the manager, so a
        /// manager named "Spindle1" creates "Spindle1Para".
        /// </summary>
        public SpindleManager(string name, object spindle) : base(name)
        {
            Spindle = spindle as generic_SP;
            SpindlePara = new SpindlePara(name + "Para");
        }
        #endregion

        /// <summary>
        /// Fixed store of ten slots behind the indexer. Every slot starts null and nothing in this
        /// class fills them.
        /// </summary>
        object[] objects = new object[10];
        /// <summary>
        /// Valid indexes are 0 through 9. Any other index throws IndexOutOfRangeException from the
        /// array, on both get and set, and the array never grows.
        /// </summary>
        public object this[int index]
        {
            get => objects[index];
            set => objects[index] = value;
        }

        /// <summary>
        /// Starts at 1, the lowest value the setter accepts, so the default passes the range rule
        /// as long as the magazine has at least one slot.
        /// </summary>
        int toolNo = 1;
        [Dyn]
        [Attr("Name", "${LS:BusSpindle.SpindleToolNo,主轴刀具号}")]
        [Attr("Desc", "${LS:BusSpindle.SpindleToolNo_Desc,主轴刀具号。}")]
        [Attr("Tag", "Manufacturer,MC")]
        public int ToolNo
        {
            get
            {
                return toolNo;
            }
            set
            {
                // The upper bound is read from the global tool magazine at each assignment, and
                // the getter never re-checks. A stored number can therefore exceed a magazine that
                // later shrinks. With Size 12, assigning 0 or 13 throws, while 1 through 12 are
                // kept.
                if (value < 1 || value > Phoenix.Framework.Phoenix.G.ToolMagazine.Size)
                    throw new Exception(string.Format(Localizer.LS("BusSpindle.InputRange", "输入值应在[{0},{1}]之间"), 1, Phoenix.Framework.Phoenix.G.ToolMagazine.Size));
                toolNo = value;
            }
        }

        #region 扩展属性

        [Attr("Desc", "${LS:BusSpindle.SpindleManualDetectOn,手动松夹刀}")]
        [Attr("Port", "In")]
        public bool ManualDetectOn
        {
            // Casts the mapping to its PortMapping<bool> form to reach GetValue and SetValue. The
            // value lives in the mapping, not in a field of this class, so the port binding and
            // this property always agree.
            get => ((PortMapping<bool>)ManualDetectOn_PortMapping).GetValue();
            set => ((PortMapping<bool>)ManualDetectOn_PortMapping).SetValue(value);
        }

        /// <summary>
        /// None of the setters in this class enforce the Check, Format or Unit attributes; only
        /// ToolNo validates its input. Range checks stated in these attributes therefore depend on
        /// whoever reads the metadata.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.SpindleZeroDelay, 主轴零速信号检测时间}")]
        [Attr("Desc", "${LS:BusSpindle.SpindleZeroDelay_Desc,主轴零速信号检测时间。}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 0, GE = 100 }")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "s")]
        public double SpindleZeroDelay
        {
            get => SpindlePara.SpindleZeroDelay;
            set
            {
                // Compares before writing, so entering the same value again leaves Save untouched.
                // Doubles are compared exactly, so 1.0 and 1.0000001 count as a change. Every
                // SpindlePara-backed property down to SpinInterval follows this pattern.
                if (value != SpindlePara.SpindleZeroDelay)
                {
                    SpindlePara.SpindleZeroDelay = value;
                    // Marks the parameter object as needing persistence. Nothing in this class
                    // clears the flag.
                    SpindlePara.Save = true;
                }
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.SpindleReachSpeedDelay, 主轴转速到达检测时间}")]
        [Attr("Desc", "${LS:BusSpindle.SpindleReachSpeedDelay_Desc,主轴转速到达检测时间。}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 0, GE = 100 }")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "s")]
        public double SpindleReachSpeedDelay
        {
            get => SpindlePara.SpindleReachSpeedDelay;
            set
            {
                // Same change-then-flag sequence as SpindleZeroDelay. Only SpindleReachSpeedDelay
                // on SpindlePara is touched.
                if (value != SpindlePara.SpindleReachSpeedDelay)
                {
                    SpindlePara.SpindleReachSpeedDelay = value;
                    SpindlePara.Save = true;
                }
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.StartDelay, 主轴启动延时}")]
        [Attr("Desc", "${LS:BusSpindle.StartDelay_Desc,主轴启动延时。}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 0, GE = 100 }")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "s")]
        public double StartDelay
        {
            get => SpindlePara.StartDelay;
            set
            {
                // Start and stop delays are stored independently of Delay further down, which
                // lives on the spindle itself.
                if (value != SpindlePara.StartDelay)
                {
                    SpindlePara.StartDelay = value;
                    SpindlePara.Save = true;
                }
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.StopDelay, 主轴停止延时}")]
        [Attr("Desc", "${LS:BusSpindle.StopDelay_Desc,主轴停止延时。}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 0, GE = 100 }")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "s")]
        public double StopDelay
        {
            get => SpindlePara.StopDelay;
            set
            {
                if (value != SpindlePara.StopDelay)
                {
                    SpindlePara.StopDelay = value;
                    SpindlePara.Save = true;
                }
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.ClampDelay, 主轴松夹刀延时}")]
        [Attr("Desc", "${LS:BusSpindle.ClampDelay_Desc,主轴松夹刀延时。}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 0, GE = 100 }")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "s")]
        public double ClampDelay
        {
            get => SpindlePara.ClampDelay;
            set
            {
                // Stored and flagged like the other delays. No member in this class waits on it.
                if (value != SpindlePara.ClampDelay)
                {
                    SpindlePara.ClampDelay = value;
                    SpindlePara.Save = true;
                }
            }
        }

        /// <summary>
        /// Only stored and flagged for saving. ManualDetectOn does not consult it and simply passes
        /// values through its mapping whatever this mode is.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.ManualDetectOnType, 手动松夹刀类型}")]
        [Attr("Desc", "${LS:BusSpindle.ManualDetectOnType_Desc,手动松夹刀类型，0：按下输出，弹起关闭；1：按下输出，再按下关闭。}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 0, GE = 1 }")]
        public int ManualDetectOnType
        {
            get => SpindlePara.ManualDetectOnType;
            set
            {
                if (value != SpindlePara.ManualDetectOnType)
                {
                    SpindlePara.ManualDetectOnType = value;
                    SpindlePara.Save = true;
                }
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.IsMultiSpindle, 启用多变频功能}")]
        [Attr("Desc", "${LS:BusSpindle.IsMultiSpindle_Desc,启用多变频功能。是，机床配置了与气缸数量匹配的变频器，可以使用主轴预启动功能；否，机床只有单一变频器。}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("ROR", "True")]
        public bool IsMultiSpindle
        {
            get => SpindlePara.IsMultiSpindle;
            set
            {
                // A bool compare works the same way: toggling to the current value leaves Save
                // unchanged.
                if (value != SpindlePara.IsMultiSpindle)
                {
                    SpindlePara.IsMultiSpindle = value;
                    SpindlePara.Save = true;
                }
            }
        }

        /// <summary>
        /// Its Check attribute names 9999 where the delays above name 100. Its description ties it
        /// to multi-cylinder, multi-inverter setups, but this class stores it regardless of
        /// IsMultiSpindle.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.SpinInterval, 主轴预启动时间}")]
        [Attr("Desc", "${LS:BusSpindle.SpinInterval_Desc,主轴预启动时间，只在多气缸多变频和四气缸双变频的情况下生效。}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 0, GE = 9999 }")]
        [Attr("Unit", "s")]
        [Attr("Format", "%f3")]
        [Attr("ROR", "True")]
        public double SpinInterval
        {
            get => SpindlePara.SpinInterval;
            set
            {
                if (value != SpindlePara.SpinInterval)
                {
                    SpindlePara.SpinInterval = value;
                    SpindlePara.Save = true;
                }
            }
        }

        /// <summary>
        /// OnReady and OffReady are plain flags held only by this object. No member here sets or
        /// reads them.
        /// </summary>
        public bool OnReady { get; set; }
        public bool OffReady { get; set; }

        [Attr("Desc", "${LS:BusSpindle.SpindleOn, 主轴启停}")]
        public bool On
        {
            // Reads and writes the same CWOn as the CWOn property below, so On = true is a
            // clockwise start. On = false clears only the clockwise command and leaves CCWOn as it
            // was.
            get => ((base_SP)Spindle).CWOn;
            set => ((base_SP)Spindle).CWOn = value;
        }

        [Attr("Desc", "${LS:BusSpindle.ReachSpeed, 主轴转速到达}")]
        public bool ReachSpeed => ((base_SP)Spindle).SpeedReached;

        [Attr("Desc", "${LS:BusSpindle.ZeroSpeed, 主轴零速信号}")]
        public bool ZeroSpeed
        {
            get
            {
                return ((base_SP)Spindle).ZeroSpeedReached; 
            }
            // Assignments are discarded, so the value always comes from the spindle's
            // ZeroSpeedReached.
            set
            {
            }
        }

        [Attr("Desc", "${LS:BusSpindle.SpindleCoolant, 主轴冷却}")]
        [Attr("Port", "Out")]
        public bool CoolOn
        {
            // Cooling, unclamp and clamp-detect members use Spindle directly without a cast,
            // unlike the ServoSpindle members further down.
            get => Spindle.CoolOn;
            set => Spindle.CoolOn = value;
        }
        /// <summary>
        /// Hands out the spindle's own mapping object. Port bindings made through it therefore act
        /// on the spindle, not on a copy held here.
        /// </summary>
        public OutPortMapping<bool> CoolOn_PortMapping => Spindle.CoolOn_PortMapping;

        [Attr("Desc", "${LS:BusSpindle.SpindleToolUnclamp, 主轴松刀端口}")]
        [Attr("Port", "Out")]
        public bool UnclampOn
        {
            get => Spindle.UnclampOn;
            set => Spindle.UnclampOn = value;
        }
        /// <summary>
        /// Same pass-through as CoolOn_PortMapping, exposing the unclamp output mapping.
        /// </summary>
        public OutPortMapping<bool> UnclampOn_PortMapping => Spindle.UnclampOn_PortMapping;

        [Attr("Desc", "${LS:BusSpindle.ToolClampDetection, 夹刀检测端口}")]
        [Attr("Port", "In")]
        public bool ClampDetectOn
        {
            get => Spindle.ClampDetectOn;
            set => Spindle.ClampDetectOn = value;
        }
        /// <summary>
        /// Input-side mapping exposed for port binding. The ClampDetectOn setter above also writes
        /// through to the spindle.
        /// </summary>
        public InPortMapping<bool> ClampDetectOn_PortMapping => Spindle.ClampDetectOn_PortMapping;

        [Attr("Desc", "${LS:BusSpindle.ToolUnclampDetection, 松刀检测端口}")]
        [Attr("Port", "In")]
        public bool UnclampDetectOn
        {
            get => Spindle.UnclampDetectOn;
            set => Spindle.UnclampDetectOn = value;
        }
        public InPortMapping<bool> UnclampDetectOn_PortMapping => Spindle.UnclampDetectOn_PortMapping;

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.SpindleCoolDelay, 主轴冷却关闭延时}")]
        [Attr("Desc", "${LS:BusSpindle.SpindleCoolDelay_Desc, 主轴冷却关闭的延迟时间。}")]
        [Attr("Unit", "s")]
        [Attr("Tag", "Manufacturer,MC")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{ LE = 0, GE = 600 }")]
        public double CoolDelay
        {
            get => Spindle.CoolDelay;
            // Unlike the SpindlePara-backed setters, this one writes and raises the axis Save flag
            // on every assignment, even for an unchanged value. All later Param setters follow
            // this same rule.
            set
            {
                Spindle.CoolDelay = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.SpindleDelay, 主轴启动停止延时}")]
        [Attr("Desc", "${LS:BusSpindle.SpindleDelay_Desc, 主轴启动停止的延迟时间。}")]
        [Attr("Unit", "s")]
        [Attr("Format", "%f3")]
        [Attr("Tag", "Manufacturer,MC")]
        [Attr("Check", "{ LE = 1, GE = 60 }")]
        public double Delay
        {
            get => Spindle.Delay;
            set
            {
                // Separate from StartDelay and StopDelay above, which live in SpindlePara. This
                // one belongs to the spindle object.
                Spindle.Delay = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        /// <summary>
        /// A plain pass-through that does not set Save, unlike CenterS. Writing it never marks the
        /// spindle for persistence.
        /// </summary>
        public int LastS
        {
            get { return Spindle.LastS; }
            set { Spindle.LastS = value; }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.CenterSpindleS, 分中主轴转速}")]
        [Attr("Desc", "${LS:BusSpindle.CenterSpindleS_Desc, 启动分中棒时的主轴转速。}")]
        [Attr("Unit", "r/min")]
        [Attr("Tag", "Manufacturer, MC")]
        public int CenterS
        {
            get => Spindle.CenterS;
            set
            {
                // The Save flag is raised after the write, so the flag always follows the newest
                // value.
                Spindle.CenterS = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        /// <summary>
        /// A pass-through without Save, like LastS.
        /// </summary>
        public bool IsCenter
        {
            get { return Spindle.IsCenter; }
            set { Spindle.IsCenter = value; }
        }

        [Dyn]
        public double Position
        {
            // Marked Dyn and writable. Assigning it sets the axis Position directly, with no Save
            // flag.
            get => ((base_Axis)Spindle).Position;
            set => ((base_Axis)Spindle).Position = value;
        }

        /// <summary>
        /// Velocity and Feedback are read-only views of the axis values.
        /// </summary>
        public double Velocity => ((base_Axis)Spindle).Velocity;

        public double Feedback => ((base_Axis)Spindle).Feedback;

        public MotionMode MotionMode
        {
            // Plain pass-through of the spindle's MotionMode. Setting it does not touch Save.
            get { return ((base_SP)Spindle).MotionMode; }
            set { ((base_SP)Spindle).MotionMode = value; }
        }

        public bool CWOn
        {
            // Shares its target with On above. Writing either property changes what the other
            // returns.
            get { return ((base_SP)Spindle).CWOn; }
            set { ((base_SP)Spindle).CWOn = value; }
        }

        public bool CCWOn
        {
            get { return ((base_SP)Spindle).CCWOn; }
            // CCWOn is independent of CWOn here. This class does not clear one when the other is
            // set.
            set { ((base_SP)Spindle).CCWOn = value; }
        }

        /// <summary>
        /// Write-only, so the stop state cannot be read through this class. Being virtual, a
        /// derived manager can redirect it.
        /// </summary>
        public virtual bool Stop
        {
            set { ((base_SP)Spindle).Stop = value; }
        }

        public virtual bool Abort
        {
            // Write-only like Stop, forwarding straight to the spindle's Abort.
            set { ((base_SP)Spindle).Abort = value; }
        }

        [Attr("Desc", "${LS:BusSpindle.P,主轴正转}")]
        [Attr("Port", "Out")]
        public bool P
        {
            // P and N are separate output ports. Setting one leaves the other unchanged.
            get { return ((base_SP)Spindle).P; }
            set { ((base_SP)Spindle).P = value; }
        }
        public OutPortMapping<bool> P_PortMapping
        {
            // Returns the spindle's mapping for binding the P output port.
            get { return ((base_SP)Spindle).P_PortMapping; }
        }

        [Attr("Desc", "${LS:BusSpindle.AccurateOn,主轴编码器零点}")]
        [Attr("Port", "In")]
        public bool AccurateOn
        {
            // Input port for the encoder zero signal. The setter still writes through to the
            // spindle.
            get { return ((base_SP)Spindle).AccurateOn; }
            set { ((base_SP)Spindle).AccurateOn = value; }
        }
        public InPortMapping<bool> AccurateOn_PortMapping
        {
            get { return ((base_SP)Spindle).AccurateOn_PortMapping; }
        }

        [Attr("Desc", "${LS:BusSpindle.N,主轴反转}")]
        [Attr("Port", "Out")]
        public bool N
        {
            get { return ((base_SP)Spindle).N; }
            set { ((base_SP)Spindle).N = value; }
        }
        public OutPortMapping<bool> N_PortMapping
        {
            // Returns the spindle's mapping for binding the N output port.
            get { return ((base_SP)Spindle).N_PortMapping; }
        }

        [Attr("Desc", "${LS:BusSpindle.AlarmOn, 主轴报警}")]
        [Attr("Port", "In")]
        public bool AlarmOn
        {
            // Alarm input forwarded as-is, with no latching in this class.
            get { return ((base_SP)Spindle).AlarmOn; }
            set { ((base_SP)Spindle).AlarmOn = value; }
        }
        public InPortMapping<bool> AlarmOn_PortMapping
        {
            get { return ((base_SP)Spindle).AlarmOn_PortMapping; }
        }

        public double SR
        {
            // The spindle keeps an int scaled by 100. Setting 1.234 stores 123, because the cast
            // truncates, and reading returns 1.23. Values above about 21474836.47 do not fit the
            // int.
            get => ((base_SP)Spindle).SR / 100.0;
            set => ((base_SP)Spindle).SR = (int)(value * 100);
        }

        public int SA
        {
            get => ((base_SP)Spindle).SA;
            // Assignments are ignored, so the getter always reads SA from the spindle.
            set { }
        }

        /// <summary>
        /// Read-only pass-through of the spindle's FeedbackRev.
        /// </summary>
        public int FeedbackRev => ((base_SP)Spindle).FeedbackRev;


        /// <summary>
        /// Check lists only 1 and 2, but the setter writes any int and flags Save. Being virtual,
        /// derived managers can change how the mode is applied.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.VelocityMode, 速度控制方式}")]
        [Attr("Desc", "${LS:BusSpindle.VelocityMode_Desc, 速度控制方式，1：脉冲控制；2：模拟量控制。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Check", "{ 1, 2 }")]
        public virtual int VelocityMode
        {
            get { return ((base_SP)Spindle).VelocityMode; }
            set
            {
                ((base_SP)Spindle).VelocityMode = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        /// <summary>
        /// The axis Save flag is raised on every write, even when the value is unchanged.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.SpindleMaxAcc, 最大加速度}")]
        [Attr("Desc", "${LS:BusSpindle.SpindleMaxAcc_Desc, 轴最大加速度。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Format", "%f3")]
        [Attr("Unit", "deg/s^2")]
        [Attr("Check", "{ LE = 1, GE = 500000 }")]
        public double MaxAcc
        {
            get { return ((base_SP)Spindle).MaxAcc; }
            set
            {
                ((base_SP)Spindle).MaxAcc = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        /// <summary>
        /// Per the Multiple comment, the displayed value is the actual value times 60, so an
        /// internal 100 shows as 6000 degree/min. The getter and setter here use the unscaled axis
        /// value.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.NameMaxVelocity, 单轴最大速度}")]
        [Attr("Desc", "${LS:BusSpindle.NameMaxVelocity_Desc, 轴在机床运动时最大的速度。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Unit", "degree/min")]
        [Attr("Multiple", "60")]       //显示值/实际值
        [Attr("Format", "%f3")]
        [Attr("Check", "{ LE = 1, GE = 21600000}")]
        public double MaxVelocity
        {
            get { return ((base_Axis)Spindle).MaxVelocity; }
            set
            {
                ((base_Axis)Spindle).MaxVelocity = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.S,总线主轴转速}")]
        [Attr("Desc", "${LS:BusSpindle.S_Desc,主轴的默认转速。}")]
        [Attr("Tag", "Manufacturer,MC")]
        [Attr("Unit", "r/min")]
        public int S
        {
            // Writes the spindle's default speed and flags Save. It does not start the spindle;
            // that is done through On or CWOn.
            get { return ((base_SP)Spindle).S; }
            set
            {
                ((base_SP)Spindle).S = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.SMax, 总线主轴最大转速}")]
        [Attr("Desc", "${LS:BusSpindle.SMax_Desc,主轴的最大允许转速，应该与变频器的设定一致。}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Unit", "r/min")]
        public virtual int SMax
        {
            // Virtual, so a derived manager can replace how the maximum speed is stored.
            get => ((base_SP)Spindle).SMax;
            set
            {
                ((base_SP)Spindle).SMax = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.SMaxReachThreshold, 总线主轴转速到达阈值}")]
        [Attr("Desc", "${LS:BusSpindle.SMaxReachThreshold_Desc,总线主轴转速到达阈值。仅用于维智EtherCat总线驱动器，参数总线主轴转速到达信号获取方式选择为0时生效}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 1, GE = 10000 }")]
        [Attr("Unit", "r/min")]
        public int SMaxReachThreshhold
        {
            // Its description says it applies only when SpeedReachGetMethod is 0, yet this class
            // stores it whatever that method is.
            get => ((base_SP)Spindle).SMaxReachThreshhold;
            set
            {
                ((base_SP)Spindle).SMaxReachThreshhold = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.ZeroReachThreshold, 总线主轴零速到达阈值}")]
        [Attr("Desc", "${LS:BusSpindle.ZeroReachThreshold_Desc,总线主轴零速到达阈值。仅用于维智EtherCat总线驱动器，参数总线主轴转速到达信号获取方式选择为0时生效}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 1, GE = 10000 }")]
        [Attr("Unit", "r/min")]
        public int ZeroReachThreshhold
        {
            // Zero-speed counterpart of SMaxReachThreshhold, under the same condition stated in
            // its description.
            get => ((base_SP)Spindle).ZeroReachThreshhold;
            set
            {
                ((base_SP)Spindle).ZeroReachThreshhold = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.SpeedReachGetMethod, 总线主轴转速到达获取方式}")]
        [Attr("Desc", "${LS:BusSpindle.SpeedReachGetMethod_Desc,总线主轴转速到达信号获取方式。0：获取总线主轴实时转速；1：速度模式下，获取总线主轴转速到达信号。用于麦格米特EtherCat总线驱动器。}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ 0, 1 }")]
        public int SpeedReachGetMethod
        {
            // Chooses, per its description, between the live speed (0) and the drive's reached
            // signal (1). The threshold properties above relate to option 0.
            get => ((base_SP)Spindle).SpeedReachGetMethod;
            set
            {
                ((base_SP)Spindle).SpeedReachGetMethod = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.EnableDelayTime, 总线主轴开关使能延时}")]
        [Attr("Desc", "${LS:BusSpindle.EnableDelayTime_Desc, 总线主轴开关使能延时。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Unit", "ms")]
        [Attr("Check", "{ LE = 1, GE = 2000 }")]
        public int EnableDelayTime
        {
            // The unit is ms, unlike the delays above, which are in seconds.
            get => ((base_SP)Spindle).EnableDelayTime;
            set
            {
                ((base_SP)Spindle).EnableDelayTime = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.GainAdjust, 模拟电压增益调整数据}")]
        [Attr("Desc", "${LS:BusSpindle.GainAdjust_Desc, 模拟电压增益调整数据,设定值=10/10V电压对应的实际电压。}")]
        [Attr("Tag", "Operator,Manufacturer")]
        [Attr("Unit", "V")]
        [Attr("Format", "%f4")]
        [Attr("Check", "{ LE = 0.98, GE = 1.02 }")]
        public double GainAdjust
        {
            // Tagged for Operator as well as Manufacturer. The value goes straight to the spindle
            // with no bounds check.
            get => ((base_SP)Spindle).GainAdjust;
            set
            {
                ((base_SP)Spindle).GainAdjust = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.BiasVoltage, 模拟电压偏置电压补偿值}")]
        [Attr("Desc", "${LS:BusSpindle.BiasVoltage_Desc, 模拟电压偏置电压补偿值,设定值=0V电压对应的实际电压/10。}")]
        [Attr("Tag", "Operator,Manufacturer")]
        [Attr("Unit", "V")]
        [Attr("Format", "%f4")]
        [Attr("Check", "{ LE = -0.2, GE = 0.2 }")]
        public double BiasVoltage
        {
            // Also tagged for Operator, and written without clamping to the stated range.
            get => ((base_SP)Spindle).BiasVoltage;
            set
            {
                ((base_SP)Spindle).BiasVoltage = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.IsSpindexValid, SPINDEX命令是否有效}")]
        [Attr("Desc", "${LS:BusSpindle.IsSpindexValid_Desc, 主轴驱动器SPINDEX定位命令是否有效，是: 有效；否: 无效。}")]
        [Attr("Tag", "Manufacturer,CC")]
        public bool IsSpindexValid
        {
            // A bool forwarded as-is, with Save raised on every assignment.
            get => ((base_SP)Spindle).IsSpindexValid;
            set
            {
                ((base_SP)Spindle).IsSpindexValid = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.MaxDriverRPM, 主轴电机支持最大转速}")]
        [Attr("Desc", "${LS:BusSpindle.MaxDriverRPM_Desc, 主轴电机支持最大转速}")]
        [Attr("Unit", "r/min")]
        [Attr("Tag", "Manufacturer, AX")]
        public int MaxDriverRPM
        {
            get => ((base_SP)Spindle).MaxDriverRPM;
            set
            {
                ((base_SP)Spindle).MaxDriverRPM = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.PosingTspd, 主轴定位速度}")]
        [Attr("Desc", "${LS:BusSpindle.PosingTspd_Desc, 控制主轴定位时的转速}")]
        [Attr("Unit", "r/min")]
        [Attr("Tag", "Manufacturer, AX")]
        public int PosingVelocity
        {
            // Speed used while positioning, separate from S and CenterS.
            get => ((base_SP)Spindle).PosingVelocity;
            set
            {
                ((base_SP)Spindle).PosingVelocity = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.SUint, 总线主轴转速单位}")]
        [Attr("Desc", "${LS:BusSpindle.SUint_Desc, 总线主轴速度模式下，转速单位。依驱动器和参数设置而定。0：按照RPM的方式控制；1：按照DPMS的方式控制；2：按照PPS的方式控制。（蓝海华腾EtherCat总线驱动器时选择0，维智EtherCat总线驱动器时选择2）}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Check", "{ 0, 1, 2 }")]
        public int SUnit
        {
            get => ((base_SP)Spindle).SUnit;
            set
            {
                ((base_SP)Spindle).SUnit = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.PosingTpos, 主轴定位角度}")]
        [Attr("Desc", "${LS:BusSpindle.PosingTpos_Desc, 控制主轴定位完成时,相对主轴编码器零点的角度}")]
        [Attr("Unit", "deg")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Check", "{ LE = 0, GE = 360}")]
        public int PosingAngle
        {
            // Stored as a whole number of degrees, so fractions cannot be expressed through this
            // property.
            get => ((base_SP)Spindle).PosingAngle;
            set
            {
                ((base_SP)Spindle).PosingAngle = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.PosingAcc, 总线主轴定位加速度}")]
        [Attr("Desc", "${LS:BusSpindle.PosingAcc_Desc, 总线主轴定位加速度。仅用于维智EtherCat总线驱动器。}")]
        [Attr("Unit", "r/s^2")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Check", "{ LE = 10, GE = 100000}")]
        public int PosingAcc
        {
            // PosingAcc and PosingDec are described for one drive family, while PosingAccTime and
            // PosingDecTime below are described for another. All four are stored regardless of the
            // drive in use.
            get => ((base_SP)Spindle).PosingAcc;
            set
            {
                ((base_SP)Spindle).PosingAcc = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.PosingDec, 总线主轴定位减速度}")]
        [Attr("Desc", "${LS:BusSpindle.PosingDec_Desc, 总线主轴定位减速度。仅用于维智EtherCat总线驱动器。}")]
        [Attr("Unit", "r/s^2")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Check", "{ LE = 10, GE = 100000}")]
        public int PosingDec
        {
            get => ((base_SP)Spindle).PosingDec;
            set
            {
                ((base_SP)Spindle).PosingDec = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.PosingAccTime, 总线主轴定位加速时间}")]
        [Attr("Desc", "${LS:BusSpindle.PosingAccTime_Desc, 总线主轴定位位置规划加速时间。仅用于蓝海华腾EtherCat总线驱动器。}")]
        [Attr("Unit", "ms")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Check", "{ L = 0, GE = 65535}")]
        public int PosingAccTime
        {
            // A time in ms, stored as int and forwarded with Save.
            get => ((base_SP)Spindle).PosingAccTime;
            set
            {
                ((base_SP)Spindle).PosingAccTime = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.PosingDecTime, 总线主轴定位减速度}")]
        [Attr("Desc", "${LS:BusSpindle.PosingDecTime_Desc, 总线主轴定位位置规划减速时间。仅用于蓝海华腾EtherCat总线驱动器。}")]
        [Attr("Unit", "ms")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Check", "{ L = 0, GE = 65535}")]
        public int PosingDecTime
        {
            get => ((base_SP)Spindle).PosingDecTime;
            set
            {
                ((base_SP)Spindle).PosingDecTime = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.ZeroPosPosingType, 总线主轴编码器零点位置获取方式}")]
        [Attr("Desc", "${LS:BusSpindle.ZeroPosPosingType_Desc, 总线主轴编码器零点位置获取方式。0：通过相对定位方式；1：通过锁存方式。蓝海华腾EtherCat总线驱动器时选择1。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Check", "{0, 1}")]
        public int ZeroPosPosingType
        {
            // Its description gives 0 as relative positioning and 1 as latching. This class only
            // stores the choice.
            get => ((base_SP)Spindle).ZeroPosPosingType;
            set
            {
                ((base_SP)Spindle).ZeroPosPosingType = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:BusSpindle.PosingToZeroPosSpeed, 总线主轴编码器零点定位速度}")]
        [Attr("Desc", "${LS:BusSpindle.PosingToZeroPosSpeed_Desc, 总线主轴编码器零点定位速度。仅用于蓝海华腾EtherCat总线驱动器。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("Unit", "r/min")]
        [Attr("Format", "%f3")]
        public int PosingToZeroPosSpeed
        {
            // Forwarded as an int, so any fractional part is not kept.
            get => ((base_SP)Spindle).PosingToZeroPosSpeed;
            set
            {
                ((base_SP)Spindle).PosingToZeroPosSpeed = value;
                ((base_Axis)Spindle).Save = true;
            }
        }

        public long PosingBasePulse
        {
            // PosingBasePulse, SetPosingBasePosition and PosingResult pass straight through
            // without setting Save.
            get => ((base_SP)Spindle).PosingBasePulse;
            set => ((base_SP)Spindle).PosingBasePulse = value;
        }

        public double SetPosingBasePosition
        {
            // Write-only: the value cannot be read back through this class.
            set => ((base_SP)Spindle).SetPosingBasePosition = value;
        }

        public int PosingResult
        {
            // Read-only result of positioning, taken from the spindle.
            get => ((base_SP)Spindle).PosingResult;
        }

        [Attr("Desc", "${LS:BusSpindle.AVC, 模拟电压输出值}")]
        [Attr("Port", "Out")]
        public double AVC
        {
            // The only double-valued port here, with an OutPortMapping<double> instead of a bool
            // mapping.
            get => ((base_SP)Spindle).AVC;
            set => ((base_SP)Spindle).AVC = value;
        }
        public OutPortMapping<double> AVC_PortMapping => ((base_SP)Spindle).AVC_PortMapping;

        [Attr("Desc", "${LS:BusSpindle.PosModeOn,轴位控制端口}")]
        [Attr("Port", "Out")]
        public virtual bool PosModeOn
        {
            // Virtual, so derived managers can redirect the position-mode port.
            get { return ((base_SP)Spindle).PosModeOn; }
            set { ((base_SP)Spindle).PosModeOn = value; }
        }
        public InPortMapping<bool> PosModeOn_PortMapping
        {
            get { return ((base_SP)Spindle).PosModeOn_PortMapping; }
        }

        [Attr("Desc", "${LS:BusSpindle.PosingOn, 主轴定位端口}")]
        [Attr("Port", "Out")]
        public bool PosingOn
        {
            // Drives the positioning port. The arrival input is read separately through
            // PosingReadyOn.
            get { return ((base_SP)Spindle).PosingOn; }
            set { ((base_SP)Spindle).PosingOn = value; }
        }

        public InPortMapping<bool> PosingOn_PortMapping
        {
            // Returns the spindle's mapping for the positioning port.
            get { return ((base_SP)Spindle).PosingOn_PortMapping; }
        }

        [Attr("Desc", "${LS:BusSpindle.PosingReadyOn, 主轴定位到达端口}")]
        [Attr("Port", "In")]
        public bool PosingReadyOn
        {
            // Positioning arrival input. The setter still writes through to the spindle.
            get { return ((base_SP)Spindle).PosingReadyOn; }
            set { ((base_SP)Spindle).PosingReadyOn = value; }
        }
        public InPortMapping<bool> PosingReadyOn_PortMapping
        {
            // Returns the spindle's mapping for the positioning arrival input.
            get { return ((base_SP)Spindle).PosingReadyOn_PortMapping; }
        }

        #endregion
    }
}
