/*
 * Adapts one native motion-control handle and a dynamic Lua-backed settings table to the MCCProxy
 * contract. Runtime members such as feedback, positions, spindle, PLC axis and issuer attachment
 * forward the stored handle and their arguments to NativeMethods, most of them wrapped in the base
 * class's MccInvoke; the base class was given the locker passed to the constructor. A later group
 * (estop, FIFO limits, setting read/write, axis counts) calls the native layer directly instead.
 * Per-axis configuration is read and written through MCCData, whose named entries are tables
 * indexed by axis, with numbers held as double. Adjuster hooks become native function pointers
 * whose delegates are kept in fields, and every address getter returns an empty string.
 */
using LuaNet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// Each instance binds exactly one native handle, fixed at construction and passed first to
    /// every NativeMethods call, so all members act on that one native controller; the settings
    /// view in MCCData is separate and must be assigned from outside before any table-backed
    /// accessor runs.
    /// </summary>
    class MccProxyV5 : MCCProxy
    {
        /// <summary>
        /// Holds the delegate whose function pointer was handed to native code by UpdateAdjuster;
        /// keeping it in a field keeps it reachable, so the garbage collector cannot free it while
        /// native code may still call through the pointer. Registering a null hook does not clear
        /// it.
        /// </summary>
        AdjustNccmdDelg adjustProcess;
        /// <summary>
        /// Same role as adjustProcess for the post-adjust hook registered by UpdatePostAdjuster.
        /// </summary>
        AdjustNccmdPostDelg postAdjustProcess;
        readonly IntPtr handle;

        /// <summary>
        /// The locker goes to the base class, and the handle is stored read-only. MCCData is not
        /// set here, so the table-backed getters and setters fail until it is assigned.
        /// </summary>
        public MccProxyV5(IntPtr handle, object mccAccessLocker)
            : base(mccAccessLocker)
        {
            this.handle = handle;
        }

        /// <summary>
        /// Accessors index this by string key; per-axis entries are cast to TableObject and indexed
        /// again by axis. Indexing a null dynamic throws a runtime binder exception, so every
        /// table-backed member depends on this being assigned first.
        /// </summary>
        internal dynamic MCCData;

        #region mccProxy
        public override int GetEstopTime()
        {
            // Cast on a dynamic value: the runtime converts the stored double to int and drops any
            // fraction, so a stored 12.9 returns 12.
            return (int)MCCData["EstopTime"];
        }
        public override void SetEstopTime(int value)
        {
            // Widened to double so the table keeps the numeric type that the getter converts back
            // from.
            MCCData["EstopTime"] = (double)value;
        }
        public override string GetEstopTimeAddress()
        {
            // Table-backed values have no address in this proxy, so this getter and every other
            // ...Address member in the class return an empty string.
            return String.Empty;
        }

        public override bool GetEnableRawFeedback()
        {
            return (bool)MCCData["EnableRawFeedback"];
        }
        public override void SetEnableRawFeedback(bool value)
        {
            MCCData["EnableRawFeedback"] = value;
        }
        public override string GetEnableRawFeedbackAddress()
        {
            return String.Empty;
        }

        public override int GetALECType()
        {
            // The double cast comes first, then truncation to int: a stored 3.0 gives 3 and 2.7
            // gives 2.
            return (int)(double)MCCData["ALECType"];
        }
        public override void SetALECType(int value)
        {
            MCCData["ALECType"] = (double)value;
        }
        public override string GetALECTypeAddress()
        {
            return String.Empty;
        }

        public override void SetAxisGroup(IntPtr lua)
        {
            // The Lua state pointer is passed through unchanged; this proxy neither reads nor
            // keeps it.
            MccInvoke(() => NativeMethods.SetAxisGroup(handle, lua));
        }

        public override unsafe void UpdateAdjuster(ICmdAdjust adjustHook)
        {
            // Registration runs inside MccInvoke like the other wrapped native calls.
            MccInvoke(() =>
            {
                // A null hook unregisters by passing a zero pointer; the delegate from the last
                // registration stays in adjustProcess.
                if (adjustHook == null)
                {
                    NativeMethods.UpdateAdjuster(handle, IntPtr.Zero);
                }
                else
                {
                    // The new delegate is stored before its pointer is taken. Without the field,
                    // the only reference would be this lambda's, and the delegate could be
                    // collected while native code still calls it.
                    adjustProcess = new AdjustNccmdDelg(adjustHook.Adjust);
                    NativeMethods.UpdateAdjuster(handle, Marshal.GetFunctionPointerForDelegate(adjustProcess));
                }
            });
        }
        /// <summary>
        /// Calls the same native UpdateAdjuster entry with the same handle as UpdateAdjuster. Here
        /// adjustHook.Adjust is passed straight to the native call, and no delegate is kept in a
        /// field.
        /// </summary>
        public override void UpdateAdjusterEx(ICmdAdjustEx adjustHook)
        {
            MccInvoke(() =>
            {
                if (adjustHook == null)
                {
                    NativeMethods.UpdateAdjuster(handle, IntPtr.Zero);
                }
                else
                {
                    NativeMethods.UpdateAdjuster(handle, adjustHook.Adjust);
                }
            });
        }

        /// <summary>
        /// Mirrors UpdateAdjuster for the post-adjust stage and keeps its delegate in
        /// postAdjustProcess for the same lifetime reason.
        /// </summary>
        public override unsafe void UpdatePostAdjuster(ICmdAdjustPost adjustHook)
        {
            MccInvoke(() =>
           {
               if (adjustHook == null)
               {
                   NativeMethods.UpdatePostAdjuster(handle, IntPtr.Zero);
               }
               else
               {
                   postAdjustProcess = new AdjustNccmdPostDelg(adjustHook.Adjust);
                   NativeMethods.UpdatePostAdjuster(handle, Marshal.GetFunctionPointerForDelegate(postAdjustProcess));
               }
           });
        }
        /// <summary>
        /// Counterpart of UpdateAdjusterEx for the post-adjust entry: the hook's Adjust member goes
        /// straight to native, and null sends a zero pointer.
        /// </summary>
        public override void UpdatePostAdjusterEx(ICmdAdjustPostEx adjustHook)
        {
            MccInvoke(() =>
           {
               if (adjustHook == null)
               {
                   NativeMethods.UpdatePostAdjuster(handle, IntPtr.Zero);
               }
               else
               {
                   NativeMethods.UpdatePostAdjuster(handle, adjustHook.Adjust);
               }
           });
        }

        /// <summary>
        /// This and the per-axis getters below do no index check; the index goes straight to the
        /// native call, and its return value is handed back unchanged through MccInvoke.
        /// </summary>
        public override double GetFeedback(int index)
        {
            return MccInvoke(() => NativeMethods.GetFeedback(handle, index));
        }

        public override double GetFeedBackPerPulse(int index)
        {
            return MccInvoke(() => NativeMethods.GetFeedBackPerPulse(handle, index));
        }

        public override int GetMaxPpc(int index)
        {
            return MccInvoke(() => NativeMethods.GetMaxPpc(handle, index));
        }

        public override double GetPosition(int index)
        {
            return MccInvoke(() => NativeMethods.GetPosition(handle, index));
        }

        public override double GetMachinePosition(int index)
        {
            return MccInvoke(() => NativeMethods.GetMachinePosition(handle, index));
        }

        public override double GetMachineFeedback(int index)
        {
            return MccInvoke(() => NativeMethods.GetMachineFeedback(handle, index));
        }

        public override bool GetUpperSoftLimit(int index)
        {
            return MccInvoke(() => NativeMethods.GetUpperSoftLimit(handle, index));
        }

        public override bool GetLowerSoftLimit(int index)
        {
            return MccInvoke(() => NativeMethods.GetLowerSoftLimit(handle, index));
        }

        /// <summary>
        /// Reads the interrupt cycle of the given axis. The parameterless GetT further down reads
        /// axis 0 and skips MccInvoke.
        /// </summary>
        public override double GetT(int index)
        {
            return MccInvoke(() => NativeMethods.GetInterruptCycle(handle, index));
        }

        /// <summary>
        /// Returned as a bare IntPtr; this proxy neither reads nor frees what it points to.
        /// </summary>
        public override IntPtr GetUpdateCode()
        {
            return MccInvoke(() => NativeMethods.GetUpdateCode(handle));
        }

        public override double GetVelocity(int index)
        {
            return MccInvoke(() => NativeMethods.GetVelocity(handle, index));
        }

        public override void OnTimer()
        {
            MccInvoke(() => NativeMethods.OnTimer(handle));
        }

        public override long GetFeedBackPulse(int index)
        {
            return MccInvoke(() => NativeMethods.GetFeedBackPulse(handle, index));
        }
        public override void SetFeedBackPulse(int index, long value)
        {
            MccInvoke(() => NativeMethods.SetFeedBackPulse(handle, index, value));
        }

        /// <summary>
        /// isPhysical defaults to true; SetAxisPosition calls this with false, so the two entry
        /// points hand the native layer different modes.
        /// </summary>
        public override void SetPosition(int index, double value, bool isPhysical = true)
        {
            MccInvoke(() => NativeMethods.SetPosition(handle, index, value, isPhysical));
        }
        /// <summary>
        /// revComp defaults to true and is forwarded as given.
        /// </summary>
        public override void SetRawPosition(int index, double value, bool revComp = true)
        {
            MccInvoke(() => NativeMethods.SetRawPosition(handle, index, value, revComp));
        }

        /// <summary>
        /// Unlike the one-argument overload, this converts a caller-given nominal value through the
        /// native by-nominal routine rather than reading the axis's current machine position.
        /// </summary>
        public override double GetMachinePosition(int index, double value)
        {
            return MccInvoke(() => NativeMethods.GetMachinePositionbyNominal(handle, index, value));
        }

        /// <summary>
        /// The native call returns nothing here, so the method returns true whenever MccInvoke
        /// returns without throwing.
        /// </summary>
        public override bool SetReference(int index, bool value)
        {
            MccInvoke(() => NativeMethods.SetReference(handle, index, value));
            return true;
        }

        public override int GetControlCount()
        {
            return MccInvoke(() => NativeMethods.GetControlCount(handle));
        }

        /// <summary>
        /// Passes only the physical position; the three-argument overload also passes a relative
        /// position and calls the native relative routine.
        /// </summary>
        public override double GetRevCompensate(int index, double physical)
        {
            return MccInvoke(() => NativeMethods.GetRevCompensate(handle, index, physical));
        }

        /// <summary>
        /// Both buffers are raw pointers supplied by the caller, and nPositionSize_ is forwarded as
        /// given, so the caller decides how many positions the native routine works on.
        /// </summary>
        public override void GetRevCompensateForTrack(int index, IntPtr pRevCompensateParameters_, IntPtr nRevCompensatePhyPositions_, int nPositionSize_)
        {
            MccInvoke(() => NativeMethods.GetRevCompensateForTrack(handle, index, pRevCompensateParameters_, nRevCompensatePhyPositions_, nPositionSize_));
        }

        /// <summary>
        /// Uses the native relative variant; for example (axis 0, physical 10.0, relative 2.5)
        /// sends all three values to GetRelativeRevCompensate.
        /// </summary>
        public override double GetRevCompensate(int index, double physical, double relativePosition)
        {
            return MccInvoke(() => NativeMethods.GetRelativeRevCompensate(handle, index, physical, relativePosition));
        }

        public override long GetBaseFeedbackPulse(int index)
        {
            return MccInvoke(() => NativeMethods.GetBaseFeedbackPulse(handle, index));
        }

        public override bool IsBaseFeedbackPulseValid(int index)
        {
            return MccInvoke(() => NativeMethods.IsBaseFeedbackPulseValid(handle, index));
        }

        public override int GetMoveDirection(int index)
        {
            return MccInvoke(() => NativeMethods.GetMoveDirection(handle, index));
        }

        public override void SetMoveDirection(int index, int value)
        {
            MccInvoke(() => NativeMethods.SetMoveDirection(handle, index, value));
        }

        public override void ResetEncodeApos(List<int> axesIndex)
        {
            // The list is copied to an array, and its Count is sent as the length, so the native
            // side gets exactly the listed axes; an empty list sends a zero-length array and a
            // count of 0. A null list throws inside the lambda.
            MccInvoke(() => NativeMethods.ResetEncodeApos(handle, axesIndex.ToArray(), axesIndex.Count));
        }

        public override void SetSpindleVRef(int index, int value)
        {
            MccInvoke(() => NativeMethods.SetSpindleVRef(handle, index, value));
        }

        /// <summary>
        /// The MotionMode value is passed to native as is, with no mapping here.
        /// </summary>
        public override void SetSpindleMode(int index, MotionMode value)
        {
            MccInvoke(() => NativeMethods.SetSpindleMode(handle, index, value));
        }

        public override void SetSpindleOn(int index, bool value)
        {
            MccInvoke(() => NativeMethods.SetSpindleOn(handle, index, value));
        }

        /// <summary>
        /// Passes both indices, the ratio and the enable flag together in one native call; nothing
        /// is validated here.
        /// </summary>
        public override void SetDrillTap(int sIndex, int zIndex, double ratio, bool enable)
        {
            MccInvoke(() => NativeMethods.SetDrillTap(handle, sIndex, zIndex, ratio, enable));
        }

        public override void SetPLCAxisControlType(int index, int value)
        {
            MccInvoke(() => NativeMethods.SetPLCAxisControlType(handle, index, value));
        }

        /// <summary>
        /// force defaults to false and is forwarded with the status value.
        /// </summary>
        public override void SetPLCAxisStatus(int index, int value, bool force = false)
        {
            MccInvoke(() => NativeMethods.SetPLCAxisStatus(handle, index, value, force));
        }

        public override int GetPLCAxisStatus(int index)
        {
            return MccInvoke(() => NativeMethods.GetPLCAxisStatus(handle, index));
        }

        public override void SetPLCAxisSpeedUnit(int index, int value)
        {
            MccInvoke(() => NativeMethods.SetPLCAxisSpeedUnit(handle, index, value));
        }

        public override int GetPLCAxisSpeedUnit(int index)
        {
            return MccInvoke(() => NativeMethods.GetPLCAxisSpeedUnit(handle, index));
        }

        public override void SetPLCAxisThrottle(int index, double value)
        {
            MccInvoke(() => NativeMethods.SetPLCAxisThrottle(handle, index, value));
        }

        public override double GetPLCAxisRev(int index)
        {
            return MccInvoke(() => NativeMethods.GetPLCAxisRev(handle, index));
        }

        public override double GetPLCAxisFeedbackRev(int index)
        {
            return MccInvoke(() => NativeMethods.GetPLCAxisFeedbackRev(handle, index));
        }

        public override double GetDoubleAxesFeedbackError(int index)
        {
            return MccInvoke(() => NativeMethods.GetDoubleAxesFeedbackError(handle, index));
        }

        public override void WriteMessage(string msg)
        {
            // Throws on every call, so no message can be written through this proxy.
            throw new VersionRemovedException("WriteMessage");
        }

        public override bool SyncMap(IntPtr lua, IntPtr context)
        {
            // Both pointers go to native unchanged, and the native bool is returned as the result.
            return MccInvoke(() => NativeMethods.SyncMap(handle, lua, context));
        }

        /// <summary>
        /// Runs code in a fresh Lua state, then pushes the global Mcc so it is on the stack top
        /// when the IntPtr overload of ReadSetting hands the state to native code.
        /// </summary>
        public override bool ReadSetting(string code)
        {
            using (var lua = new CLua())
            {
                // code is expected to define a global named Mcc, which the next line fetches.
                CLuaDLL.DoString(lua.LuaState, code);
                CLuaDLL.GetGlobal(lua.LuaState, "Mcc");
                var result = ReadSetting(lua.LuaState);
                // Pops the pushed global so the stack is balanced before the state is disposed,
                // whatever the read returned.
                CLuaDLL.Pop(lua.LuaState, 1);
                // On failure this logs a localized warning that the compensation parameter update
                // failed and returns false; the using block still disposes the Lua state.
                if (!result)
                {
                    Log.Warning(string.Format(Localizer.LS("Core.ALECData_UpdateFail", "丝杆误差补偿参数更新失败！")), null);
                    return false;
                }
            }
            return true;
        }

        public override void SetPLCAxisIndex()
        {
            //纯软件的情况没有伺服轴序列号的概念
        }

        /// <summary>
        /// Registers the context's command issuer with its read pointer, and auto contexts also
        /// register their down-FIFO count getter. Because &amp;&amp; short-circuits, the second
        /// registration is skipped when the first fails, and false is returned.
        /// </summary>
        public override bool Attach(ICmdContext context)
        {
            return MccInvoke(() =>
             {
                 bool result = NativeMethods.AddNccmdIssuer(handle, context.ReadPtr, context.CmdIssuer);
                 if (context.IsAuto)
                     result = result &&
                        NativeMethods.AddDownFifoCount(handle, context.GetDownFifoCountPtr, context.CmdIssuer);
                 return result;
             });
        }

        /// <summary>
        /// Reverses Attach: it uses the same IsAuto branch and the same short-circuit, so the
        /// FIFO-count removal is tried only after the issuer removal succeeds.
        /// </summary>
        public override bool Detach(ICmdContext context)
        {
            return MccInvoke(() =>
            {
                bool result = NativeMethods.RemoveNccmdIssuer(handle, context.CmdIssuer);
                if (context.IsAuto)
                    result = result && NativeMethods.RemoveGetDownFifoCount(handle, context.CmdIssuer);
                return result;
            });
        }

        /// <summary>
        /// From here through GetNoteBook, members call NativeMethods directly without MccInvoke;
        /// this one always reads axis 0's interrupt cycle.
        /// </summary>
        public override double GetT()
        {
            return NativeMethods.GetInterruptCycle(handle, 0);
        }

        public override string GetTAddress()
        {
            return String.Empty;
        }

        public override int GetLockTime(int index)
        {
            return NativeMethods.GetLockTime(handle, index);
        }

        public override void EnterEstop(int index)
        {
            NativeMethods.EnterEstop(handle, index);
        }

        public override void LeaveEstop(int index)
        {
            NativeMethods.LeaveEstop(handle, index);
        }

        /// <summary>
        /// isOmittedInV6 is accepted for the shared signature but not passed on; only the two
        /// counts reach the native call.
        /// </summary>
        public override void SetFifoLimit(int dFifoCount, int cFifoCount, bool isOmittedInV6)
        {
            NativeMethods.SetFifoLimit(handle, dFifoCount, cFifoCount);
        }

        /// <summary>
        /// Returns native memory as a bare IntPtr; this proxy does not interpret it.
        /// </summary>
        public override IntPtr ReadRawFeedbackCmd()
        {
            return NativeMethods.ReadRawFeedbackCmd(handle);
        }

        public override int GetNumofAxis()
        {
            return NativeMethods.GetNumofAxis(handle);
        }

        /// <summary>
        /// Returns the same native count as GetNumofAxis, because this proxy has no separate
        /// device-axis count.
        /// </summary>
        public override int GetNumofDeviceAxes()
        {
            return NativeMethods.GetNumofAxis(handle);
        }

        public override uint GetFeedBackSN()
        {
            return NativeMethods.GetFeedBackSN(handle);
        }

        /// <summary>
        /// The name is encoded with Encoding.Default, whose code page depends on the runtime and
        /// system settings, and is sent as a byte array.
        /// </summary>
        public override void SetDiagnosticFileName(string fileName)
        {
            NativeMethods.SetFileName(handle, Encoding.Default.GetBytes(fileName));
        }

        /// <summary>
        /// canReset defaults to false, and the string overload above calls this without it.
        /// </summary>
        public override bool ReadSetting(IntPtr lua, bool canReset = false)
        {
            return NativeMethods.ReadSetting(handle, lua, canReset);
        }

        /// <summary>
        /// Forwards the Lua state to native, which writes the settings into it; the native bool is
        /// returned.
        /// </summary>
        public override bool WriteSetting(IntPtr lua)
        {
            return NativeMethods.WriteSetting(handle, lua);
        }

        public override IntPtr GetNoteBook()
        {
            return NativeMethods.GetNoteBook(handle);
        }

        #region Axis Property
        /// <summary>
        /// Flat per-axis entries: a named key of MCCData holds a table indexed by axis. Integers
        /// are stored as double and truncated on read, so a stored -1.0 gives -1 and 1.0 gives 1.
        /// </summary>
        public override int GetAxisDirection(int index)
        {
            return (int)(double)((TableObject)MCCData["AxisDirection"])[index];
        }
        public override void SetAxisDirection(int index, int value)
        {
            ((TableObject)MCCData["AxisDirection"])[index] = (double)value;
        }
        public override string GetAxisDirectionAddress(int index)
        {
            return String.Empty;
        }

        public override int GetAxisEncoderType(int index)
        {
            return (int)(double)((TableObject)MCCData["EncoderType"])[index];
        }
        public override void SetAxisEncoderType(int index, int value)
        {
            ((TableObject)MCCData["EncoderType"])[index] = (double)value;
        }

        public override int GetAxisEncoderDirection(int index)
        {
            return (int)(double)((TableObject)MCCData["EncoderDirection"])[index];
        }
        public override void SetAxisEncoderDirection(int index, int value)
        {
            ((TableObject)MCCData["EncoderDirection"])[index] = (double)value;
        }
        public override string GetAxisEncoderDirectionAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// Double-valued entries are returned exactly as stored, with no conversion or rounding.
        /// </summary>
        public override double GetAxisPerPulse(int index)
        {
            return (double)((TableObject)MCCData["PerPulse"])[index];
        }
        public override void SetAxisPerPulse(int index, double value)
        {
            ((TableObject)MCCData["PerPulse"])[index] = value;
        }
        public override string GetAxisPerPulseAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// Same double-to-int pattern as the direction getters: writes widen with (double)value,
        /// and reads truncate.
        /// </summary>
        public override int GetAxisCommandPPR(int index)
        {
            return (int)(double)((TableObject)MCCData["CommandPPR"])[index];
        }
        public override void SetAxisCommandPPR(int index, int value)
        {
            ((TableObject)MCCData["CommandPPR"])[index] = (double)value;
        }
        public override string GetAxisCommandPPRAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// The reducer ratio is two flat tables, ReducerRatioNum and ReducerRatioDen; the gear
        /// ratio further down is stored in a different place.
        /// </summary>
        public override int GetAxisReducerRatioNum(int index)
        {
            return (int)(double)((TableObject)MCCData["ReducerRatioNum"])[index];
        }
        public override void SetAxisReducerRatioNum(int index, int value)
        {
            ((TableObject)MCCData["ReducerRatioNum"])[index] = (double)value;
        }
        public override string GetAxisReducerRatioNumAddress(int index)
        {
            return String.Empty;
        }

        public override int GetAxisReducerRatioDen(int index)
        {
            return (int)(double)((TableObject)MCCData["ReducerRatioDen"])[index];
        }
        public override void SetAxisReducerRatioDen(int index, int value)
        {
            ((TableObject)MCCData["ReducerRatioDen"])[index] = (double)value;
        }
        public override string GetAxisReducerRatioDenAddress(int index)
        {
            return String.Empty;
        }

        public override double GetAxisBackLash(int index)
        {
            return (double)((TableObject)MCCData["BackLash"])[index];
        }
        public override void SetAxisBackLash(int index, double value)
        {
            ((TableObject)MCCData["BackLash"])[index] = value;
        }
        public override string GetAxisBackLashAddress(int index)
        {
            return String.Empty;
        }

        public override double GetAxisBackLashTime(int index)
        {
            return (double)((TableObject)MCCData["BackLashTime"])[index];
        }
        public override void SetAxisBackLashTime(int index, double value)
        {
            ((TableObject)MCCData["BackLashTime"])[index] = value;
        }
        public override string GetAxisBackLashTimeAddress(int index)
        {
            return String.Empty;
        }

        public override double GetAxisDelayTime(int index)
        {
            return (double)((TableObject)MCCData["DelayTime"])[index];
        }
        public override void SetAxisDelayTime(int index, double value)
        {
            ((TableObject)MCCData["DelayTime"])[index] = value;
        }
        public override string GetAxisDelayTimeAddress(int index)
        {
            return String.Empty;
        }

        public override int GetAxisEncoderPPR(int index)
        {
            return (int)(double)((TableObject)MCCData["EncoderPPR"])[index];
        }
        public override void SetAxisEncoderPPR(int index, int value)
        {
            ((TableObject)MCCData["EncoderPPR"])[index] = (double)value;
        }
        public override string GetAxisEncoderPPRAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// Boolean entries are stored and read as bool, with no numeric conversion.
        /// </summary>
        public override bool GetAxisIsCheckLimit(int index)
        {
            return (bool)((TableObject)MCCData["IsCheckLimit"])[index];
        }
        public override void SetAxisIsCheckLimit(int index, bool value)
        {
            ((TableObject)MCCData["IsCheckLimit"])[index] = value;
        }
        public override string GetAxisIsCheckLimitAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// Lower and upper limit addresses are provided, although only the active limits below read
        /// the table.
        /// </summary>
        public override string GetAxisLowerLimitAddress(int index)
        {
            return String.Empty;
        }

        public override string GetAxisUpperLimitAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// The active limits use the LimitLower and LimitUpper keys, which are not named like these
        /// accessors.
        /// </summary>
        public override double GetAxisActiveLowerLimit(int index)
        {
            return (double)((TableObject)MCCData["LimitLower"])[index];
        }
        public override void SetAxisActiveLowerLimit(int index, double value)
        {
            ((TableObject)MCCData["LimitLower"])[index] = value;
        }
        public override string GetAxisActiveLowerLimitAddress(int index)
        {
            return String.Empty;
        }

        public override double GetAxisActiveUpperLimit(int index)
        {
            return (double)((TableObject)MCCData["LimitUpper"])[index];
        }
        public override void SetAxisActiveUpperLimit(int index, double value)
        {
            ((TableObject)MCCData["LimitUpper"])[index] = value;
        }
        public override string GetAxisActiveUpperLimitAddress(int index)
        {
            return String.Empty;
        }

        public override double GetAxisToleranceLimit(int index)
        {
            return (double)((TableObject)MCCData["ToleranceLimit"])[index];
        }
        public override void SetAxisToleranceLimit(int index, double value)
        {
            ((TableObject)MCCData["ToleranceLimit"])[index] = value;
        }
        public override string GetAxisToleranceLimitAddress(int index)
        {
            return string.Empty;
        }

        /// <summary>
        /// Soft limit flags come from live native state through GetUpperSoftLimit, not from a table
        /// entry, so there is no setter.
        /// </summary>
        public override bool GetAxisIsUpperSoftLimit(int index)
        {
            return GetUpperSoftLimit(index);
        }
        public override string GetAxisIsUpperSoftLimitAddress(int index)
        {
            return String.Empty;
        }

        public override bool GetAxisIsLowerSoftLimit(int index)
        {
            return GetLowerSoftLimit(index);
        }
        public override string GetAxisIsLowerSoftLimitAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// Velocity is read from native state through GetVelocity, not from MCCData.
        /// </summary>
        public override double GetAxisVelocity(int index)
        {
            return GetVelocity(index);
        }
        public override string GetAxisVelocityAddress(int index)
        {
            return String.Empty;
        }

        public override int GetAxisRotateMode(int index)
        {
            return (int)(double)((TableObject)MCCData["RotateMode"])[index];
        }
        public override void SetAxisRotateMode(int index, int value)
        {
            ((TableObject)MCCData["RotateMode"])[index] = (double)value;
        }

        public override bool GetAxisActivated(int index)
        {
            return (bool)((TableObject)MCCData["IsActivated"])[index];
        }
        public override void SetAxisActivated(int index, bool value)
        {
            ((TableObject)MCCData["IsActivated"])[index] = value;
        }
        public override string GetAxisActivatedAddress(int index)
        {
            return String.Empty;
        }
        public override string GetAxisIsHomedAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// Stored per axis object: Axes[index] is itself a table, and CommMode is looked up in it
        /// by name, unlike the flat key-then-index layout above. EncodeDigit and the gear ratio use
        /// the same nested layout.
        /// </summary>
        public override int GetAxisCommMode(int index)
        {
            return (int)(double)((TableObject)((TableObject)MCCData["Axes"])[index])["CommMode"];
        }
        public override void SetAxisCommMode(int index, int value)
        {
            ((TableObject)((TableObject)MCCData["Axes"])[index])["CommMode"] = (double)value;
        }
        public override string GetAxisCommModeAddress(int index)
        {
            return String.Empty;
        }

        public override double GetAxisThreadPitch(int index)
        {
            return (double)((TableObject)MCCData["ThreadPitch"])[index];
        }
        public override void SetAxisThreadPitch(int index, double value)
        {
            ((TableObject)MCCData["ThreadPitch"])[index] = value;
        }
        public override string GetAxisThreadPitchAddress(int index)
        {
            return String.Empty;
        }

        public override int GetAxisEncodeDigit(int index)
        {
            return (int)(double)((TableObject)((TableObject)MCCData["Axes"])[index])["EncodeDigit"];
        }
        public override void SetAxisEncodeDigit(int index, int value)
        {
            ((TableObject)((TableObject)MCCData["Axes"])[index])["EncodeDigit"] = (double)value;
        }
        public override string GetAxisEncodeDigitAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// The gear ratio lives inside Axes[index], while the reducer ratio above lives in flat
        /// tables, so the two are separate settings.
        /// </summary>
        public override int GetAxisGearRatioNum(int index)
        {
            return (int)(double)((TableObject)((TableObject)MCCData["Axes"])[index])["GearRatioNum"];
        }
        public override void SetAxisGearRatioNum(int index, int value)
        {
            ((TableObject)((TableObject)MCCData["Axes"])[index])["GearRatioNum"] = (double)value;
        }
        public override string GetAxisGearRatioNumAddress(int index)
        {
            return String.Empty;
        }

        public override int GetAxisGearRatioDen(int index)
        {
            return (int)(double)((TableObject)((TableObject)MCCData["Axes"])[index])["GearRatioDen"];
        }
        public override void SetAxisGearRatioDen(int index, int value)
        {
            ((TableObject)((TableObject)MCCData["Axes"])[index])["GearRatioDen"] = (double)value;
        }
        public override string GetAxisGearRatioDenAddress(int index)
        {
            return String.Empty;
        }

        public override bool GetAxisCycleAngles(int index)
        {
            return (bool)((TableObject)MCCData["CycleAngles"])[index];
        }
        public override void SetAxisCycleAngles(int index, bool value)
        {
            ((TableObject)MCCData["CycleAngles"])[index] = value;
        }
        public override string GetAxisCycleAnglesAddress(int index)
        {
            return String.Empty;
        }

        public override int GetAxisVelocityMode(int index)
        {
            return (int)(double)((TableObject)MCCData["VelocityMode"])[index];
        }
        public override void SetAxisVelocityMode(int index, int value)
        {
            ((TableObject)MCCData["VelocityMode"])[index] = (double)value;
        }
        public override string GetAxisVelocityModeAddress(int index)
        {
            return String.Empty;
        }

        public override double GetAxisMaxAcc(int index)
        {
            return (double)((TableObject)MCCData["MaxAcc"])[index];
        }
        public override void SetAxisMaxAcc(int index, double value)
        {
            ((TableObject)MCCData["MaxAcc"])[index] = value;
        }
        public override string GetAxisMaxAccAddress(int index)
        {
            return String.Empty;
        }

        public override int GetAxisDefaultRev(int index)
        {
            return (int)(double)((TableObject)MCCData["DefaultRev"])[index];
        }
        public override void SetAxisDefaultRev(int index, int value)
        {
            ((TableObject)MCCData["DefaultRev"])[index] = (double)value;
        }
        public override string GetAxisDefaultRevAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// Reads and writes the MaxVelocity key, and the value is truncated to int on read, so
        /// 1500.9 gives 1500.
        /// </summary>
        public override int GetAxisMaxRev(int index)
        {
            return (int)(double)((TableObject)MCCData["MaxVelocity"])[index];
        }
        public override void SetAxisMaxRev(int index, int value)
        {
            ((TableObject)MCCData["MaxVelocity"])[index] = (double)value;
        }
        public override string GetAxisMaxRevAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// Backed by the EnableDelayTime key, stored as double and truncated on read.
        /// </summary>
        public override int GetAxisEnableDelay(int index)
        {
            return (int)(double)((TableObject)MCCData["EnableDelayTime"])[index];
        }
        public override void SetAxisEnableDelay(int index, int value)
        {
            ((TableObject)MCCData["EnableDelayTime"])[index] = (double)value;
        }
        public override string GetAxisEnableDelayAddress(int index)
        {
            return String.Empty;
        }

        /// <summary>
        /// Position getters go to live native state. SetAxisPosition passes isPhysical false, while
        /// a direct SetPosition call defaults to true.
        /// </summary>
        public override double GetAxisPosition(int index)
        {
            return GetPosition(index);
        }
        public override void SetAxisPosition(int index, double value)
        {
            SetPosition(index, value, isPhysical: false);
        }
        public override string GetAxisPositionAddress(int index)
        {
            return string.Empty;
        }

        public override double GetAxisMachinePosition(int index)
        {
            return GetMachinePosition(index);
        }
        public override string GetAxisMachinePositionAddress(int index)
        {
            return string.Empty;
        }

        public override double GetAxisMachineFeedback(int index)
        {
            return GetMachineFeedback(index);
        }
        public override string GetAxisMachineFeedbackAddress(int index)
        {
            return string.Empty;
        }

        public override double GetAxisFeedback(int index)
        {
            return GetFeedback(index);
        }
        public override string GetAxisFeedbackAddress(int index)
        {
            return string.Empty;
        }

        /// <summary>
        /// No-op, because this proxy keeps no axis name.
        /// </summary>
        public override void SetAxisName(int index, string name)
        {
        }

        /// <summary>
        /// No-op, because the spindle flag is not stored by this proxy.
        /// </summary>
        public override void SetAxisIsSpindle(int index, bool isSpindle)
        {
        }

        /// <summary>
        /// Always returns channel 0, and the matching setter discards its value.
        /// </summary>
        public override int GetAxisChannelId(int index)
        {
            return 0;
        }
        public override void SetAxisChannelId(int index, int value)
        {
        }
        public override string GetAxisChannelIdAddress(int index)
        {
            return String.Empty;
        }
        #endregion
        #endregion
    }
}
