// Stand-in for the native motion-control core library (the MCC of the V5 generation; the device driver, not here).
// It keeps each core's axis positions, states and settings in memory so that the managed code runs; it plans no motion:
// a position set is the position read back, feedback equals position, compensations are zero. CoreMotion (below) is
// where the NC parse core's stand-in (111) hands in each interpolation step: the core passes the step's displacements
// through its adjuster (UpdateAdjuster/UpdateAdjusterEx) and moves its axes by them.
using System;
using System.Collections.Generic;
using LuaNet;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// Each core is kept in the static cores table under its handle. Every entry point resolves its
    /// handle through Get first, and many call Get only to check the handle before returning a
    /// fixed value. Axis indexes are not range-checked here: an index outside 0..NumofAxis-1 throws
    /// IndexOutOfRangeException from the per-axis arrays.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>Axes of the stand-in core.</summary>
        internal const int NumofAxis = 32;

        /// <summary>Per-axis settings of the Mcc table with the values a new core starts with.</summary>
        static readonly KeyValuePair<string, object>[] axisDefaults =
        {
            Pair("AxisDirection", 1.0), Pair("EncoderType", 0.0), Pair("EncoderDirection", 1.0), Pair("PerPulse", 0.001),
            Pair("CommandPPR", 10000.0), Pair("ReducerRatioNum", 1.0), Pair("ReducerRatioDen", 1.0), Pair("BackLash", 0.0),
            Pair("BackLashTime", 0.0), Pair("DelayTime", 0.0), Pair("EncoderPPR", 10000.0), Pair("IsCheckLimit", false),
            Pair("LimitLower", -10000.0), Pair("LimitUpper", 10000.0), Pair("ToleranceLimit", 0.0), Pair("RotateMode", 0.0),
            Pair("IsActivated", true), Pair("ThreadPitch", 0.0), Pair("CycleAngles", false), Pair("VelocityMode", 0.0),
            Pair("MaxAcc", 0.0), Pair("DefaultRev", 0.0), Pair("MaxVelocity", 0.0), Pair("EnableDelayTime", 0.0),
        };

        /// <summary>Per-axis entries of Mcc.Axes[i].</summary>
        static readonly KeyValuePair<string, object>[] axesTableDefaults =
        {
            Pair("CommMode", 0.0), Pair("EncodeDigit", 0.0), Pair("GearRatioNum", 1.0), Pair("GearRatioDen", 1.0),
        };

        /// <summary>
        /// Lets the default tables below stay one line per setting.
        /// </summary>
        static KeyValuePair<string, object> Pair(string key, object value)
        {
            return new KeyValuePair<string, object>(key, value);
        }

        /// <summary>
        /// Settings holds scalar settings by name, and AxisSettings holds one object per axis for
        /// each per-axis setting. AxesTable holds the fields of each Mcc.Axes[i] entry. ReadSetting
        /// fills these, and WriteSetting writes them back.
        /// </summary>
        class Core
        {
            /// <summary>
            /// These are the scalar settings a new core starts with. T is the interrupt cycle that
            /// GetInterruptCycle returns for every controller index.
            /// </summary>
            public readonly Dictionary<string, object> Settings = new Dictionary<string, object>
            {
                { "EstopTime", 0.0 }, { "EnableRawFeedback", false }, { "ALECType", 0.0 }, { "T", 0.001 }
            };
            public readonly Dictionary<string, object[]> AxisSettings = new Dictionary<string, object[]>();
            public readonly Dictionary<string, object[]> AxesTable = new Dictionary<string, object[]>();
            /// <summary>
            /// Position and Pulse describe the same axis state. SetRawPosition and SetFeedBackPulse
            /// each update both, converting through PerPulse.
            /// </summary>
            public readonly double[] Position = new double[NumofAxis];
            public readonly long[] Pulse = new long[NumofAxis];
            public readonly bool[] Homed = new bool[NumofAxis];
            public readonly int[] MoveDirection = new int[NumofAxis];
            public readonly int[] PlcControlType = new int[NumofAxis];
            public readonly int[] PlcStatus = new int[NumofAxis];
            public readonly int[] PlcSpeedUnit = new int[NumofAxis];
            public readonly double[] PlcThrottle = new double[NumofAxis];
            public readonly int[] SpindleVRef = new int[NumofAxis];
            public readonly MotionMode[] SpindleMode = new MotionMode[NumofAxis];
            public readonly bool[] SpindleOn = new bool[NumofAxis];
            /// <summary>
            /// EnterEstop and LeaveEstop add and remove axis indexes here. Entering twice or
            /// leaving an axis that is not in the set has no effect.
            /// </summary>
            public readonly HashSet<int> Estop = new HashSet<int>();
            public readonly HashSet<IntPtr> Issuers = new HashSet<IntPtr>();
            public ControllerType ControllerType;
            public int DriveType, SynPackageLimit, DownFifoLimit, CtrlFifoLimit;
            public bool TimerRunning, LeapFrogOld;
            public uint FeedbackSN;
            public IntPtr Adjuster, PostAdjuster;
            public string FileName;

            /// <summary>
            /// Seeds every per-axis list with its default for all NumofAxis axes. This ensures that
            /// lookups such as PerPulse and CheckLimit find an entry before any Lua settings are
            /// read.
            /// </summary>
            public Core(int driveType)
            {
                DriveType = driveType;
                foreach (var pair in axisDefaults)
                    AxisSettings[pair.Key] = Filled(pair.Value);
                foreach (var pair in axesTableDefaults)
                    AxesTable[pair.Key] = Filled(pair.Value);
            }

            /// <summary>
            /// Every slot receives the same boxed default. ReadSetting later replaces whole slots
            /// rather than changing the boxed value, so the axes stay independent.
            /// </summary>
            static object[] Filled(object value)
            {
                var values = new object[NumofAxis];
                for (int i = 0; i < NumofAxis; i++)
                    values[i] = value;
                return values;
            }

            /// <summary>
            /// Returns the length of one pulse for the axis. A stored 0 becomes 1, so the division
            /// in SetRawPosition and the multiply in SetFeedBackPulse never see zero.
            /// </summary>
            public double PerPulse(int index)
            {
                var value = Convert.ToDouble(AxisSettings["PerPulse"][index]);
                return value == 0 ? 1 : value;
            }

            /// <summary>
            /// Soft-limit checks apply only when this is true. The default is false, so a new core
            /// reports no limits.
            /// </summary>
            public bool CheckLimit(int index)
            {
                return Convert.ToBoolean(AxisSettings["IsCheckLimit"][index]);
            }
        }

        /// <summary>
        /// Handles start at 1 and are never reused, so IntPtr.Zero is never a valid handle.
        /// NativeMethods.Move relies on lastHandle pointing at the core created most recently.
        /// </summary>
        static readonly Dictionary<IntPtr, Core> cores = new Dictionary<IntPtr, Core>();
        static int lastHandle;

        static Core Get(IntPtr handle)
        {
            lock (cores)
            {
                Core core;
                // Throws InvalidOperationException for a handle that was never issued or has been
                // removed by DeleteMCC, so a stale handle fails loudly and is never quietly
                // recreated. The lock makes lookups wait for CreateMCC and DeleteMCC running on
                // other threads.
                if (!cores.TryGetValue(handle, out core))
                    throw new InvalidOperationException("MCC handle is not valid");
                return core;
            }
        }

        internal static IntPtr CreateMCC(string name, short reserved, int driveType)
        {
            lock (cores)
            {
                // The increment happens inside the lock, so concurrent creators get distinct
                // handles.
                var handle = new IntPtr(++lastHandle);
                cores.Add(handle, new Core(driveType));
                return handle;
            }
        }

        internal static void DeleteMCC(IntPtr handle)
        {
            lock (cores)
                cores.Remove(handle);
        }

        internal static void Initialize(IntPtr handle, IntPtr lua) { Get(handle); }
        internal static bool Initiate(IntPtr handle, IntPtr lua) { return Get(handle) != null; }
        internal static void SetControllerType(IntPtr handle, ControllerType type) { Get(handle).ControllerType = type; }
        internal static void SetSynPackageLimit(IntPtr handle, int limit) { Get(handle).SynPackageLimit = limit; }
        internal static IntPtr GetNoteBook(IntPtr handle) { Get(handle); return IntPtr.Zero; }
        internal static IntPtr GetUpdateCode(IntPtr handle) { Get(handle); return IntPtr.Zero; }
        internal static void OnReconnect(IntPtr handle, IntPtr reserved) { Get(handle); }
        internal static void StartTimer(IntPtr handle, int interval) { Get(handle).TimerRunning = true; }
        internal static void StopTimer(IntPtr handle) { Get(handle).TimerRunning = false; }
        /// <summary>
        /// Each timer tick only advances the feedback serial number that GetFeedBackSN reports. No
        /// axis moves on a tick.
        /// </summary>
        internal static void OnTimer(IntPtr handle) { Get(handle).FeedbackSN++; }
        internal static uint GetFeedBackSN(IntPtr handle) { return Get(handle).FeedbackSN; }
        internal static void SetLeapFrogVersion(IntPtr handle, bool old) { Get(handle).LeapFrogOld = old; }
        internal static void SetAxisGroup(IntPtr handle, IntPtr lua) { Get(handle); }
        internal static void UpdateAdjuster(IntPtr handle, IntPtr adjuster) { Get(handle).Adjuster = adjuster; }
        internal static void UpdatePostAdjuster(IntPtr handle, IntPtr adjuster) { Get(handle).PostAdjuster = adjuster; }
        internal static void SetFileName(IntPtr handle, byte[] name) { Get(handle).FileName = System.Text.Encoding.Default.GetString(name); }
        internal static int GetNumofAxis(IntPtr handle) { Get(handle); return NumofAxis; }
        internal static int GetControlCount(IntPtr handle) { Get(handle); return 1; }
        /// <summary>
        /// The index is not used: every controller reports the core's T setting.
        /// </summary>
        internal static double GetInterruptCycle(IntPtr handle, int index) { return Convert.ToDouble(Get(handle).Settings["T"]); }
        internal static void SetFifoLimit(IntPtr handle, int down, int ctrl) { var c = Get(handle); c.DownFifoLimit = down; c.CtrlFifoLimit = ctrl; }
        internal static IntPtr ReadRawFeedbackCmd(IntPtr handle) { Get(handle); return IntPtr.Zero; }

        /// <summary>
        /// Position, machine position and both feedback readers return the same stored value, so a
        /// position that was set is read back unchanged.
        /// </summary>
        internal static double GetPosition(IntPtr handle, int index) { return Get(handle).Position[index]; }
        internal static double GetMachinePosition(IntPtr handle, int index) { return Get(handle).Position[index]; }
        /// <summary>
        /// Returns the nominal value as given, meaning the machine position equals the nominal
        /// position here.
        /// </summary>
        internal static double GetMachinePositionbyNominal(IntPtr handle, int index, double nominal) { Get(handle); return nominal; }
        internal static double GetFeedback(IntPtr handle, int index) { return Get(handle).Position[index]; }
        internal static double GetMachineFeedback(IntPtr handle, int index) { return Get(handle).Position[index]; }
        internal static double GetVelocity(IntPtr handle, int index) { Get(handle); return 0; }
        internal static int GetMaxPpc(IntPtr handle, int index) { Get(handle); return 0; }
        internal static double GetFeedBackPerPulse(IntPtr handle, int index) { return Get(handle).PerPulse(index); }
        internal static long GetFeedBackPulse(IntPtr handle, int index) { return Get(handle).Pulse[index]; }
        internal static long GetBaseFeedbackPulse(IntPtr handle, int index) { Get(handle); return 0; }
        internal static bool IsBaseFeedbackPulseValid(IntPtr handle, int index) { Get(handle); return false; }

        /// <summary>
        /// Derives the position from the pulse count. For example, pulse 2000 with PerPulse 0.001
        /// gives position 2.0.
        /// </summary>
        internal static void SetFeedBackPulse(IntPtr handle, int index, long pulse)
        {
            var core = Get(handle);
            core.Pulse[index] = pulse;
            core.Position[index] = pulse * core.PerPulse(index);
        }

        /// <summary>
        /// The isPhysical flag does not change the result; the value goes through SetRawPosition
        /// with no reversal compensation.
        /// </summary>
        internal static void SetPosition(IntPtr handle, int index, double value, bool isPhysical)
        {
            SetRawPosition(handle, index, value, false);
        }

        /// <summary>
        /// Stores the position and rounds it to whole pulses. For example, 2.0 with PerPulse 0.001
        /// gives 2000 pulses.
        /// </summary>
        internal static void SetRawPosition(IntPtr handle, int index, double value, bool revComp)
        {
            var core = Get(handle);
            core.Position[index] = value;
            core.Pulse[index] = (long)Math.Round(value / core.PerPulse(index));
        }

        /// <summary>
        /// This is true only when limit checking is on for the axis and the position is strictly
        /// above LimitUpper. Sitting exactly on the limit is not reported.
        /// </summary>
        internal static bool GetUpperSoftLimit(IntPtr handle, int index)
        {
            var core = Get(handle);
            return core.CheckLimit(index) && core.Position[index] > Convert.ToDouble(core.AxisSettings["LimitUpper"][index]);
        }

        /// <summary>
        /// This is the mirror of the upper check: it reports a position strictly below LimitLower,
        /// and only when limit checking is on.
        /// </summary>
        internal static bool GetLowerSoftLimit(IntPtr handle, int index)
        {
            var core = Get(handle);
            return core.CheckLimit(index) && core.Position[index] < Convert.ToDouble(core.AxisSettings["LimitLower"][index]);
        }

        internal static void SetReference(IntPtr handle, int index, bool value) { Get(handle).Homed[index] = value; }
        internal static double GetRevCompensate(IntPtr handle, int index, double physical) { Get(handle); return 0; }
        internal static double GetRelativeRevCompensate(IntPtr handle, int index, double physical, double relative) { Get(handle); return 0; }
        internal static void GetRevCompensateForTrack(IntPtr handle, int index, IntPtr parameters, IntPtr positions, int size) { Get(handle); }
        internal static double GetDoubleAxesFeedbackError(IntPtr handle, int index) { Get(handle); return 0; }
        internal static int GetMoveDirection(IntPtr handle, int index) { return Get(handle).MoveDirection[index]; }
        internal static void SetMoveDirection(IntPtr handle, int index, int value) { Get(handle).MoveDirection[index] = value; }

        /// <summary>
        /// Clears the pulse count of the first count axes listed, but leaves Position as it was.
        /// The two values disagree until the next SetRawPosition or SetFeedBackPulse.
        /// </summary>
        internal static void ResetEncodeApos(IntPtr handle, int[] axes, int count)
        {
            var core = Get(handle);
            for (int i = 0; i < count; i++)
                core.Pulse[axes[i]] = 0;
        }

        internal static void SetSpindleVRef(IntPtr handle, int index, int value) { Get(handle).SpindleVRef[index] = value; }
        internal static void SetSpindleMode(IntPtr handle, int index, MotionMode value) { Get(handle).SpindleMode[index] = value; }
        internal static void SetSpindleOn(IntPtr handle, int index, bool value) { Get(handle).SpindleOn[index] = value; }
        internal static void SetDrillTap(IntPtr handle, int sIndex, int zIndex, double ratio, bool enable) { Get(handle); }
        internal static void SetPLCAxisControlType(IntPtr handle, int index, int value) { Get(handle).PlcControlType[index] = value; }
        internal static void SetPLCAxisStatus(IntPtr handle, int index, int value, bool force) { Get(handle).PlcStatus[index] = value; }
        internal static int GetPLCAxisStatus(IntPtr handle, int index) { return Get(handle).PlcStatus[index]; }
        internal static void SetPLCAxisSpeedUnit(IntPtr handle, int index, int value) { Get(handle).PlcSpeedUnit[index] = value; }
        internal static int GetPLCAxisSpeedUnit(IntPtr handle, int index) { return Get(handle).PlcSpeedUnit[index]; }
        internal static void SetPLCAxisThrottle(IntPtr handle, int index, double value) { Get(handle).PlcThrottle[index] = value; }
        /// <summary>
        /// The revolution readers return the throttle last stored by SetPLCAxisThrottle.
        /// </summary>
        internal static double GetPLCAxisRev(IntPtr handle, int index) { return Get(handle).PlcThrottle[index]; }
        internal static double GetPLCAxisFeedbackRev(IntPtr handle, int index) { return Get(handle).PlcThrottle[index]; }
        internal static int GetLockTime(IntPtr handle, int index) { Get(handle); return 0; }
        internal static void EnterEstop(IntPtr handle, int index) { Get(handle).Estop.Add(index); }
        internal static void LeaveEstop(IntPtr handle, int index) { Get(handle).Estop.Remove(index); }

        /// <summary>Moves the axes of the core made last by one step's displacements, passed first through its adjuster.</summary>
        internal static unsafe void Move(double[] displacement)
        {
            // This acts on the core with the highest handle issued, not on a handle passed in. If
            // that core has been deleted, Get throws.
            var core = Get(new IntPtr(lastHandle));
            // Pads the step to NumofAxis entries with zeros, or cuts it down to NumofAxis. The
            // adjuster then always sees a full array of that length.
            var step = new double[NumofAxis];
            Array.Copy(displacement, step, Math.Min(displacement.Length, NumofAxis));
            // The array is pinned so that the adjuster, reached through a native function pointer,
            // can read and rewrite the displacements in place through cmd.Displacement.
            fixed (double* d = step)
            {
                if (core.Adjuster != IntPtr.Zero)
                {
                    var cmd = new NCCMD_MCC { Displacement = d };
                    System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<AdjustNccmdDelg>(core.Adjuster)(&cmd, NumofAxis);
                }
            }
            // Applies the steps after any adjustment. Each axis with a nonzero step moves from its
            // current position, for example 10.0 plus 0.5 gives 10.5 and 10500 pulses at PerPulse
            // 0.001.
            for (int i = 0; i < NumofAxis; i++)
            {
                if (step[i] != 0)
                    SetRawPosition(new IntPtr(lastHandle), i, core.Position[i] + step[i], false);
            }
        }

        internal static bool SyncMap(IntPtr handle, IntPtr lua, IntPtr context) { Get(handle); return true; }
        /// <summary>
        /// Because issuers are kept in a set, adding one twice keeps a single entry and still
        /// returns true. Removing one reports whether it was present.
        /// </summary>
        internal static bool AddNccmdIssuer(IntPtr handle, IntPtr read, IntPtr issuer) { Get(handle).Issuers.Add(issuer); return true; }
        internal static bool AddDownFifoCount(IntPtr handle, IntPtr getCount, IntPtr issuer) { Get(handle); return true; }
        internal static bool RemoveNccmdIssuer(IntPtr handle, IntPtr issuer) { return Get(handle).Issuers.Remove(issuer); }
        internal static bool RemoveGetDownFifoCount(IntPtr handle, IntPtr issuer) { Get(handle); return true; }

        /// <summary>Takes the settings of the Mcc table on the top of the Lua stack (numbers, booleans and per-axis lists).</summary>
        internal static bool ReadSetting(IntPtr handle, IntPtr lua, bool canReset)
        {
            var core = Get(handle);
            // The Mcc table is expected at the top of the stack. Anything else returns false and
            // leaves the settings unchanged.
            if (!CLuaDLL.IsTable(lua, -1))
                return false;
            // Follows the lua_next protocol: a nil key starts the walk, and each step pushes a key
            // at -2 and its value at -1.
            CLuaDLL.LuaPushNil(lua);
            while (CLuaDLL.LuaNext(lua, -2) != 0)
            {
                // Entries with keys that are not strings are skipped. Only the value is popped at
                // the end, so the key stays for the next lua_next call.
                if (CLuaDLL.LuaType(lua, -2) == (int)CLuaDLL.LuaTypes.LUA_TSTRING)
                {
                    string key = CLuaDLL.ToLString(lua, -2);
                    object value = ReadValue(lua);
                    // A number or boolean becomes a scalar setting, added if it was not known
                    // before. The Axes table fills AxesTable, and any other table is read as a
                    // per-axis list under its key. String values are ignored.
                    if (value != null)
                        core.Settings[key] = value;
                    else if (CLuaDLL.IsTable(lua, -1) && key == "Axes")
                        ReadAxesTable(core, lua);
                    else if (CLuaDLL.IsTable(lua, -1))
                        ReadList(core.AxisSettings, key, lua);
                }
                // This pops the value and keeps the key, which keeps the stack balanced for the
                // next lua_next call.
                CLuaDLL.Pop(lua, 1);
            }
            return true;
        }

        /// <summary>Writes the core's settings into the Mcc table on the top of the Lua stack.</summary>
        internal static bool WriteSetting(IntPtr handle, IntPtr lua)
        {
            // Writes into the table at the top of the stack and leaves the stack as it found it.
            // Each pushed value is popped again by SetField, and each Axes subtable is popped by
            // LuaRawSetI.
            var core = Get(handle);
            if (!CLuaDLL.IsTable(lua, -1))
                return false;
            foreach (var pair in core.Settings)
            {
                PushValue(lua, pair.Value);
                CLuaDLL.SetField(lua, -2, pair.Key);
            }
            foreach (var pair in core.AxisSettings)
            {
                WriteList(lua, pair.Value);
                CLuaDLL.SetField(lua, -2, pair.Key);
            }
            // The new Axes table sits at -1 with the Mcc table at -2. Each per-axis subtable is
            // then built at -1 while Axes sits at -2, and is stored in Axes under its 0-based axis
            // index.
            CLuaDLL.NewTable(lua);
            for (int i = 0; i < NumofAxis; i++)
            {
                CLuaDLL.NewTable(lua);
                foreach (var pair in core.AxesTable)
                {
                    PushValue(lua, pair.Value[i]);
                    CLuaDLL.SetField(lua, -2, pair.Key);
                }
                CLuaDLL.LuaRawSetI(lua, -2, i);
            }
            // This pops the finished Axes table into Mcc.Axes.
            CLuaDLL.SetField(lua, -2, "Axes");
            return true;
        }

        /// <summary>
        /// Checks for a boolean first, then requires the Lua number type exactly, so numeric
        /// strings are not taken. Any other type yields null.
        /// </summary>
        static object ReadValue(IntPtr lua)
        {
            if (CLuaDLL.IsBoolean(lua, -1))
                return CLuaDLL.ToBoolean(lua, -1);
            if (CLuaDLL.LuaType(lua, -1) == (int)CLuaDLL.LuaTypes.LUA_TNUMBER)
                return CLuaDLL.ToNumber(lua, -1);
            return null;
        }

        /// <summary>
        /// A key not yet known gets a new list filled with nulls, which WriteList later skips. Each
        /// list entry is stored at the integer part of its numeric key, so keys count from axis 0.
        /// </summary>
        static void ReadList(Dictionary<string, object[]> lists, string key, IntPtr lua)
        {
            object[] values;
            if (!lists.TryGetValue(key, out values))
                lists[key] = values = new object[NumofAxis];
            CLuaDLL.LuaPushNil(lua);
            while (CLuaDLL.LuaNext(lua, -2) != 0)
            {
                int index = CLuaDLL.IsNumber(lua, -2) ? (int)CLuaDLL.ToNumber(lua, -2) : -1;
                object value = ReadValue(lua);
                // Keys that are not numbers, indexes outside 0..NumofAxis-1, and values that are
                // neither numbers nor booleans are dropped. The slots they would fill keep their
                // old values.
                if (index >= 0 && index < NumofAxis && value != null)
                    values[index] = value;
                CLuaDLL.Pop(lua, 1);
            }
        }

        static void ReadAxesTable(Core core, IntPtr lua)
        {
            CLuaDLL.LuaPushNil(lua);
            while (CLuaDLL.LuaNext(lua, -2) != 0)
            {
                int index = CLuaDLL.IsNumber(lua, -2) ? (int)CLuaDLL.ToNumber(lua, -2) : -1;
                if (index >= 0 && index < NumofAxis && CLuaDLL.IsTable(lua, -1))
                {
                    // Reads only the field names AxesTable already has, so unknown fields inside
                    // Mcc.Axes[i] are ignored.
                    foreach (var key in new List<string>(core.AxesTable.Keys))
                    {
                        // GetField pushes the field's value, or nil if absent, on top of the axis
                        // table. ReadValue reads it and the pop below removes it; a nil keeps the
                        // current value.
                        CLuaDLL.GetField(lua, -1, key);
                        object value = ReadValue(lua);
                        if (value != null)
                            core.AxesTable[key][index] = value;
                        CLuaDLL.Pop(lua, 1);
                    }
                }
                CLuaDLL.Pop(lua, 1);
            }
        }

        /// <summary>
        /// Builds a Lua table with 0-based integer keys. This matches how ReadList indexes, so
        /// written settings read back to the same axes.
        /// </summary>
        static void WriteList(IntPtr lua, object[] values)
        {
            CLuaDLL.NewTable(lua);
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] == null)
                    continue;
                PushValue(lua, values[i]);
                CLuaDLL.LuaRawSetI(lua, -2, i);
            }
        }

        static void PushValue(IntPtr lua, object value)
        {
            if (value is bool)
                CLuaDLL.PushBoolean(lua, (bool)value);
            else
                CLuaDLL.PushNumber(lua, Convert.ToDouble(value));
        }
    }

    /// <summary>
    /// Stand-in (continued): the core's input of the NC parse core's interpolation (the parse core stand-in of 111
    /// calls it each step with the displacement of each core axis). The native core (V5) takes it through its
    /// adjuster; the device's core (V6) moves the board's axes.
    /// </summary>
    public static class CoreMotion
    {
        /// <summary>The position of each axis the core moves (the axes of Axes that the core holds).</summary>
        public static double[] Positions()
        {
            var mcc = MCC.Instance;
            // The count is the smaller of the Axes length and the core's own axis count. That
            // count is SWAxes.Length for the Reg-RT proxy, and NativeMethods.NumofAxis otherwise.
            // For example, six Axes with the native core give 6 positions.
            int count = Math.Min(Axes.Instance.Length, (mcc.MccProxy as MccProxyV6)?.RTCNC.RTMCC.SWAxes.Length ?? NativeMethods.NumofAxis);
            var positions = new double[count];
            for (int i = 0; i < count; i++)
                positions[i] = mcc.GetPosition(i);
            return positions;
        }

        /// <summary>Moves the core's axes by one step's displacements (indexed as Positions), all axes at once.</summary>
        public static unsafe void Move(double[] displacement)
        {
            var mcc = MCC.Instance;
            // The native core receives the step through the proxy's MccInvoke, so the adjuster set
            // by UpdateAdjuster is applied before the axes move.
            if (mcc.MccProxy is MccProxyV5)
            {
                mcc.MccProxy.MccInvoke(() => NativeMethods.Move(displacement));
                return;
            }
            // The Reg-RT path places each axis directly at its raw position plus its displacement,
            // with no adjuster. Axes with a zero displacement are not written.
            var axes = ((MccProxyV6)mcc.MccProxy).RTCNC.RTMCC.SWAxes;
            for (int i = 0; i < displacement.Length; i++)
            {
                if (displacement[i] != 0)
                    Bravevia.MotionControl.NativeDriver.Place(axes[i].Pointer, axes[i].Pointer->RawPosition + displacement[i]);
            }
        }
    }
}
