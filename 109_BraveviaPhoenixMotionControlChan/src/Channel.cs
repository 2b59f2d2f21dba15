/*
 * Models a motion-control channel: a named group of device axes whose state is inferred from the
 * tasks it hosts, its emergency-stop manager and its interlock. Initialization reads the channel's
 * type, index, axis map and mode from a Lua table, loads saved parameters, then builds each listed
 * motion component by reflection and adds it under its name. Task, estop and interlock changes all
 * call UpdateChannelState, which recomputes the state under a lock and raises StateChanged only on
 * a real change. Components and free-form items are reachable by name through the string indexer
 * and dynamic members, and mode changes pass a validity check and a ModeChanging event that can
 * veto them.
 */
namespace Bravevia.Phoenix.MotionControl.Channel
{
    using LuaNet;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Dynamic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Linq;
    using System.Threading.Tasks;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.MotionControl.Channel.Diagnostics;
    using Bravevia.Phoenix.MotionControl.Channel.Motions;
    using Bravevia.Phoenix.MotionControl.Core;
    using Bravevia.Phoenix.MotionControl.ParseEngine;
    using Bravevia.Phoenix.NcCore;

    /// <summary>
    /// 通道
    /// </summary>
    public partial class Channel : DynamicObject, IContainer, IDisposable, ISerializableObject, IChannelDiagnosticData<ChannelSnapshot>
    {
        /// <summary>
        /// Guards the read-compare-write of state in UpdateChannelState, so two concurrent updates
        /// can't both report the same transition.
        /// </summary>
        private readonly object stateLocker = new object();
        /// <summary>
        /// Invalid outside an estop. setDeviceEstop sets Estopping while the device call runs and
        /// EstopHold once it returns.
        /// </summary>
        private EstopStep step = EstopStep.Invalid;

        private ManualResetEvent estopDelayEvent;
        /// <summary>
        /// 获取或设置当前步骤
        /// </summary>
        private EstopStep EstopStep // 当前步
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return step; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { step = value; }
        }

        /// <summary>
        /// Starts as Idle in the constructor; UpdateChannelState and the protected State setter
        /// write it afterwards.
        /// </summary>
        private ChannelState state;

