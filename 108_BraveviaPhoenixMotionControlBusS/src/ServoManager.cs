/*
 * Owns one native bus-servo manager and one ServoServices per mapped axis, and drives them through
 * startup, cyclic updates, reconnection, bulk parameter backup and drive registration. Initialize
 * reads the FIFO handles, controller type, axis Map and cycle times from Lua, configures the
 * native manager, creates the servos, initializes and connects, then waits for the drives. Launch
 * hooks the major timer so that each tick passes through Elapsed to every servo; OnTerminating,
 * Terminate and Dispose disconnect, uninitialize and unhook in turn. Per-axis address settings are
 * persisted as plain arrays indexed by bus position and exposed as ArrayData views that translate
 * axis indexes through TransOrder. Export, import and factory reset start work on each drive
 * synchronously, then poll for completion and report on a background task.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Core;
using LuaNet;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    public class ServoManager : IDisposable, ISerializableObject, IEnumerable
    {
        /// <summary>
        /// The instance is built on the first read of Instance, and its constructor immediately
        /// loads the persisted parameters.
        /// </summary>
        private static Lazy<ServoManager> lazyServoManager = new Lazy<ServoManager>(() => { return new ServoManager(); });
        /// <summary>
        /// Result codes of the registration pipeline; RegisterResult stores them as plain ints, so
        /// 0 means OK and 4 means an exception was caught.
        /// </summary>
        public enum SERVO_REG_RESULT
        {
            SERVO_REG_OK = 0,
            SERVO_REG_SERVO_DISCONNECTED = 1,
            SERVO_REG_SERVO_INFO_ERROR = 2,
            SERVO_REG_ERROR = 3,
            SERVO_REG_UNKNOW_ERROR = 4
        }
        /// <summary>
        /// Minimum length of every per-axis array, the multiplier applied to ServoIDBases when
        /// building the native id, and the upper bound of the middle band in GetT.
        /// </summary>
        private const int Axescount = 16;
        /// <summary>
        /// Keyed by the Phoenix axis Index of each mapped axis and rebuilt by Initialize; the int
        /// indexer, Elapsed and the bulk operations all read this dictionary.
        /// </summary>
        private readonly Dictionary<int, ServoServices> servos;
        /// <summary>
        /// Maps a bus position (the element's place in the Lua Map array) to an interpolation axis
        /// index, holding only non-negative entries; when it is empty, TransOrder treats axis and
        /// bus position as the same number.
        /// </summary>
        private readonly Dictionary<int, int> mapTable;
        private readonly ServoManagerNative managerNative;
        /// <summary>
        /// Held in a field so the delegate handed to the native manager stays referenced for as
        /// long as this object lives.
        /// </summary>
        private LogHook logHook;

        /// <summary>
        /// Set by Launch and cleared by Terminate; only while it is true will Terminate call
        /// UnInitialize and OnTerminating disconnect the drives.
        /// </summary>
        internal bool connected;

        public event EventHandler ParamValueChanged;
        /// <summary>
        /// Raised with an empty name and the matching BackUpAction once a bulk export, import or
        /// factory reset has been started.
        /// </summary>
        public Action<ServoManager, string, BackUpAction> ParamExcuted;
        /// <summary>
        /// Invoked by Reconnect with true when every enabled drive came back and false on timeout;
        /// it is not invoked when Terminate interrupts the wait.
        /// </summary>
        public Action<bool> ConnectFinished;

        public SetFilePathDele FilePathSetting;

        /// <summary>
        /// True when the controller type name starts with "LDNE", or with "LD2" followed by any one
        /// character and then "E"; only those controllers receive AddrType and the ShiftTime
        /// settings through SetInitConfig.
        /// </summary>
        private bool SupportInitConfig(string controllerName)
        {
            return Regex.IsMatch(controllerName, "^LDNE") || Regex.IsMatch(controllerName, "^LD2.E");
        }
        /// <summary>
        /// Sent to the native manager only for controllers accepted by SupportInitConfig, and only
        /// during Initialize, so a change takes effect on the next start.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameAddrType, 驱动器寻址类型}")]
        [Attr("Desc", "${LS:Param.DescAddrType, 驱动器寻址类型。0: 使用从站地址寻址；1: 使用逻辑寻址。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("EffectTime", "Restart")]
        [Attr("Check", "{0, 1}")]
        public int AddrType { get; set; } = 0;
        /// <summary>
        /// Sent together with SyncShiftTime through SetInitConfig; like AddrType it is read only
        /// once, during Initialize.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameSyncShiftTimeEnable, 启用主站Sync ShiftTime调节}")]
        [Attr("Desc", "${LS:Param.DescSyncShiftTimeEnable, 是否启用主站Sync ShiftTime调节功能。true: 启用；false: 不启用。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("EffectTime", "Restart")]
        public bool SyncShiftTimeEnable { get; set; } = false;
        /// <summary>
        /// Percentage of the servo cycle passed unchanged to SetInitConfig; this class does not
        /// itself apply the range in the Check attribute.
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.NameSyncShiftTime, 主站Sync ShiftTime占伺服周期的百分比}")]
        [Attr("Desc", "${LS:Param.DescSyncShiftTime, 主站Sync ShiftTime占伺服周期的百分比。范围：0~100，默认值40。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("EffectTime", "Restart")]
        [Attr("Unit", "%")]
        [Attr("Check", "{LE = 0, GE = 100}")]
        public int SyncShiftTime { get; set; } = 40;
        /// <summary>
        /// Its RegisterServoActionHandler is subscribed at the end of Initialize and removed in
        /// Terminate, which bounds the period in which a registration request is served.
        /// </summary>
        private ServoRegTransfer servoRegTransfer = new ServoRegTransfer();
        /// <summary>
        /// Sizes each per-axis array to the larger of the axis count and 16, wraps the arrays in
        /// ArrayData views with their getter and setter, fills in defaults, and only then loads the
        /// persisted state.
        /// </summary>
        private ServoManager()
        {
            this.managerNative = new ServoManagerNative();
            this.servos = new Dictionary<int, ServoServices>();
            this.mapTable = new Dictionary<int, int>();
            // For example, 10 axes give arrays of 16 elements, while 24 axes give 24.
            int cnt = Axes.Instance.Length >= Axescount ? Axes.Instance.Length : Axescount;
            ServoIDs = new int[cnt];
            LocalServoIDs = new int[cnt];
            ServoIDBases = new int[cnt];
            EnableRegisterServos = new bool[cnt];
            ServoID = new ArrayData<int>(cnt, GetServoID, SetServoID);
            LocalServoID = new ArrayData<int>(cnt, GetLocalServoID, SetLocalServoID);
            ServoIDBase = new ArrayData<int>(cnt, GetServoIdBase, SetServoIdBase);
            EnableRegisterServo = new ArrayData<bool>(cnt, GetEnableRegServo, SetEnableRegServo);

            for (int i = 0; i < cnt; i++)
            {
                ServoIDs[i] = 0;
                LocalServoIDs[i] = 0;
                ServoIDBases[i] = 0;
                EnableRegisterServos[i] = false;
            }
            // Loading runs last, once every array and ArrayData view exists, so saved values
            // replace the zero and false defaults set just above.
            Load = true;
            disposed = false;
        }

        #region accessor

        public static ServoManager Instance => lazyServoManager.Value;

        /// <summary>
        /// Looks up by Phoenix axis Index, the key used when the servos were created, not by bus
        /// position; an unknown index throws ArgumentException.
        /// </summary>
        public ServoServices this[int index]
        {
            get
            {
                if (!servos.ContainsKey(index))
                    throw new ArgumentException("索引值超出范围！");
                return servos[index];
            }
        }

        /// <summary>
        /// Linear search on Axis.Name that returns the first match, or null when no servo has that
        /// name.
        /// </summary>
        public ServoServices this[string name]
        {
            get
            {
                foreach (KeyValuePair<int, ServoServices> item in servos)
                {
                    if (item.Value.Axis.Name == name)
                    {
                        return item.Value;
                    }
                }
                return null;
            }
        }

        [NoCache]
        public ServoServices AdjustServo { get; set; }

        public int ServicesCount => servos.Count;

        /// <summary>
        /// False when no servo is selected for adjustment, so reading it is safe before AdjustServo
        /// is assigned.
        /// </summary>
        public bool IsAdjusting => AdjustServo != null && AdjustServo.AdjustCtrl.IsAdjusting;

        /// <summary>
        /// Write-only: writing true while an adjustment runs asks that servo's AdjustCtrl to abort;
        /// false, or true with nothing adjusting, does nothing.
        /// </summary>
        public bool AbortAdjust
        {
            set
            {
                if (!value || !IsAdjusting)
                    return;
                AdjustServo.AdjustCtrl.AbortAdjust = true;
            }
        }

        /// <summary>
        /// Reports false once Terminate has run, whatever the native manager says.
        /// </summary>
        public bool IsConnected => !terminated && managerNative.IsConnected();

        /// <summary>
        /// False after Terminate, or when some drive with its bus axis enabled is neither connected
        /// nor in the middle of disconnecting; with no servos, or only disabled ones, it is true.
        /// Reconnect and the bulk parameter operations gate on this value.
        /// </summary>
        public bool IsDriverConnected
        {
            get
            {
                if (terminated)
                    return false;
                foreach (var _ in servos)
                {
                    if (_.Value.Comm.IsBusAxisEnabled() && !_.Value.Comm.IsConnected() && !_.Value.IsDisconnecting)
                        return false;
                }
                return true;
            }
        }
        [Obsolete]
        public bool IsInitialized => managerNative.IsInitialized();
        /// <summary>
        /// Same test as IsDriverConnected but without the exemption for drives that are
        /// disconnecting, so a drive being taken down makes it false.
        /// </summary>
        [Obsolete("过期属性,请使用IsDriverConnected")]
        public bool IsReconnected
        {
            get
            {
                if (terminated)
                    return false;
                foreach (var _ in servos)
                {
                    if (_.Value.Comm.IsBusAxisEnabled() && !_.Value.Comm.IsConnected())
                        return false;
                }
                return true;
            }
        }

        #region 普通独立参数

        /// <summary>
        /// Write-only trigger: true starts Reconnect on a thread-pool task and returns at once, so
        /// the outcome arrives only through ConnectFinished and the log; false is ignored.
        /// </summary>
        public bool Connect
        {
            set
            {
                if (!value)
                    return;

                Task.Factory.StartNew(Reconnect);
            }
        }

        /// <summary>
        /// Per-axis view over ServoIDs: the axis index is translated by TransOrder before each read
        /// or write of the stored array.
        /// </summary>
        [Attr("Name", "${LS:Param.NameServoID, 从站地址}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.DescServoID, 轴的从站地址。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("EffectTime", "Restart")]
        [Attr("Check", "{ LE = 0, GE = 15 }")]
        public ArrayData<int> ServoID { get; set; }
        [Attr("Name", "${LS:Param.NameLocalServoID, 从站地址内轴偏移地址}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.DescLocalServoID, 从站地址内的轴偏移地址。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("EffectTime", "Restart")]
        [Attr("Check", "{ LE = 0, GE = 7 }")]
        public ArrayData<int> LocalServoID { get; set; }
        /// <summary>
        /// Per-axis view over ServoIDBases, which also goes through TransOrder; the stored value is
        /// multiplied by 16 when the native id is built.
        /// </summary>
        [Attr("Name", "${LS:Param.NameServoIDBase, 从站地址设定开关}(${AN})")]
        [Attr("Desc", "${AN}${LS:Param.DescServoIDBaseX, 轴的从站地址设定开关，与驱动器上第二个拨盘开关一致。}")]
        [Attr("Tag", "Manufacturer, AX")]
        [Attr("EffectTime", "Restart")]
        [Attr("Check", "{ LE = 0, GE = 15 }")]
        public ArrayData<int> ServoIDBase { get; set; }
        /// <summary>
        /// The persisted arrays are indexed by bus position, the same index as the keys of
        /// mapTable, which is why Initialize reads them with pair.Key.
        /// </summary>
        [Param("Control")]
        public int[] ServoIDBases { get; set; }

        [Param("Control")]
        public int[] ServoIDs { get; set; }

        [Param("Control")]
        public int[] LocalServoIDs { get; set; }
        /// <summary>
        /// Per-axis view over EnableRegisterServos; every registration stage reads it to choose
        /// which drives to include.
        /// </summary>
        [Attr("Name", "${LS:Param.NameEnableRegisterServo, 启用驱动器注册}(${AN})")]
        [Attr("Desc", "${LS:Param.DescEnableRegisterServo, 是：启用驱动器注册功能，仅支持维智总线驱动器；否：不启用驱动器注册功能。}")]
        [Attr("Tag", "Manufacturer, AX")]
        public ArrayData<bool> EnableRegisterServo { get; set; }
        [Param("Control")]
        public bool[] EnableRegisterServos { get; set; }
        #endregion
        #endregion

        #region ISerializableObject Members

        public string Name => "ServoManager";

        /// <summary>
        /// Write-only trigger: true loads the stored data for this object and deserializes it
        /// through its serialization context; false does nothing.
        /// </summary>
        public bool Load
        {
            set
            {
                if (!value)
                    return;

                var state = SerializationContext.GetContext(this);
                state.Deserialize(PresistenceService.Load(this));
            }
        }

        /// <summary>
        /// Write-only trigger: true serializes the current state through the same context and hands
        /// it to the persistence service.
        /// </summary>
        public bool Save
        {
            set
            {
                if (!value)
                    return;

                var state = SerializationContext.GetContext(this);
                PresistenceService.Save(this, state.Serialize());
            }
        }
        #endregion
        #region 独立参数Get/Set 函数
        /// <summary>
        /// Each getter and setter below turns the axis index into a bus position with TransOrder
        /// before touching the stored array, so they throw for the same inputs TransOrder rejects.
        /// </summary>
        private int GetServoID(int index)
        {
            return ServoIDs[TransOrder(index)];
        }
        /// <summary>
        /// Returns false and writes nothing when the stored value already equals value, and true
        /// after a real change.
        /// </summary>
        private bool SetServoID(int index, int value)
        {
            if (ServoIDs[TransOrder(index)] == value)
            {
                return false;
            }
            ServoIDs[TransOrder(index)] = value;
            return true;
        }
        private int GetLocalServoID(int index)
        {
            return LocalServoIDs[TransOrder(index)];
        }
        private bool SetLocalServoID(int index, int value)
        {
            int i = TransOrder(index);
            if (LocalServoIDs[i] == value)
            {
                return false;
            }
            LocalServoIDs[i] = value;
            return true;
        }
        private int GetServoIdBase(int index)
        {
            return ServoIDBases[TransOrder(index)];
        }
        private bool SetServoIdBase(int index, int value)
        {
            if (ServoIDBases[TransOrder(index)] == value)
            {
                return false;
            }
            ServoIDBases[TransOrder(index)] = value;
            return true;
        }
        private bool GetEnableRegServo(int index)
        {
            return EnableRegisterServos[TransOrder(index)];
        }
        private bool SetEnableRegServo(int index, bool value)
        {
            int i = TransOrder(index);
            if (EnableRegisterServos[i] == value)
                return false;
            EnableRegisterServos[i] = value;
            return true;
        }
        /// <summary>
        /// Turns an axis index into a bus position. It first checks 0 &lt;= index &lt; max(axis
        /// count, 16); with no Map it returns the index unchanged; otherwise it returns the first
        /// Map position whose axis equals index. For example, with mapTable {0→2, 1→0}, index 2
        /// gives 0, index 0 gives 1, and index 1 is in range but unmapped, so it throws.
        /// </summary>
        private int TransOrder(int index)
        {
            int cnt = Axes.Instance.Length >= Axescount ? Axes.Instance.Length : Axescount;
            if (index < 0 || !(index < cnt))
                throw new IndexOutOfRangeException("轴索引错误！");
            if (mapTable.Count == 0)
            {
                return index;
            }

            foreach (var item in mapTable)
            {
                if (index == item.Value)
                    return item.Key;
            }
            throw new Exception("轴索引配置错误！");
        }

        #endregion

        #region IPhxModule Members

        /// <summary>
        /// Runs on each major-timer tick once Launch has subscribed it and hands the tick to every
        /// servo; an exception is logged with its stack trace and rethrown to the timer.
        /// </summary>
        public void Elapsed(object sender, EventArgs e)
        {
            try
            {
                foreach (var item in servos)
                    item.Value.Elapsed();
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message + "\n" + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Call order matters: the Terminating handler is attached before any configuration, so it
        /// stays in place even when a later step throws. The native manager then receives the log
        /// hook, FIFOs, language and both cycles, and its working directory before any servo is
        /// added, Initialize and SetInitConfig before Connect, and connection must finish before
        /// parameter events are wired.
        /// </summary>
        public void Initialize(CLua lua, string luaPath)
        {
            Trace.WriteLine("BusServo: Enter Initialization...");

            // 系统正常退出事件处理
            Runtime.Instance.Terminating += OnTerminating;

            try
            {
                // Enter pushes nested Lua tables: Adapter, its element 0, then Map; the three
                // Leave calls below pop them in reverse order, so later reads of T and ServoT
                // happen at the level where Initialize began.
                lua.Enter("Adapter");
                lua.Enter(0);
                IntPtr hDown = IntPtr.Zero;
                lua.Read(ref hDown, "BusDownFifo");
                IntPtr hUp = IntPtr.Zero;
                lua.Read(ref hUp, "BusUpFifo");
                string controllerName = string.Empty;
                lua.Read(ref controllerName, 100, "TypeName");

                lua.Enter("Map");

                // The raw length of the Map table now on top of the Lua stack; it is both the
                // number of entries read and the input to GetT.
                int size = CLuaDLL.LuaRawLen(lua.LuaState, -1);
                // Default servo cycle from the number of Map entries, kept only if neither T nor
                // ServoT is found later.
                double sysT = GetT(size);
                double axisT = 0;
                for (int i = 0; i < size; i++)
                {
                    // A Map entry that cannot be read as a number stops initialization with an
                    // error naming the Lua path and the element.
                    if (!lua.Read(ref axisT, i))
                    {
                        throw new ArgumentException(string.Format("{0}.Adapter[0].Map[{1}] is invalid", luaPath, i));
                    }
                    // A negative entry marks a bus position with no axis and is left out; for
                    // example, Map {3, -1, 0} yields mapTable {0→3, 2→0}.
                    if (axisT >= 0)
                    {
                        this.mapTable.Add(i, (int)axisT);
                    }
                }
                lua.Leave();

                lua.Leave();
                lua.Leave();

                // sysT takes T when present, then ServoT overrides it when present; servcysT
                // starts from that result and T overrides it again. For example, T = 0.002 and
                // ServoT = 0.001 give a 1 ms servo cycle and a 2 ms Phoenix cycle; only T = 0.002
                // gives 2 ms for both. Both are sent as seconds times 1,000,000, truncated to int,
                // so 0.001 becomes 1000.
                bool isParamBasedOnInterpolationT = lua.Read(ref sysT, "T");

                bool isParamBasedOnServoT = lua.Read(ref sysT, "ServoT");
                double servcysT = sysT;
                lua.Read(ref servcysT, "T");

                // 接口文件
                var cfgDir = Runtime.Instance.Setting.BootDir;
                // The native working directory is a BusServoConfig folder under the boot
                // directory.
                var workDir = Path.Combine(cfgDir, "BusServoConfig");

                logHook = WriteLog;
                managerNative.SetLogHook(logHook);

                // Every native setter returns false on failure; the exception text includes
                // GetLastError so the native reason is not lost.
                if (!managerNative.SetFifo(hDown, hUp))
                {
                    throw new ArgumentException(luaPath + ".Adapter[0].BusDownFifo or " + luaPath + ".Adapter[0].BusUpFifo is invalid, inner error is: \"" + managerNative.GetLastError() + "\"");
                }

                if (!managerNative.SetLang(Localizer.Lang))
                {
                    throw new ArgumentException("Bravevia.Phoenix.Localization.Localizer.Lang is invalid, inner error is: \"" + managerNative.GetLastError() + "\"");
                }

                // 设置伺服周期
                if (!managerNative.SetCycle((int)(sysT * 1000 * 1000)))
                {
                    // The message names ServoT when that field was read, since it then supplied
                    // the value; otherwise it names T.
                    string fieldStr = isParamBasedOnServoT ? "ServoT" : "T";
                    throw new ArgumentException(luaPath + "." + fieldStr + " is invalid, inner error is: \"" + managerNative.GetLastError() + "\"");
                }
                if(!managerNative.SetPhxCycle((int)(servcysT * 1000 *1000)))
                {
                    // For the Phoenix cycle the message names T when T was read, since T then
                    // supplied the value; otherwise it names ServoT.
                    string fieldStr = isParamBasedOnInterpolationT ? "T" : "ServoT";
                    throw new ArgumentException(luaPath + "." + fieldStr + " is invalid, inner error is: \"" + managerNative.GetLastError() + "\"");
                }

                if (!managerNative.SetWorkDir(workDir))
                {
                    throw new ArgumentException("Directory of BusServoConfig is invalid, inner error is: \"" + managerNative.GetLastError() + "\"");
                }

                // Cleared so that a repeated Initialize does not leave servos from an earlier Map
                // behind.
                servos.Clear();
                foreach (KeyValuePair<int, int> pair in this.mapTable)
                {
                    //插补轴索引,即总线轴索引
                    int axis = mapTable[pair.Key];
                    if (axis < 0)
                        continue;
                    //phx轴对象
                    Axis pAxis = MotionControlCore.Axes[axis];
                    // Native servo id built as ServoIDBase * 16 + ServoID + (LocalServoID << 8).
                    // For example, base 1, ServoID 3 and local 2 give 16 + 3 + 512 = 531.
                    int phxId = this.ServoIDBases[pair.Key] * Axescount + this.ServoIDs[pair.Key] + (this.LocalServoIDs[pair.Key] << 8);
                    // The native servo is added under its bus position, while the managed wrapper
                    // is stored under the Phoenix axis Index, so the two numbering schemes meet
                    // here.
                    servos.Add(pAxis.Index, new ServoServices(managerNative.AddServo(pair.Key, phxId, null), this, pAxis));
                    // The axis communication mode is 0 only when the computed id equals 128, and 1
                    // for every other id.
                    pAxis.CommMode = (phxId == 128) ? 0 : 1;
                }

                // Initialize runs only after every servo has been added; SetInitConfig follows it
                // for supported controllers, before the connection is opened.
                if (!managerNative.Initialize())
                {
                    throw new InvalidOperationException("Native servo manager is uninitialized");
                }
                if (SupportInitConfig(controllerName))
                {
                    managerNative.SetInitConfig(AddrType, SyncShiftTimeEnable, SyncShiftTime);
                }

                Trace.WriteLine(managerNative.GetLastError());
                // When Connect succeeds, WaitConnected blocks Initialize until the drives answer
                // or its timeout passes; when it fails, the native error is logged and
                // initialization carries on without waiting.
                if (managerNative.Connect())  //开启连接
                {
                             WaitConnected();    //等待连接
                    }
                else
                {
                    Log.Write("Inner", managerNative.GetLastError());
                }
                // 订阅参数修改事件
                foreach (KeyValuePair<int, ServoServices> item in servos)
                {
                    // Parameter change events are wired only after connection, and each servo that
                    // is already connected gets one Elapsed call now, ahead of the first timer
                    // tick that Launch enables.
                    item.Value.Param.ParamValueChanged += OnParamValueChanged;
                    if (item.Value.Comm.IsConnected())
                        item.Value.Comm.Elapsed();
                }
                servoRegTransfer.RegisterServoActionHandler += RegisterServoAction;
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown; handlers attached before the failing step
                // remain subscribed.
                Log.Error(string.Format("BusServo config failed: {0}", ex.Message));
                throw;
            }

            Trace.WriteLine("BusServo: Leave Initialization...");
        }

        /// <summary>
        /// Must follow Initialize. Besides hooking the timer and the Launched event, it sets
        /// connected, and that flag alone lets Terminate and OnTerminating shut the native side
        /// down; if Launch never ran, they skip that work.
        /// </summary>
        public void Launch()
        {
            Trace.WriteLine("BusServo: Enter Initiate...");
            try
            {
                // 系统运行总线事件处理
                Runtime.Instance.Application.MajorTimer.Tick += Elapsed;
                // Binding each servo to its interpolation axis waits for the whole system to
                // report launch, not for this module's own startup.
                Runtime.Instance.Launched += OnLaunched;

                connected = true;
            }
            catch (Exception ex)
            {
                Log.Error("BusServo Initiate failed: " + ex.Message);
                throw;
            }
            Trace.WriteLine("BusServo: Leave Initiate...");
        }

        // 系统启动完成
        private void OnLaunched(object sender, EventArgs e)
        {
            // Rebinds every servo; the work is done by ServoServices.UpdateBinding.
            foreach (var item in servos)
            {
                // 更新与插补轴的绑定
                item.Value.UpdateBinding();
            }
        }

        /// <summary>
        /// Unhooks the timer and the registration handler, uninitializes the native manager once if
        /// Launch ran, then sets terminated; from then on IsConnected and IsDriverConnected report
        /// false and a running Reconnect loop returns.
        /// </summary>
        public void Terminate()
        {
            Trace.WriteLine("BusServo: Enter Halt...");
            // 系统运行总线事件处理
            Runtime.Instance.Application.MajorTimer.Tick -= Elapsed;
            servoRegTransfer.RegisterServoActionHandler -= RegisterServoAction;
            if (connected)
            {
                managerNative.UnInitialize();
                connected = false;
            }
            terminated = true;
            Trace.WriteLine("BusServo: Leave Halt...");
        }

        // 系统退出事件响应
        private void OnTerminating(object sender, EventArgs e)
        {
            // Set first so that any later Reconnect returns at once; each servo is told to
            // terminate before the native connection is closed, and both steps happen only while
            // connected is set.
            isTerminating = true;
            if (connected)
            {
                foreach (var item in servos)
                {
                    item.Value.OnTerminating();
                }
                managerNative.Disconnect();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Standard dispose pattern: the managed path runs once and the finalizer is then
        /// suppressed.
        /// </summary>
        public void Dispose()
        {
            Trace.WriteLine("BusServo: Enter Dispose...");
            Dispose(true);

            GC.SuppressFinalize(this);
            Trace.WriteLine("BusServo: Leave Dispose...");
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. Timer and Launched handlers are
        /// removed on both paths, but the native manager is disposed only when called from Dispose,
        /// not from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            // 系统正常退出事件处理
            Runtime.Instance.Application.MajorTimer.Tick -= Elapsed;
            Runtime.Instance.Launched -= OnLaunched;

            if (disposing)
            {
                managerNative.Dispose();
            }

            disposed = true;
        }
        #endregion

        #region 全局功能函数

        /// <summary>
        /// Any assignment, including false, asks every servo to refresh its parameters; servos are
        /// looked up by the keys 0 through ServicesCount - 1.
        /// </summary>
        public bool RefrashAll
        {
            set
            {
                for (int i = 0; i < ServicesCount; i++)
                    servos[i].Param.Refrash = true;
            }
        }

        /// <summary>
        /// Assigning a file path starts a bulk export to that file; the setter returns before the
        /// export ends.
        /// </summary>
        public string ExportAll
        {
            set => DoExportAll(value);
        }

        /// <summary>
        /// Assigning a file path starts a bulk import from that file; results arrive later through
        /// the log.
        /// </summary>
        public string ImportAll
        {
            set => DoImportAll(value);
        }

        /// <summary>
        /// Only true starts a factory reset of all drives; false is ignored.
        /// </summary>
        public bool FactoryResetAll
        {
            set
            {
                if (value)
                    DoFactoryRestAll();
            }
        }
        #endregion

        /// <summary>
        /// Yields the ServoServices values in the dictionary's own enumeration order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (var item in servos)
            {
                yield return item.Value;
            }
        }

        /// <summary>
        /// Picks a default cycle in seconds from a count: below 8 gives 0.001, from 8 to 15 gives
        /// 0.0015, and 16 or more gives 0.002. For example, a Map of 12 entries gives 1.5 ms.
        /// </summary>
        private static double GetT(int axis)
        {
            double T;

            if (axis < 8)
            {
                T = 0.001;
            }
            else if (axis < Axescount)
            {
                T = 0.0015;
            }
            else
            {
                T = 0.002;
            }
            return T;
        }

        /// <summary>
        /// Returns at once during shutdown. Otherwise it clears each servo's detected type, asks
        /// the native manager to connect, and polls IsDriverConnected every 500 ms. The loop allows
        /// up to 201 sleeps, about 100 s, before reporting a timeout; Terminate makes it return
        /// early without invoking ConnectFinished.
        /// </summary>
        internal void Reconnect()
        {
            if (isTerminating)
                return;

            foreach (var item in servos)
            {
                item.Value.Comm.ResetServoType();
            }
            string notice = string.Format(Localizer.LS("BusServo.Log_DriveReconnect", "驱动器正在重连中。"));
            Log.StateIn("Information", "BusServo.Reconnect", notice);

            managerNative.Connect();
            int index = 0;
            int max = 200;
            while (IsDriverConnected == false && (index <= max))
            {
                if (terminated)
                    return;
                index++;
                System.Threading.Thread.Sleep(500);
            }
            // After a timeout, each enabled drive that is still not connected is named in its own
            // warning before failure is reported.
            if (index > max)
            {
                foreach (var item in servos)
                {
                    if (item.Value.Comm.IsBusAxisEnabled() && !item.Value.Comm.IsConnected())
                        Log.Warning(string.Format(Localizer.LS("BusServo.Log_DriverReconnectOvertime", "{0}轴驱动器连接超时，请检查连接后手动重连驱动器！"), item.Value.Axis.Name));
                }
                ConnectFinished?.Invoke(false);
                string notice2 = string.Format(Localizer.LS("BusServo.Log_DriveReconnectFailed", "驱动器重连失败！"));
                Log.StateOut("Warning", "BusServo.Reconnect", notice2);
            }
            else
            {
                ConnectFinished?.Invoke(true);
                string notice3 = string.Format(Localizer.LS("BusServo.Log_DriversReconnectSucceed", "驱动器重连成功。"));
                Log.StateOut("Information", "BusServo.Reconnect", notice3);
            }

        }

        internal void RaiseParamExcuted(string name, BackUpAction action)
        {
            ParamExcuted?.Invoke(this, name, action);
        }

        /// <summary>
        /// The delegate is copied to a local so the null check and the call use the same instance.
        /// The result is false when there is no handler and otherwise the handler's answer; the
        /// handler may replace path.
        /// </summary>
        internal bool RaiseFilePathSetting(BackUpAction action, ref string path)
        {
            var filePathSetting = FilePathSetting;
            return filePathSetting != null && filePathSetting(action, ref path);
        }

        void OnParamValueChanged(object sender, EventArgs e)
        {
            RaiseParamValueChanged();
        }

        /// <summary>
        /// Raised with null sender and null arguments, so subscribers cannot tell which servo or
        /// parameter changed.
        /// </summary>
        void RaiseParamValueChanged()
        {
            ParamValueChanged?.Invoke(null, null);
        }

        /// <summary>
        /// Guards Dispose(bool) so its cleanup runs only once.
        /// </summary>
        bool disposed;
        /// <summary>
        /// Set by Terminate; makes the connectivity properties report false and stops the polling
        /// loop in Reconnect.
        /// </summary>
        bool terminated;
        /// <summary>
        /// Set by OnTerminating; makes Reconnect return before doing anything.
        /// </summary>
        bool isTerminating;
        /// <summary>
        /// 等待伺服驱动器连接2 min：1200 * 100ms
        /// </summary>
        void WaitConnected()
        {
            // Drives whose bus axis is disabled or whose slave is lost are skipped, so with none
            // left to wait for it returns on the first pass. A timeout logs a warning and returns
            // normally, so Initialize continues either way.
            int i = 0;
            while (true)
            {
                bool value = true;
                foreach (var item in servos)
                {
                    if (!item.Value.Comm.IsBusAxisEnabled() || item.Value.Comm.IsSlaveLost())
                        continue;
                    value &= item.Value.Comm.IsConnected();
                }

                if (value)
                    return;

                if (i++ >= 1200)
                {
                    Log.Warning(Localizer.LS("BusServo.Log_CheckDrivers", "通讯驱动器失败，请检查驱动器是否故障"));
                    return;
                }
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 驱动器参数导出
        /// </summary>
        /// <param name="filePath">参数文件名</param>
        unsafe void DoExportAll(string filePath)
        {
            // Only the step that starts the export runs on the caller's thread; collecting the
            // results and writing the file happen later on a task, so this catch covers only the
            // synchronous part.
            try
            {
                // Nothing is exported unless IsDriverConnected holds; drives that are disabled or
                // have lost their slave are skipped below.
                if (!IsDriverConnected)
                {
                    Log.Warning("驱动器通讯异常,请检查连线！");
                    return;
                }

                for (int i = 0; i < ServicesCount; i++)
                {
                    if (!servos[i].Comm.IsBusAxisEnabled())
                        continue;
                    if (servos[i].Comm.IsSlaveLost())
                        continue;
                    // 启动导出
                    servos[i].Param.ExportParam();
                }

                // Listeners learn that the export has started before any drive has finished.
                RaiseParamExcuted(String.Empty, BackUpAction.EXPORTALL);
                // 一直等待当导出状态都不是运行state时退出等待函数
                Task.Factory.StartNew(() =>
                {
                    // Polls every 100 ms until no included drive reports RUNNING, with no upper
                    // bound; the counts returned while polling are ignored.
                    try
                    {
                        while (true)
                        {
                            System.Threading.Thread.Sleep(100);
                            int a = 0;
                            int x = 0;
                            bool value = true;
                            for (int i = 0; i < ServicesCount; i++)
                            {
                                if (!servos[i].Comm.IsBusAxisEnabled())
                                    continue;
                                if (servos[i].Comm.IsSlaveLost())
                                    continue;
                                // With a null buffer this call only reports the state and the
                                // exported parameter count x.
                                ServoParamBackupState state2 = servos[i].Param.GetExportState(ref a, null, ref x);
                                value &= (state2 != ServoParamBackupState.SERVOPARAM_BACKUP_RUNNING);

                            }
                            if (value)
                            {
                                break;
                            }
                        }
                        int totalParamCout = 0;
                        int totalWarningParamCout = 0;
                        string outstatus = string.Empty;
                        // Each drive's exported count is recorded by its servo key, and the counts
                        // are added into the total shown in the log.
                        int[] paramCout = new int[ServicesCount];
                        int[] warningParam = null;
                        var ctrl = new ServoParamFileControl { FileName = filePath };
                        ServoParamBackupState state = ServoParamBackupState.SERVOPARAM_BACKUP_INVALID;
                        bool isOverTime = false;
                        for (int i = 0; i < ServicesCount; i++)
                        {
                            int a = 0;
                            int x = 0;
                            if (!servos[i].Comm.IsBusAxisEnabled())
                                continue;
                            if (servos[i].Comm.IsSlaveLost())
                                continue;
                            state = servos[i].Param.GetExportState(ref a, null, ref x);

                            paramCout[i] = x;
                            totalParamCout += x;
                            // A drive goes into the file only when it ended in SUCCEED or OVERTIME
                            // and exported at least one parameter; any other outcome stops the
                            // loop through the else branch.
                            if ((state == ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED || state == ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME) && x > 0)
                            {
                                AxisParams axisparam = new AxisParams()
                                {
                                    Type = servos[i].ServoType,//总线伺服类型
                                    Order = servos[i].GetOrder(),//总线伺服索引
                                    Buffer = new ParamIdValue[x]
                                };
                                // The number of parameters the servo knows minus the number
                                // exported; those missing parameter ids are fetched alongside the
                                // values. For example, 120 known and 118 exported give 2 ids in
                                // the warning.
                                int warningPCout = (servos[i].Param.Params.Count - x);
                                if (warningPCout < 0)
                                {
                                    Log.Error(Localizer.LS("BusServo.Invalid_NumOfParams", "无效参数数量"));
                                    break;
                                }
                                warningParam = new int[warningPCout];
                                totalWarningParamCout += warningPCout;
                                // The buffers are pinned so the native side can fill them in
                                // place; when none are missing the call is made without an id
                                // buffer.
                                fixed (ParamIdValue* pBuffer = axisparam.Buffer)
                                {
                                    if (warningPCout > 0)
                                    {
                                        fixed (int* pSymbol = warningParam)
                                        {
                                            servos[i].Param.GetExportState(ref a, pBuffer, ref x, pSymbol, warningPCout);
                                        }
                                    }
                                    else if (warningPCout == 0)
                                    {
                                        servos[i].Param.GetExportState(ref a, pBuffer, ref x);
                                    }
                                }
                                ctrl.Items.Add(axisparam);

                                // The ids are written in hexadecimal and added to one string for
                                // all drives, which the OVERTIME message shows in full.
                                foreach (var item in warningParam)
                                {
                                    outstatus += string.Format("0x{0:X}", item) + " ";
                                }
                                if (state == ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME)
                                    isOverTime = true;
                            }
                            else
                            {
                                // This stops at the first drive that is neither SUCCEED nor
                                // OVERTIME, or that exported nothing. That drive's state, or a
                                // failure when it succeeded but exported nothing, is then what
                                // the switch reports, and the file is not saved.
                                if (x <= 0 && (state == ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED || state == ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME))
                                    state = ServoParamBackupState.SERVOPARAM_BACKUP_INVALID;
                                break;
                            }

                        }
                        // state holds the outcome of the last drive examined, so a run that ends
                        // in SUCCEED but had an OVERTIME drive earlier is reported as OVERTIME.
                        // For example, drive 0 OVERTIME and drive 1 SUCCEED yield an OVERTIME
                        // warning and a saved file.
                        if (state == ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED && isOverTime)
                            state = ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME;

                        // The file is written only for SUCCEED and OVERTIME; when no drive was
                        // included, state is still INVALID and the export is reported as failed.
                        switch (state)
                        {
                            case ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED:
                                Log.Information(String.Format(Localizer.LS("BusServo.Message_ExportSucceed_Result", "参数导出成功。成功导出参数{0}个。"), totalParamCout));
                                ctrl.Save();
                                break;
                            case ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME:
                                Log.Warning(string.Format(Localizer.LS("BusServo.Message_ExportSucceed_Result_1", "参数导出成功。成功导出参数{0}个，未检测到参数{1}个，参数ID: {2}"), totalParamCout, totalWarningParamCout, outstatus));
                                ctrl.Save();
                                break;
                            case ServoParamBackupState.SERVOPARAM_BACKUP_CMD_ERROR:
                                Log.Information(Localizer.LS("BusServo.Msg_ExportCMDError", "参数导出指令错误"));
                                break;
                            default:
                                Log.Information(Localizer.LS("BusServo.Msg_ExportFailed", "参数导出失败"));
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception inside the task is reported only as a generic export
                        // failure warning.
                        Log.Warning(Localizer.LS("BusServo.Msg_ExportFailed", "参数导出失败"));
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("BusServo.Msg_ExportFailed", "参数导出失败") + ": " + ex.Message);
            }
        }
        /// <summary>
        /// 驱动器参数导入
        /// </summary>
        /// <param name="filePath">参数文件名</param>
        unsafe void DoImportAll(string filePath)
        {
            // The file and drive checks run synchronously; results are reported per axis from a
            // background task, and this catch covers only the synchronous part.
            try
            {
                if (!IsDriverConnected)
                {
                    Log.Warning("驱动器通讯异常,请检查连线！");
                    return;
                }
                var ctrl = new ServoParamFileControl();
                if (!System.IO.File.Exists(filePath))
                {
                    Log.Warning(Localizer.LS("BusServo.FileNotExist", "驱动器参数文件不存在！"));
                    return;
                }

                ctrl.FileName = filePath;
                var list = ctrl.Load();

                // A null result from Load is treated the same as a file that holds no drive
                // parameters.
                if (list == null)
                {
                    Log.Warning(Localizer.LS("BusServo.Message_ImportTipNoAxis", "不存在驱动器参数，请检查参数文件。"));
                    return;
                }
                var importList = list;
                bool value = false;
                foreach (var item in importList)
                {
                    // An entry is applied only when some servo has the entry's Order and the same
                    // ServoType; other entries are skipped without notice.
                    if (GetServices(item.Order) == null
                        || item.Type != GetServices(item.Order).ServoType)
                        continue;
                    value = true;
                    // The buffer is pinned for the native call, which receives the buffer and its
                    // element count.
                    fixed (ParamIdValue* pBuffer = item.Buffer)
                    {
                        GetServices(item.Order).Param.ImportParam(pBuffer, item.Buffer.Length);
                    }
                }

                // When no entry matched any servo, a warning is logged and the start event is not
                // raised.
                if (value == false)
                {
                    Log.Warning(Localizer.LS("BusServo.Message_ImportTipNoAxis", "不存在驱动器参数，请检查参数文件。"));
                    return;
                }

                RaiseParamExcuted(String.Empty, BackUpAction.IMPORTALL);
                Task.Factory.StartNew(() =>
                {
                    int a = 0;
                    int x = 0;
                    int[] warningp = null;
                    ServoParamBackupState state;
                    while (true)
                    {
                        // Polls every 100 ms until no included drive reports RUNNING; the counts a
                        // and x are overwritten on every call and have no meaning here.
                        System.Threading.Thread.Sleep(100);
                        bool finished = true;
                        for (int i = 0; i < ServicesCount; i++)
                        {
                            if (!servos[i].Comm.IsBusAxisEnabled())
                                continue;
                            if (servos[i].Comm.IsSlaveLost())
                                continue;
                            ServoParamBackupState state2 = servos[i].Param.GetImportState(ref a, ref x);
                            finished &= (state2 != ServoParamBackupState.SERVOPARAM_BACKUP_RUNNING);

                        }
                        if (finished)
                        {
                            break;
                        }
                    }

                    a = 0;
                    x = 0;
                    state = ServoParamBackupState.SERVOPARAM_BACKUP_INVALID;
                    // The report walks the file's matching entries, not the servos, so each
                    // applied entry gets exactly one message.
                    foreach (var item in importList)
                    {
                        int order = item.Order;
                        if (GetServices(order) == null
                            || item.Type != GetServices(order).ServoType)
                            continue;
                        state = GetServices(order).Param.GetImportState(ref a, ref x);
                        // Parameters in the file minus those the drive confirmed; for example, 50
                        // in the file and 48 imported give 2 missing ids.
                        int axisParam = item.Buffer.Length - x;
                        warningp = new int[axisParam];
                        if (axisParam < 0)
                        {
                            Log.Error(Localizer.LS("BusServo.Invalid_NumOfParams", "无效参数数量"));
                            break;
                        }

                        if (axisParam > 0)
                        {
                            fixed (int* pSymbol = warningp)
                            {
                                state = GetServices(order).Param.GetImportState(ref a, ref x, pSymbol, axisParam);
                            }
                        }
                        else
                            state = GetServices(order).Param.GetImportState(ref a, ref x);
                        // SUCCEED with nothing missing logs plain success; SUCCEED or OVERTIME
                        // with missing ids logs a warning listing them in hexadecimal; CMD_ERROR
                        // and any other state log that the import failed or did not run.
                        switch (state)
                        {
                            case ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED:
                                if (axisParam == 0)
                                {
                                    Log.Information(string.Format(Localizer.LS("BusServo.Message_SingleImportSucceed_Result", "{0}轴参数导入成功，请重启驱动器。成功导入参数{1}个。"), GetServices(order).Axis.Name, x));
                                }
                                else if (axisParam > 0)
                                {
                                    string outstatus = string.Empty;
                                    foreach (var _ in warningp)
                                    {
                                        outstatus += string.Format("0x{0:X}", _) + " ";
                                    }
                                    Log.Warning(string.Format(Localizer.LS("BusServo.Message_SingleImportOverTime_Result", "{0}轴成功导入参数{1}个，请检查参数文件或重启驱动器后再次尝试。未检测到参数{2}个，参数ID: {3}"), GetServices(order).Axis.Name, x, axisParam, outstatus));
                                }
                                break;
                            case ServoParamBackupState.SERVOPARAM_BACKUP_CMD_ERROR:
                                Log.Information(string.Format(Localizer.LS("BusServo.Message_SingleImportFailed", "{0}轴参数导入失败，请检查参数文件或重启驱动器后再次尝试。"), GetServices(order).Axis.Name));
                                break;
                            case ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME:
                                string outstatus3 = string.Empty;
                                foreach (var _ in warningp)
                                {
                                    outstatus3 += string.Format("0x{0:X}", _) + " ";
                                }
                                Log.Warning(string.Format(Localizer.LS("BusServo.Message_SingleImportOverTime_Result", "{0}轴成功导入参数{1}个，请检查参数文件或重启驱动器后再次尝试。未检测到参数{2}个，参数ID: {3}"), GetServices(order).Axis.Name, x, axisParam, outstatus3));
                                break;
                            default:
                                Log.Information(string.Format(Localizer.LS("BusServo.Message_SingleImportInvalid", "参数传入错误、正在执行其他备份动作等原因，导致{0}轴参数导入未执行。"), GetServices(order).Axis.Name));
                                break;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("BusServo.Msg_ImportFailed", "参数导入失败") + ": " + ex.Message);
            }
        }

        /// <summary>
        /// 恢复出厂参数
        /// </summary>
        void DoFactoryRestAll()
        {
            // Each included drive's reset is started synchronously. If any fails to start, the
            // names of the failing axes are logged and the method returns without raising the
            // event, even if other drives did start.
            if (!IsDriverConnected)
            {
                Log.Warning("驱动器通讯异常,请检查连线！");
                return;
            }
            bool state = true;
            var warningMsg = new StringBuilder();
            for (int i = 0; i < ServicesCount; i++)
            {
                if (!servos[i].Comm.IsBusAxisEnabled())
                    continue;
                if (servos[i].Comm.IsSlaveLost())
                    continue;
                bool value = servos[i].Param.FactoryReset();
                if (!value)
                {
                    // The first failing axis name is written alone and later ones are joined with
                    // "、"; for example, axes X and Y give "X、Y" followed by the retry message.
                    if (string.IsNullOrWhiteSpace(warningMsg.ToString()))
                        warningMsg.Append(servos[i].Axis.Name);
                    else
                        warningMsg.Append("、" + servos[i].Axis.Name);
                }
                state &= value;
            }
            if (!state)
            {
                warningMsg.Append("恢复出厂失败，请重试");
                Log.Warning(warningMsg.ToString());
                return;
            }
            RaiseParamExcuted(String.Empty, BackUpAction.FACTORY_RESETALL);
            Task.Factory.StartNew(() =>
            {
                // Polls every 100 ms until no included drive reports RUNNING, with no upper bound.
                bool value = true;
                int exist = 0;
                while (true)
                {
                    System.Threading.Thread.Sleep(100);
                    value = true;
                    for (int i = 0; i < ServicesCount; i++)
                    {
                        if (!servos[i].Comm.IsBusAxisEnabled())
                            continue;
                        if (servos[i].Comm.IsSlaveLost())
                            continue;
                        ServoParamBackupState state2 = servos[i].Param.GetFactoryResetState(ref exist);
                        value &= (state2 != ServoParamBackupState.SERVOPARAM_BACKUP_RUNNING);

                    }
                    if (value)
                    {
                        break;
                    }
                }

                // Each included drive is checked once more; any state other than SUCCEED logs a
                // per-axis warning and clears state, which the task captured from the enclosing
                // method.
                for (int i = 0; i < ServicesCount; i++)
                {
                    if (!servos[i].Comm.IsBusAxisEnabled())
                        continue;
                    if (servos[i].Comm.IsSlaveLost())
                        continue;
                    ServoParamBackupState state2 = servos[i].Param.GetFactoryResetState(ref exist);
                    switch (state2)
                    {
                        case ServoParamBackupState.SERVOPARAM_BACKUP_SUCCEED:
                            break;
                        case ServoParamBackupState.SERVOPARAM_BACKUP_OVERTIME:
                            state = false;
                            Log.Warning(servos[i].Axis.Name + Localizer.LS("BusServo.Axis", "轴") + Localizer.LS("BusServo.Msg_BackUpOvertime", "驱动器参数恢复出厂值超时！请重启驱动器后再次尝试。"));
                            break;
                        case ServoParamBackupState.SERVOPARAM_BACKUP_CMD_ERROR:
                            state = false;
                            Log.Warning(servos[i].Axis.Name + Localizer.LS("BusServo.Axis", "轴") + Localizer.LS("BusServo.Msg_BackUpCMDError", "驱动器参数恢复出厂值指令返回错误！请重启驱动器后再次尝试。"));
                            break;
                        default:
                            state = false;
                            Log.Warning(servos[i].Axis.Name + Localizer.LS("BusServo.Axis", "轴") + Localizer.LS("BusServo.Msg_BackUpFailed", "参数传入错误、正在执行其他备份动作等原因，导致恢复出厂值执行失败！请重启驱动器后再次尝试。"));
                            break;
                    }
                }

                if (state)
                    Log.Information(Localizer.LS("BusServo.Message_ResetSucceed", "驱动器参数恢复出厂值成功，请重启驱动器。"));
                // Parameters are refreshed after the reset ends whether or not it succeeded.
                RefrashAll = true;
            });
        }
        #region 驱动器注册相关
        /// <summary>
        /// Integer form of the SERVO_REG_RESULT from the most recent registration request.
        /// </summary>
        public int RegisterResult { get; private set; }
        /// <summary>
        /// Called through servoRegTransfer's handler; it runs the whole pipeline synchronously on
        /// the caller's thread and stores the outcome.
        /// </summary>
        void RegisterServoAction()
        {
            RegisterResult = Convert.ToInt32(DoRegisterServo());
        }
        /// <summary>
        /// The stages run in order and stop at the first failure. When no drive is enabled for
        /// registration the result is OK without any drive being touched, and any exception becomes
        /// UNKNOW_ERROR after being logged.
        /// </summary>
        SERVO_REG_RESULT DoRegisterServo()
        {
            try
            {
                if (!RegEnable())
                    return SERVO_REG_RESULT.SERVO_REG_OK;
                if (!RegCheckBusInit())
                    return SERVO_REG_RESULT.SERVO_REG_SERVO_DISCONNECTED;
                if (!RegRefreshInfo())
                    return SERVO_REG_RESULT.SERVO_REG_SERVO_INFO_ERROR;
                if (!RegWiseServo())
                    return SERVO_REG_RESULT.SERVO_REG_ERROR;

                return SERVO_REG_RESULT.SERVO_REG_OK;
            }
            catch (Exception ex)
            {
                Log.Error(Localizer.LS("BusServo.RegServoException", "驱动器注册异常") + ": " + ex.Message);
                return SERVO_REG_RESULT.SERVO_REG_UNKNOW_ERROR;
            }
        }
        /// <summary>
        /// True as soon as one of the first ServicesCount axis indexes has registration enabled;
        /// the index passes through TransOrder, so an unmapped index throws.
        /// </summary>
        bool RegEnable()
        {
            bool value = false;
            for (int i = 0; i < ServicesCount; i++)
            {
                if (!GetEnableRegServo(i))
                    continue;
                value = true;
                break;
            }
            return value;
        }
        /// <summary>
        /// Returns false without logging when the bus itself is down. Otherwise it collects the
        /// names of enabled drives that are not connected or have lost their slave; names are
        /// joined with no separator, so axes X and Y appear as "XY".
        /// </summary>
        bool RegCheckBusInit()
        {
            string errorNumbers = string.Empty;
            if (!IsConnected)
                return false;
            for (int i = 0; i < ServicesCount; i++)
            {
                if (!GetEnableRegServo(i))
                    continue;
                if (!servos[i].Comm.IsConnected() || servos[i].Comm.IsSlaveLost())
                {
                    errorNumbers += Axes.Instance[i].Name;
                }
            }
            if (!string.IsNullOrEmpty(errorNumbers))
            {
                Log.Error(string.Format(Localizer.LS("BusServo.RegServoInitFialed", "驱动器注册异常，{0}轴驱动器连接异常！"), errorNumbers));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refreshes driver information for every enabled drive, passing that drive's register
        /// remainTimeHour field by reference, and reports all drives whose refresh failed in a
        /// single error.
        /// </summary>
        internal bool RegRefreshInfo()
        {
            string errorNumbers = string.Empty;
            for (int i = 0; i < ServicesCount; i++)
            {
                if (!GetEnableRegServo(i))
                    continue;
                WISEServoRegister register = this.servos[i].Register;
                if (!register.FreshDriverInfo(ref register.remainTimeHour, i))
                {
                    errorNumbers += Axes.Instance[i].Name;
                }
            }
            if (!string.IsNullOrEmpty(errorNumbers))
            {
                Log.Error(string.Format(Localizer.LS("BusServo.RegServoRefreshInfoFialed", "驱动器注册异常，{0}轴驱动器信息刷新失败！"), errorNumbers));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Turns the board state into hours: not limited and not expired gives 65535, limited and
        /// expired gives 0, and limited but not expired gives whole hours remaining, so 150 minutes
        /// become 2. Expired but not limited is treated as an error.
        /// </summary>
        bool RegWiseServo()
        {
            uint iCustomerAbbr = servoRegTransfer.GetCustomerAbbr();
            double remainTimeMinute = servoRegTransfer.GetBoardRemainTime().TotalMinutes;
            int remainTimeHour = 0;
            bool isLimited = servoRegTransfer.IsLimited();
            bool isExpired = servoRegTransfer.IsExpired();
            if (!isLimited && !isExpired)
                remainTimeHour = 65535;
            else if (isLimited && isExpired)
                remainTimeHour = 0;
            else if (isLimited && !isExpired)
                remainTimeHour = (int)(remainTimeMinute / 60);
            else
            {
                Log.Error(Localizer.LS("BusServo.BoardRemainTimeError", "板卡剩余时间获取错误"));
                return false;
            }
            // Drives register one after another; each is polled every 100 ms for up to 1000 polls,
            // about 100 s, and must end in SUCCEED. The first failure stops the loop, leaving
            // later drives unregistered.
            for (int i = 0; i < ServicesCount; i++)
            {
                if (!GetEnableRegServo(i))
                    continue;
                if (!servos[i].Register.Register(remainTimeHour, iCustomerAbbr))
                {
                    Log.Error(string.Format(Localizer.LS("BusServo.RegServoError", "{0}轴驱动器注册异常！"), Axes.Instance[i].Name));
                    return false;
                }
                int totalTime = 0;
                int maxTime = 1000;
                while (servos[i].Register.GetRigisterState() == RigisterState.RIGISTER_RUNNING && totalTime < maxTime)
                {
                    System.Threading.Thread.Sleep(100);
                    totalTime++;
                }

                if (servos[i].Register.GetRigisterState() != RigisterState.RIGISTER_SUCCEED)
                {
                    Log.Error(string.Format(Localizer.LS("BusServo.RegServoFialed", "{0}轴驱动器注册失败！"), Axes.Instance[i].Name));
                    return false;
                }
            }
            Log.Information(Localizer.LS("BusServo.RegServoSucceed", "驱动器注册成功，请重启伺服驱动器。"));
            return true;
        }
        #endregion

        /// <summary>
        /// Linear search by the servo's bus order rather than by key; returns null when no servo
        /// reports that order, which callers use to skip file entries.
        /// </summary>
        private ServoServices GetServices(int index)
        {
            foreach (var item in servos)
            {
                if (item.Value.GetOrder() == index)
                {
                    return item.Value;
                }
            }
            return null;
        }
        /// <summary>
        /// Callback handed to the native manager: its three ANSI C strings are turned into managed
        /// strings and passed to Log.Write as flag, content and source.
        /// </summary>
        private void WriteLog(IntPtr flag, IntPtr content, IntPtr source)
        {
            Log.Write(Marshal.PtrToStringAnsi(flag),
                      Marshal.PtrToStringAnsi(content),
                      Marshal.PtrToStringAnsi(source));
        }
        /// <summary>
        /// The finalizer path unhooks the timer and Launched events but leaves the native manager
        /// undisposed.
        /// </summary>
        ~ServoManager()
        {
            Dispose(false);
        }
    }
}