        /// <summary>
        /// 指示内部通道状态发生改变。
        /// </summary>
        public event EventHandler<ChannelStateChangedEventArgs> StateChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { stateChanged += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { stateChanged -= value; }
        }
        /// <summary>
        /// 获取或设置当前通道状态。
        /// </summary>
        public ChannelState State
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return state; }
            // Assigning here raises no StateChanged, while UpdateChannelState does raise it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { state = value; }
        }
        /// <summary>
        /// Backing delegate for the StateChanged accessors; it is null while nothing is subscribed.
        /// </summary>
        private EventHandler<ChannelStateChangedEventArgs> stateChanged;
        /// <summary>
        /// 指示执行Estop功能。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnterEstop()
        {
            // Registers this channel's name with the estop manager. Any EstopChanged the manager
            // raises reaches OnEstopChanged, hooked in the constructor, which drives the device
            // and recomputes the state.
            estopManager.Add(Name);
        }

        /// <summary>
        /// 指示退出Estop功能。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LeaveEstop()
        {
            // Takes the channel's name back out of the manager; releasing the device again also
            // runs through OnEstopChanged.
            estopManager.Remove(Name);
        }
        private int driverEstopOn;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setDeviceEstop(bool isEstop)
        {
            // The device takes the estop of the channel's group (its index): it holds the group's axes and ends what runs on them.
            if (isEstop)
            {
                // The step is set before the device call, so EstopStep reads as in progress while
                // EnterEstop runs, and it stays Estopping if that call throws.
                EstopStep = EstopStep.Estopping;
                MotionControlCore.MCC.EnterEstop(Index);
                EstopStep = EstopStep.EstopHold;
            }
            else
            {
                MotionControlCore.MCC.LeaveEstop(Index);
                // The step returns to Invalid only after the device has been released.
                EstopStep = EstopStep.Invalid;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnStateChanged(object sender, ChannelStateChangedEventArgs e)
        {
            // Does nothing when there are no subscribers. When called from UpdateChannelState,
            // handlers run on the caller's thread, outside stateLocker.
            stateChanged?.Invoke(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual ChannelState InferTaskState()
        {
            // An emergency stop and a lock outrank what the tasks do; among the tasks the busiest wins.
            if (estopManager.HasEstop)
                return ChannelState.Estopped;
            // The lock is checked after the estop, so a channel that is both estopped and locked
            // reports Estopped.
            if (interlock.IsLocked)
                return ChannelState.Lock;
            // Idle is the floor: with no tasks, or none in a listed state, the channel is Idle.
            ChannelState inferred = ChannelState.Idle;
            foreach (ITask task in tasks)
            {
                ChannelState taskState;
                switch (task.State)
                {
                    case TaskState.Stopping: taskState = ChannelState.Stopping; break;
                    case TaskState.Starting: taskState = ChannelState.Starting; break;
                    case TaskState.Running:
                    case TaskState.Busy: taskState = ChannelState.Running; break;
                    case TaskState.Pausing: taskState = ChannelState.Pausing; break;
                    case TaskState.Paused: taskState = ChannelState.Paused; break;
                    // Any other task state leaves the result as it is.
                    default: continue;
                }
                // The comparison is strict, so the first of equal ranks is kept. For example,
                // tasks Paused (rank 1), Running (4) and Pausing (2) give Running.
                if (Priority(taskState) > Priority(inferred))
                    inferred = taskState;
            }
            return inferred;
        }

        private static int Priority(ChannelState value)
        {
            // A state's rank is its position in this list, from Idle at 0 up to Stopping at 5. A
            // state not in the list gets -1 from Array.IndexOf.
            return Array.IndexOf(new[] { ChannelState.Idle, ChannelState.Paused, ChannelState.Pausing, ChannelState.Starting, ChannelState.Running, ChannelState.Stopping }, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Task_StateChanged(object sender, TaskStateChangedArgs e)
        {
            // Any change in one task re-infers the state of the whole channel.
            UpdateChannelState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateChannelState()
        {
            // Built under the lock with the old and new state as one pair, and raised after the
            // lock is released.
            ChannelStateChangedEventArgs args = null;
            lock (stateLocker)
            {
                ChannelState newState = InferTaskState();
                // An unchanged state raises nothing, so repeated notifications don't produce
                // duplicate events.
                if (newState != state)
                {
                    args = new ChannelStateChangedEventArgs(state, newState);
                    state = newState;
                }
            }
            // Handlers run after the lock is released, so they don't hold stateLocker while they
            // execute.
            if (args != null)
                OnStateChanged(this, args);
        }

        /// <summary>
        /// Initializes a new instance of the Channel class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Channel(string name)
        {
            Name = name;
            // Set on the field directly, with no event, before anyone can subscribe.
            state = ChannelState.Idle;
            mode = Modes.Auto;
            items = new Dictionary<string, object>();
            tasks = new List<ITask>();
            // The manager must exist before EstopSource, which is built over it, and before
            // Interlock below.
            estopManager = new EstopManager();
            estopManager.EstopChanged += OnEstopChanged;
            estopSource = new EstopSource(estopManager);
            // The Interlock setter subscribes and calls UpdateChannelState, which reads
            // estopManager, interlock and tasks, so it must come after all of them exist.
            Interlock = new Interlock();
            // Stays empty until Initialization maps real axes; IsHomed is true over an empty list.
            axes = new Axis[0];
            // One parse engine per manual motion type, each keyed by the channel name; a channel
            // named CH1 gives CH1.Jog, for example.
            ParseEngineSettings = new Dictionary<Motions.MotionType, ParseEngineSettingItem>
            {
                { Motions.MotionType.Jog, new ParseEngineSettingItem(typeof(JogEngine), name + ".Jog") },
                { Motions.MotionType.Increase, new ParseEngineSettingItem(typeof(IncreaseEngine), name + ".Increase") },
                { Motions.MotionType.Track, new ParseEngineSettingItem(typeof(TrackEngine), name + ".Track") },
                { Motions.MotionType.Handwheel, new ParseEngineSettingItem(typeof(HandwheelEngine), name + ".Handwheel") },
            };
        }

        private Channel.ChannelType type;
        /// <summary>
        /// 通道类型
        /// </summary>
        public Channel.ChannelType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return type; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set { type = value; }
        }

        /// <summary>
        /// 加载
        /// </summary>
        public virtual bool Load
        {
            // Write-only trigger, as WorkCoor's: assigning any value reads the channel's parameters back.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this)); }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save
        {
            // Write-only trigger: assigning any value serializes the channel's parameters and
            // hands them to the persistence service.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { PresistenceService.Save(this, SerializationContext.GetContext(this).Serialize()); }
        }

        /// <summary>
        /// 通道初始化状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialization(LuaNet.NLua lua, string path)
        {
            // Kept because the internal overload passes it to each motion's two-argument
            // Initialization.
            configLua = lua;
            Initialization(new NLuaConfig(lua), path);
        }

        /// <summary>
        /// 通道初始化状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Initialization(INLua lua, string path)
        {
            // <path> = { Type = "NC" | "MC", Index = n, Map = "0,1,2", Mode = "Auto", Motions = { "Jog", ... } }
            Type = string.Equals(lua[path + ".Type"] as string, "MC", StringComparison.OrdinalIgnoreCase) ? ChannelType.MC : ChannelType.NC;
            // A missing Index falls back to 0, and Convert.ToInt32 throws on a value that isn't
            // numeric.
            Index = Convert.ToInt32(lua[path + ".Index"] ?? 0);
            // The raw Map text is kept for MapString. A missing Map gives an empty string and so a
            // channel with no axes.
            mapstring = Convert.ToString(lua[path + ".Map"] ?? string.Empty);
            // Commas and spaces both act as separators and empty entries are dropped: "0, 2,5"
            // gives [0, 2, 5]. int.Parse throws FormatException on any other token.
            var map = mapstring.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
            // Axes[k] is device axis map[k]. An index at or beyond the device's axis count throws
            // ArgumentException naming the path and the index.
            Axes = map.Select(i => i < MotionControlCore.Axes.Length ? MotionControlCore.Axes[i] : throw new ArgumentException(path + ".Map: no axis " + i)).ToArray();
            revMap = map;
            // Written straight to the field, so the configured mode skips CheckMode and raises no
            // mode events; a missing Mode keeps Auto.
            mode = lua[path + ".Mode"] as string ?? mode;
            // Loads saved parameters after Type, Index and the axes are set and before any motion
            // is created.
            Load = true;
            // Walks the Lua array from index 1 until an entry is missing or isn't a string; each
            // entry names one motion type.
            for (int i = 1; lua[path + ".Motions[" + i + "]"] is string motion; i++)
            {
                // The lookup order is the name as given to Type.GetType, then the ITask namespace
                // in this assembly, then the Channel namespace, where a miss throws
                // TypeLoadException.
                System.Type motionType = System.Type.GetType(motion) ?? typeof(Channel).Assembly.GetType(typeof(ITask).Namespace + "." + motion) ?? typeof(Channel).Assembly.GetType(typeof(Channel).Namespace + "." + motion, true);
                // If any public constructor takes a string first, the motion name is passed to it;
                // otherwise the parameterless constructor is used. A type that isn't an IComponent
                // fails the cast.
                IComponent component = (IComponent)(motionType.GetConstructors().Any(c => c.GetParameters().FirstOrDefault()?.ParameterType == typeof(string))
                    ? Activator.CreateInstance(motionType, System.Reflection.BindingFlags.OptionalParamBinding | System.Reflection.BindingFlags.CreateInstance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, new object[] { motion }, null) : Activator.CreateInstance(motionType));
                // Added under the motion name, so GetItem and the string indexer return it by that
                // name.
                Add(component, motion);
                // A parameterless Initialization wins over one taking (NLua, string). The latter
                // receives the Lua state and the sub-path, such as path + ".Jog"; if neither
                // exists, the step is skipped.
                var init = motionType.GetMethod("Initialization", System.Type.EmptyTypes)
                    ?? motionType.GetMethod("Initialization", new[] { typeof(LuaNet.NLua), typeof(string) });
                init?.Invoke(component, init.GetParameters().Length == 0 ? null : new object[] { configLua, path + "." + motion });
                (component as ITaskIssuer)?.BindIssuer(Index, Axes.Length);
            }
            // Add doesn't recompute the state, so it is done once here after all motions are in.
            UpdateChannelState();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnectDevice()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnExceptionOccurred(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 更新轴报警信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateAxisAlarm()
        {
        }

        /// <summary>
        /// 当报警状态改变时更新相应寄存器
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAlarmPortChanged(object sender, AlarmEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void OnEstopChanged(object sender, EsotpChangedEventArgs e)
        {
            // The device estop is switched before the state is recomputed and StateChanged raised.
            setDeviceEstop(e.NewValue);
            UpdateChannelState();
        }

        private void OnInterlockChanged(object sender, EventArgs e)
        {
            // An interlock lock or release re-infers the state; Lock ranks just below Estopped.
            UpdateChannelState();
        }

        #region 实现对动态实例的索引访问

        /// <summary>
        /// This object which is to support dynamic attributes.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers"), //CA1043
        SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays"), //CA1819
        SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity") //CA1502
        ]
        public object this[string name]
        {
            // Reading finds a component added under the name first, then an item. Writing only
            // stores an item, so a write never replaces a component, and reads of that name keep
            // returning the component.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetItem(name); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetItem(name, value); }
        }

        #endregion

        private object tag;
        public object Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return tag; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { tag = value; }
        }

        private string name;
        /// <summary>
        /// 通道名
        /// </summary>
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { name = value; }
        }

        /// <summary>
        /// The channel's group index, used for the device estop and passed with the axis count to
        /// ITaskIssuer components.
        /// </summary>
        private int index;
        /// <summary>
        /// 通道切片索引
        /// </summary>
        public int Index
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                index = value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return index;
            }
        }

        /// <summary>
        /// 当前选中的所有轴的集合
        /// </summary>
        public Axis[] Axes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return axes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { axes = value; }
        }

        private Axis[] axes;
        /// <summary>
        /// 放弃
        /// </summary>
        public bool Abort { [MethodImpl(MethodImplOptions.NoInlining)] set { foreach (ITask task in tasks.ToArray()) task.Abort = value; } }

        /// <summary>
        /// 停止
        /// </summary>
        public bool Stop { [MethodImpl(MethodImplOptions.NoInlining)] set { foreach (ITask task in tasks.ToArray()) task.Stop = value; } }

        /// <summary>
        /// 暂停
        /// </summary>
        public bool Pause
        {
            // Pause goes only to the Auto component and is dropped when there is none. Abort and
            // Stop above reach every task instead, iterating over a copy of the list.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (Auto != null) Auto.Pause = value; }
        }

        private Interlock interlock;

        private EstopSource estopSource;

        private bool needStartBackHome;
        /// <summary>
        /// 从暂停状态恢复运行
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields"), //CA1051
        SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpubliclyvisiblemethods", MessageId = "1"), //CA1062
        SuppressMessage("Microsoft.Security", "CA2104")] //CA2104
        public bool PausetoRun;

        public TaskScheduler TaskSchedule;
        #region V
        /// <summary>
        /// 当前进给速度
        /// </summary>
        public double V { [MethodImpl(MethodImplOptions.NoInlining)]get { return 0; } }

        /// <summary>
        /// Override percentages; the setters below keep each current value between 0 and its
        /// maximum.
        /// </summary>
        private double g00Frp = 100;
        private double gXXFrp = 100;
        private double maxG00Frp = 100;
        private double maxGXXFrp = 100;

        /// <summary>
        /// 空进给倍率
        /// </summary>
        public double G00Frp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return g00Frp; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Limited by its maximum, and handed to the auto's task engine (the parse core).
                g00Frp = Math.Max(0, Math.Min(value, maxG00Frp));
                // Without an Auto task, the value is only stored on the channel.
                if (Auto?.AutoTask != null)
                    Auto.AutoTask.G00Frp = g00Frp;
            }
        }

        /// <summary>
        /// 是否更新驱动中的紧停状态
        /// </summary>
        [Attr("Name", "${LS:Param.DriverEstopOn, 是否更新驱动中的紧停状态}")]
        [VersionScope(Scope.MC)]
        [Attr("Desc", "${LS:Param.DescDriverEstopOn, 是否更新驱动中的紧停状态。0：不更新，则驱动中下发同步包；1：更新，则驱动中不下发同步包}")]
        [Attr("Check", "{0, 1}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Param("Control")]
        public int DriverEstopOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return driverEstopOn; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { driverEstopOn = value; }
        }

        /// <summary>
        /// 设工进给倍率
        /// </summary>
        public double GXXFrp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return gXXFrp; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Clamped to 0..maxGXXFrp: with the maximum at 100, 150 becomes 100 and -5 becomes
                // 0. NaN passes through Math.Min and Math.Max as NaN.
                gXXFrp = Math.Max(0, Math.Min(value, maxGXXFrp));
                if (Auto?.AutoTask != null)
                    Auto.AutoTask.GXXFrp = gXXFrp;
            }
        }

        /// <summary>
        /// 最大空程倍率
        /// </summary>
        [Attr("Name", "${LS:Param.NameMaxG00Frp, 最大空程倍率}")]
        [Attr("Format", "%f0")]
        [Attr("Unit", "%")]
        [Attr("Desc", "${LS:Param.DescMaxG00Frp, 允许用户设定的最大空程倍率。}")]
        [Attr("Check", "{LE = 100, GE = 200}")]
        [Attr("Tag", "Manufacturer,MC")]
        [Param("Control")]
        public double MaxG00Frp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return maxG00Frp; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Lowering the maximum below the current override pulls the override down through
                // G00Frp, which also reaches the Auto task; raising the maximum leaves the
                // override as it is. For example, an override of 120 with a new maximum of 100
                // becomes 100.
                maxG00Frp = value;
                if (g00Frp > value)
                    G00Frp = value;
            }
        }

        /// <summary>
        /// 最大进给倍率
        /// </summary>
        [Attr("Name", "${LS:Param.NameMaxGXXFrp, 最大进给倍率}")]
        [Attr("Format", "%f0")]
        [Attr("Unit", "%")]
        [Attr("Desc", "${LS:Param.DescMaxGXXFrp, 允许用户设定的最大进给倍率。}")]
        [Attr("Check", "{LE = 100, GE = 200}")]
        [Attr("Tag", "Manufacturer,MC")]
        [Param("Control")]
        public double MaxGXXFrp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return maxGXXFrp; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                maxGXXFrp = value;
                // The same rule as MaxG00Frp, applied to the cut-feed override.
                if (gXXFrp > value)
                    GXXFrp = value;
            }
        }
        #endregion

        /// <summary>
        /// 指示通道中所有轴是否均回机械原点
        /// </summary>
        public bool IsHomed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // All over an empty axis array is true, so a channel with no mapped axes counts as
                // homed.
                return axes.All(axis => axis.IsHomed);
            }
        }

        /// <summary>
        /// 指示通道中所有轴是否均回机械原点
        /// </summary>
        [Obsolete("属性已过期,请使用IsHomed")]
        public bool IsAllHomed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Gives the same result as IsHomed.
                return IsHomed;
            }
        }

        private bool enableManualIntervention = false;
        /// <summary>
        /// 启用手动干预和返回功能
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameEnableManualIntervention, 启用手动干预和返回功能}")]
        [Attr("Desc", "${LS:Param.DescEnableManualIntervention, 是否启用手动干预和返回功能。是: 启用；否: 不启用。}")]
        [Attr("Tag", "Manufacturer,MC")]
        public bool EnableManualIntervention
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// 互锁状态
        /// </summary>
        public Interlock Interlock
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return interlock;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set
            {
                // The old interlock's handler is removed first, so only the current interlock
                // drives this channel's state.
                if (interlock != null)
                    interlock.Changed -= OnInterlockChanged;
                interlock = value;
                // The value must not be null, because subscribing to it throws otherwise.
                interlock.Changed += OnInterlockChanged;
                // The new interlock may already be locked, so the state is recomputed at once.
                UpdateChannelState();
            }
        }

        /// <summary>
        /// 引起 Estop 的来源状态
        /// </summary>
        public EstopSource EstopSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return estopSource;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set
            {
                estopSource = value;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NeedStartBackHome, 加工前回机械原点}")]
        [Attr("Desc", "${LS:Param.NeedStartBackHome_Desc, 加工前是否需要先回机械原点。是: 需要；否: 不需要。}")]
        [Attr("Tag", "Manufacturer,MC")]
        public bool NeedStartBackHome
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return needStartBackHome; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                needStartBackHome = value;
            }
        }

        /// <summary>
        /// The device axis index for each channel position, as parsed from Map: for "3,1", channel
        /// axis 0 is device axis 3 and channel axis 1 is device axis 1.
        /// </summary>
        private int[] revMap;

        /// <summary>
        /// 通道索引到轴索引映射。
        /// </summary>
        [VersionScope(Scope.m350 | Scope.m360)]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")] //CA1819
        public int[] RevMap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return revMap;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
            }
        }

        private bool useLocalUpFifo = true;
        /// <summary>
        /// 通道是否使用本地上行fifo
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806")] //CA1806
        [VersionScope(Scope.m350 | Scope.m360)]
        public bool UseLocalUpFifo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// 释放所有占用的资源。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Dispose(bool disposing)
        {
            // Repeated calls return here. The flag is set before the components are disposed, so a
            // call made during that loop also returns.
            if (disposed)
                return;
            disposed = true;
            if (disposing)
            {
                // The components are disposed over a copy, so the list may change inside a
                // component's Dispose without breaking the loop.
                foreach (IComponent component in components.ToArray())
                    component.Dispose();
                components.Clear();
                // Tasks are dropped along with the components, and the channel's state is not
                // recomputed here.
                tasks.Clear();
            }
        }

        /// <summary>
        /// 释放相关资源
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The raw Map text from the configuration, before it is parsed into revMap.
        /// </summary>
        private string mapstring;

        private bool disposed;
        /// <summary>
        /// 通道索引到轴索引映射。
        /// </summary>
        public string MapString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mapstring;
            }
        }

        private Dictionary<int, int> revMapDictionary;
        /// <summary>
        /// 通道和物理轴的对应关系。（NC的如:1,2,3,4,5。MC与配置相关）
        /// </summary>
        protected Dictionary<int, int> revMapString { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        internal bool IsPermitted = false;

        private ChannelSnapshot channelSnapshot;

        /// <summary>
        /// Free-form values set by name through SetItem or dynamic members, kept apart from the
        /// components.
        /// </summary>
        protected Dictionary<string, object> items;

        /// <summary>
        /// The ITask subset of the added components, in the order they were added. InferTaskState
        /// reads it, and Abort and Stop write to it.
        /// </summary>
        protected List<ITask> tasks;

        /// <summary>
        /// Holds the estop requests added by name; InferTaskState reports Estopped while HasEstop
        /// is true.
        /// </summary>
        internal EstopManager estopManager;

        /// <summary>
        /// The current mode string. It starts as Auto and changes through the Mode setter or
        /// Initialization.
        /// </summary>
        private string mode;
        /// <summary>
        /// 返回具有指定名称的动态项
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpubliclyvisiblemethods", MessageId = "0"), //CA1062
        SuppressMessage("Microsoft.Design", "CA1643:UseWildcardsCorrectlyInStringCompareTo", MessageId = "Mc"), //CA1643
        SuppressMessage("Microsoft.Design", "CA1502:AvoidExcessiveComplexity")] //CA1502
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object GetItem(string name)
        {
            // A component added under the name comes first, then the dynamic items.
            IComponent component = components.FirstOrDefault(c => c.Site?.Name == name);
            if (component != null)
                return component;
            object value;
            // A missing name gives null, the same result as an item stored as null.
            return items.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// 给具有指定名称的动态项赋值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetItem(string name, object value)
        {
            // Adds or overwrites the item; a null value stays stored as null and doesn't remove
            // it.
            items[name] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChannelInner_StateChanged(object sender, TaskStateChangedArgs e)
        {
            // Has the same effect as Task_StateChanged: any reported change re-infers the state.
            UpdateChannelState();
        }

        /// <summary>
        /// 移除具有指定名称的动态项
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveItem(string name)
        {
            // Does nothing for an unknown name.
            items.Remove(name);
        }

        /// <summary>
        /// 枚举动态包含的用户数据
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpubliclyvisiblemethods", MessageId = "0")] //CA1062
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // Always succeeds: an unknown name reads as null instead of raising the binder's
            // missing-member error.
            result = this[binder.Name];
            return true;
        }

        /// <summary>
        /// 改变或新增具有指定名称和值的动态项
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validateargumentsofpubliclyvisiblemethods", MessageId = "0")] //CA1062
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            // Every dynamic assignment lands in items, even for a name a component uses, and reads
            // of that name still resolve to the component.
            SetItem(binder.Name, value);
            return true;
        }

        /// <summary>
        /// 添加组件（不加入子通道集合）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(IComponent component, string name)
        {
            // The site gives the component its name and its link to this channel. A null name, as
            // from Add(component), leaves it unreachable by any non-null name through GetItem.
            component.Site = new ChannelSite(this, component, name);
            components.Add(component);
            ITask task = component as ITask;
            // Only ITask components join tasks and feed the channel state, and the state is not
            // recomputed here.
            if (task != null)
            {
                tasks.Add(task);
                task.StateChanged += Task_StateChanged;
            }
        }

        /// <summary>
        /// 添加组件。用于Channel的支持库。（不加入子通道集合）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(IComponent component)
        {
            Add(component, null);
        }

        /// <summary>
        /// 装载到本地的组件
        /// </summary>
        public ComponentCollection Components
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns a fresh collection over a copy on each call, so callers can't change the
                // channel's list through it.
                return new ComponentCollection(components.ToArray());
            }
        }

        /// <summary>
        /// 从本地组件中移除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(IComponent component)
        {
            // An unknown component returns here and nothing else changes.
            if (!components.Remove(component))
                return;
            ITask task = component as ITask;
            if (task != null)
            {
                task.StateChanged -= Task_StateChanged;
                tasks.Remove(task);
            }
            // Clearing the site drops the name, so GetItem no longer finds the component.
            component.Site = null;
            // Removing a busy task can lower the inferred state, so it is recomputed.
            UpdateChannelState();
        }

        /// <summary>
        /// 通道诊断数据
        /// </summary>
        public ChannelSnapshot DiagnosticInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetDiagnosticData();
            }
        }

        /// <summary>
        /// 获取通道诊断数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChannelSnapshot GetDiagnosticData()
        {
            // Each call takes a new snapshot of State and Mode at that moment; the field keeps the
            // last one.
            channelSnapshot = new ChannelSnapshot { State = State, Mode = Mode };
            return channelSnapshot;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AutoState GetAutoState()
        {
            return default(AutoState);
        }

        /// <summary>
        /// 诊断数据快照
        /// </summary>
        public string StateSnapShot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
        /// <summary>
        /// 通道当前模式
        /// </summary>
        public string Mode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The mode changes only to a known mode and only while the channel is idle; a
                // ModeChanging handler may still refuse it.
                if (value == mode || !CheckMode(value))
                    return;
                // CanChange starts true only when the channel is Idle, and handlers may set it
                // either way, so a handler can also allow a change while the channel is busy.
                var changing = new ChannelModeChangingEventArgs(mode, value) { CanChange = State == ChannelState.Idle };
                modeChanging?.Invoke(this, changing);
                if (!changing.CanChange)
                    return;
                // The previous mode is kept for ModeChanged, which fires only after the field
                // holds the new value.
                string oldMode = mode;
                mode = value;
                modeChanged?.Invoke(this, new ChannelModeChangedEventArgs(oldMode, value));
            }
        }

        private EventHandler<ChannelModeChangingEventArgs> modeChanging;
        /// <summary>
        /// 模式改变之前触发的事件
        /// </summary>
        public event EventHandler<ChannelModeChangingEventArgs> ModeChanging
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { modeChanging += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { modeChanging -= value; }
        }
        private EventHandler<ChannelModeChangedEventArgs> modeChanged;
        /// <summary>
        /// 模式改变后触发的事件
        /// </summary>
        public event EventHandler<ChannelModeChangedEventArgs> ModeChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { modeChanged += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { modeChanged -= value; }
        }

        #region 消息虚方法

        /// <summary>
        /// 在改变模式之前执行的方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBeforeModeChange() {
        }
        /// <summary>
        /// 在改变模式之后执行的方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAfterModeChange(object sender, EventArgs e) {
        }
        #endregion

        #region State validation methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckState(string state) { 
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckMode(string mode) {
            // Uses plain string equality, so a mode name in different case is rejected.
            return mode == Modes.Auto || mode == Modes.Jog || mode == Modes.Inc || mode == Modes.HW || mode == Modes.Home;
        }
        #endregion

        /// <summary>
        /// 通道类型
        /// </summary>
        public enum ChannelType
        {
            /// <summary>
            /// Initialization chooses MC only for a Type of "MC" in any case; every other value, or
            /// none, gives NC.
            /// </summary>
            NC = 0,
            MC = 1,
        }
    }
}
