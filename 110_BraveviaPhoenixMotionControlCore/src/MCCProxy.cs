/*
 * Declares the abstract contract through which the motion-control core reads and writes controller
 * values. These include global settings, per-axis parameters selected by an integer index,
 * positions and feedback, spindle and PLC-axis control, settings exchanged through native
 * pointers, and command adjuster hooks. Many values come as an abstract Get/Set pair plus a
 * virtual ...Address method that returns an empty string unless a derived proxy overrides it. The
 * class holds only a lock object passed in at construction, and its two MccInvoke wrappers run a
 * delegate under that lock, log any exception and rethrow it. Dispose and the finalizer both route
 * to an overridable Dispose(bool), and Dispose suppresses the finalizer so that cleanup runs once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Security;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// Derived proxies give the bodies of every abstract member; the virtual members here supply
    /// defaults that they may leave as they are.
    /// </summary>
    internal abstract class MCCProxy : IDisposable
    {
        /// <summary>
        /// The caller chooses this object, so passing the same instance to several proxies makes
        /// all their MccInvoke calls exclusive of one another, while separate objects let them run
        /// in parallel.
        /// </summary>
        private readonly object mccAccessLocker;
        /// <summary>
        /// A const, so its value 20 is copied into each calling assembly at build time; changing it
        /// means rebuilding those callers.
        /// </summary>
        public const int MinDefaultCtrlFifoCount = 20;

        /// <summary>
        /// The locker is stored without a null check; with null, the first MccInvoke fails because
        /// lock on null throws ArgumentNullException, which is then logged and rethrown.
        /// </summary>
        protected MCCProxy(object mccAccessLocker)
        {
            this.mccAccessLocker = mccAccessLocker;
        }

        /// <summary>
        /// The order matters: Dispose(true) runs first, and SuppressFinalize then stops ~MCCProxy
        /// from later calling Dispose(false) on an already cleaned-up instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public abstract int GetEstopTime();

        /// <summary>
        /// The same default is used by every ...Address method in this class; a derived proxy
        /// overrides only the addresses it can report, and the value getters and setters work
        /// either way.
        /// </summary>
        public virtual string GetEstopTimeAddress()
        {
            return string.Empty;
        }

        public abstract void SetEstopTime(int value);

        public abstract bool GetEnableRawFeedback();

        public virtual string GetEnableRawFeedbackAddress()
        {
            return string.Empty;
        }

        public abstract void SetEnableRawFeedback(bool value);

        public abstract int GetALECType();

        public virtual string GetALECTypeAddress()
        {
            return string.Empty;
        }

        public abstract void SetALECType(int value);

        public abstract double GetT();

        public virtual string GetTAddress()
        {
            return string.Empty;
        }

        /// <summary>
        /// The index is passed straight to the implementation; this class does no range check on it
        /// or on any other index parameter.
        /// </summary>
        public abstract int GetLockTime(int index);

        public abstract void EnterEstop(int index);

        public abstract void LeaveEstop(int index);

        /// <summary>
        /// Takes two FIFO counts and a flag; how they are applied, and whether the flag changes
        /// anything, is left to the derived proxy.
        /// </summary>
        public abstract void SetFifoLimit(int dFifoCount, int cFifoCount, bool isOmittedInV6);

        /// <summary>
        /// Returns a native pointer whose layout and lifetime are set by the implementation, not by
        /// this class.
        /// </summary>
        public abstract IntPtr ReadRawFeedbackCmd();

        public abstract int GetNumofAxis();

        public abstract int GetNumofDeviceAxes();

        public abstract uint GetFeedBackSN();

        public abstract void SetDiagnosticFileName(string fileName);
        
        /// <summary>
        /// Default parameter values on abstract members are fixed by the declared type at compile
        /// time, so a call through an MCCProxy reference gets canReset false even if an override
        /// declares a different default.
        /// </summary>
        public abstract bool ReadSetting(IntPtr lua, bool canReset = false);

        public abstract bool WriteSetting(IntPtr lua);

        public abstract IntPtr GetNoteBook();

        public abstract int GetAxisDirection(int index);

        public virtual string GetAxisDirectionAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisDirection(int index, int value);

        public abstract int GetAxisEncoderType(int index);

        public virtual string GetAxisEncoderTypeAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisEncoderType(int index, int value);

        public abstract int GetAxisRotateMode(int index);

        public virtual string GetAxisRotateModeAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisRotateMode(int index, int value);

        public abstract int GetAxisEncoderDirection(int index);

        public virtual string GetAxisEncoderDirectionAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisEncoderDirection(int index, int value);

        public abstract double GetAxisPerPulse(int index);

        public virtual string GetAxisPerPulseAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisPerPulse(int index, double value);

        public abstract int GetAxisCommandPPR(int index);

        public virtual string GetAxisCommandPPRAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisCommandPPR(int index, int value);

        public abstract int GetAxisReducerRatioNum(int index);

        public virtual string GetAxisReducerRatioNumAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisReducerRatioNum(int index, int value);

        public abstract int GetAxisReducerRatioDen(int index);

        public virtual string GetAxisReducerRatioDenAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisReducerRatioDen(int index, int value);

        public abstract double GetAxisBackLash(int index);

        public virtual string GetAxisBackLashAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisBackLash(int index, double value);

        public abstract double GetAxisBackLashTime(int index);

        public virtual string GetAxisBackLashTimeAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisBackLashTime(int index, double value);

        public abstract double GetAxisDelayTime(int index);

        public virtual string GetAxisDelayTimeAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisDelayTime(int index, double value);

        public abstract int GetAxisEncoderPPR(int index);

        public virtual string GetAxisEncoderPPRAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisEncoderPPR(int index, int value);

        public abstract bool GetAxisIsCheckLimit(int index);

        public virtual string GetAxisIsCheckLimitAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisIsCheckLimit(int index, bool value);

        public abstract double GetAxisActiveLowerLimit(int index);

        /// <summary>
        /// Lower and upper limit addresses have no matching value getter or setter in this class,
        /// unlike the active limits next to them.
        /// </summary>
        public virtual string GetAxisLowerLimitAddress(int index)
        {
            return string.Empty;
        }

        public virtual string GetAxisUpperLimitAddress(int index)
        {
            return string.Empty;
        }

        public virtual string GetAxisActiveLowerLimitAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisActiveLowerLimit(int index, double value);

        public abstract double GetAxisActiveUpperLimit(int index);

        public virtual string GetAxisActiveUpperLimitAddress(int index)
        {
            return string.Empty;
        }

        public virtual string GetAxisToleranceLimitAddress(int index)
        {
            return string.Empty;
        }
        
        public abstract void SetAxisActiveUpperLimit(int index, double value);

        /// <summary>
        /// The tolerance limit has a Get/Set pair, but its address method is declared above, beside
        /// the active upper limit.
        /// </summary>
        public abstract double GetAxisToleranceLimit(int index);

        public abstract void SetAxisToleranceLimit(int index, double value);

        /// <summary>
        /// The soft-limit flags can only be read here; no setter is declared for them.
        /// </summary>
        public abstract bool GetAxisIsUpperSoftLimit(int index);

        public virtual string GetAxisIsUpperSoftLimitAddress(int index)
        {
            return string.Empty;
        }

        public abstract bool GetAxisIsLowerSoftLimit(int index);

        public virtual string GetAxisIsLowerSoftLimitAddress(int index)
        {
            return string.Empty;
        }

        public abstract double GetAxisVelocity(int index);

        public virtual string GetAxisVelocityAddress(int index)
        {
            return string.Empty;
        }

        public abstract bool GetAxisActivated(int index);

        public virtual string GetAxisActivatedAddress(int index)
        {
            return string.Empty;
        } 

        public abstract void SetAxisActivated(int index, bool value);

        /// <summary>
        /// The homed flag has only an address method in this class; no value getter or setter for
        /// it is declared.
        /// </summary>
        public virtual string GetAxisIsHomedAddress(int index)
        {
            return string.Empty;
        }

        public abstract int GetAxisCommMode(int index);

        public virtual string GetAxisCommModeAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisCommMode(int index, int value);

        public abstract double GetAxisThreadPitch(int index);

        public virtual string GetAxisThreadPitchAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisThreadPitch(int index, double value);

        public abstract int GetAxisEncodeDigit(int index);

        public virtual string GetAxisEncodeDigitAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisEncodeDigit(int index, int value);

        public abstract int GetAxisGearRatioNum(int index);

        public virtual string GetAxisGearRatioNumAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisGearRatioNum(int index, int value);

        public abstract int GetAxisGearRatioDen(int index);

        public virtual string GetAxisGearRatioDenAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisGearRatioDen(int index, int value);

        public abstract bool GetAxisCycleAngles(int index);

        public virtual string GetAxisCycleAnglesAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisCycleAngles(int index, bool value);

        public abstract int GetAxisVelocityMode(int index);

        public virtual string GetAxisVelocityModeAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisVelocityMode(int index, int value);

        public abstract double GetAxisMaxAcc(int index);

        public virtual string GetAxisMaxAccAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisMaxAcc(int index, double value);

        public abstract int GetAxisDefaultRev(int index);

        public virtual string GetAxisDefaultRevAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisDefaultRev(int index, int value);

        public abstract int GetAxisMaxRev(int index);

        public virtual string GetAxisMaxRevAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisMaxRev(int index, int value);

        public abstract int GetAxisEnableDelay(int index);

        public virtual string GetAxisEnableDelayAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisEnableDelay(int index, int value);

        public abstract double GetAxisPosition(int index);

        public virtual string GetAxisPositionAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisPosition(int index, double value);

        public abstract double GetAxisMachinePosition(int index);

        public virtual string GetAxisMachinePositionAddress(int index)
        {
            return string.Empty;
        }

        public abstract double GetAxisMachineFeedback(int index);

        public virtual string GetAxisMachineFeedbackAddress(int index)
        {
            return string.Empty;
        }

        public abstract double GetAxisFeedback(int index);

        public virtual string GetAxisFeedbackAddress(int index)
        {
            return string.Empty;
        }

        public abstract void SetAxisName(int index, string name);

        public abstract void SetAxisIsSpindle(int index, bool isSpindle);

        /// <summary>
        /// Takes the lua pointer as a whole rather than an axis index, so grouping for all axes
        /// comes from that one source.
        /// </summary>
        public abstract void SetAxisGroup(IntPtr lua);
        
        public abstract int GetAxisChannelId(int index);

        public virtual string GetAxisChannelIdAddress(int index)
        {
            return string.Empty;
        }
        
        public abstract void SetAxisChannelId(int index, int value);

        /// <summary>
        /// The four Update...Adjuster methods take different hook interfaces; each derived proxy
        /// decides how a new hook replaces an earlier one.
        /// </summary>
        public abstract void UpdateAdjuster(ICmdAdjust adjustHook);

        public abstract void UpdateAdjusterEx(ICmdAdjustEx adjustHook);

        public abstract void UpdatePostAdjuster(ICmdAdjustPost adjustHook);

        public abstract void UpdatePostAdjusterEx(ICmdAdjustPostEx adjustHook);

        /// <summary>
        /// These index-based reads sit beside the GetAxis... methods above; whether they return the
        /// same values depends on the derived proxy.
        /// </summary>
        public abstract double GetFeedback(int index);

        public abstract double GetFeedBackPerPulse(int index);

        public abstract int GetMaxPpc(int index);

        public abstract double GetPosition(int index);

        public abstract double GetMachinePosition(int index);

        public abstract double GetMachineFeedback(int index);

        public abstract bool GetUpperSoftLimit(int index);

        public abstract bool GetLowerSoftLimit(int index);

        /// <summary>
        /// Overload of the parameterless GetT above, taking an index.
        /// </summary>
        public abstract double GetT(int index);

        public abstract IntPtr GetUpdateCode();

        public abstract double GetVelocity(int index);
        
        public abstract void OnTimer();

        public abstract long GetFeedBackPulse(int index);

        public abstract void SetFeedBackPulse(int index, long value);

        /// <summary>
        /// isPhysical defaults to true for calls made through this base type, whatever default an
        /// override declares.
        /// </summary>
        public abstract void SetPosition(int index, double value, bool isPhysical = true);

        /// <summary>
        ///     设置坐标
        ///     机床坐标(physical) = 坐标(virtual) + 间隙补偿值 
        /// </summary>
        public abstract void SetRawPosition(int index, double value, bool revComp = true);

        /// <summary>
        ///     参考点复位
        /// </summary>
        public abstract bool SetReference(int index, bool value);

        /// <summary>
        /// Overload that takes an extra value, unlike the single-argument GetMachinePosition above;
        /// how the two results relate is left to the implementation.
        /// </summary>
        public abstract double GetMachinePosition(int index, double value);


        public abstract int GetControlCount();

        /// <summary>
        /// The two GetRevCompensate overloads differ only in the extra relativePosition argument.
        /// </summary>
        public abstract double GetRevCompensate(int index, double physical);

        /// <summary>
        /// Passes caller-supplied native buffers together with nPositionSize_ as their count; the
        /// element layout and who fills which buffer are defined by the implementation.
        /// </summary>
        public abstract void GetRevCompensateForTrack(int index, IntPtr pRevCompensateParameters_,
            IntPtr nRevCompensatePhyPositions_, int nPositionSize_);

        public abstract double GetRevCompensate(int index, double physical, double relativePosition);

        public abstract long GetBaseFeedbackPulse(int index);

        /// <summary>
        /// Reports validity separately from GetBaseFeedbackPulse, whose return value alone does not
        /// carry it.
        /// </summary>
        public abstract bool IsBaseFeedbackPulseValid(int index);

        public abstract int GetMoveDirection(int index);

        public abstract void SetMoveDirection(int index, int value);

        /// <summary>
        /// EncodeApos clear 0.
        /// Workaround for MCC's wrong set of EncodeApos when SetPosition is called.
        /// </summary>
        public abstract void ResetEncodeApos(List<int> axesIndex);

        public abstract void SetSpindleVRef(int index, int value);

        public abstract void SetSpindleMode(int index, MotionMode value);

        public abstract void SetSpindleOn(int index, bool value);

        public abstract void SetDrillTap(int sIndex, int zIndex, double ratio, bool enable);

        public abstract void SetPLCAxisControlType(int index, int value);

        /// <summary>
        /// force defaults to false when called through an MCCProxy reference.
        /// </summary>
        public abstract void SetPLCAxisStatus(int index, int value, bool force = false);

        public abstract int GetPLCAxisStatus(int index);

        public abstract void SetPLCAxisSpeedUnit(int index, int value);

        public abstract int GetPLCAxisSpeedUnit(int index);

        public abstract void SetPLCAxisThrottle(int index, double value);

        public abstract double GetPLCAxisRev(int index);

        public abstract double GetPLCAxisFeedbackRev(int index);

        public abstract void WriteMessage(string msg);

        /// <summary>
        /// Both pointers go to the implementation unchanged; the bool result reports success as the
        /// derived proxy defines it.
        /// </summary>
        public abstract bool SyncMap(IntPtr lua, IntPtr context);

        /// <summary>
        /// String-based overload of ReadSetting, beside the lua-pointer form above.
        /// </summary>
        public abstract bool ReadSetting(string code);

        public abstract void SetPLCAxisIndex();

        /// <summary>
        /// Attach and Detach take the same context type and return a bool result, whose meaning the
        /// implementation defines.
        /// </summary>
        public abstract bool Attach(ICmdContext context);

        public abstract bool Detach(ICmdContext context);

        /// <summary>
        /// 得到轴的双光栅尺误差
        /// </summary>
        /// <param name="index">轴索引</param>
        /// <returns>双光栅尺误差</returns>
        public abstract double GetDoubleAxesFeedbackError(int index);

        /// <summary>
        /// 读操作添加lock，避免访问MCC的error，导致程序闪退
        /// </summary>
        /// <typeparam name="T">返回值类型</typeparam>
        /// <param name="func">访问MCC的方法</param>
        /// <returns>访问MCC的结果</returns>
        public virtual T MccInvoke<T>(Func<T> func)
        {
            // The try surrounds the lock as well, so a failure while entering it is logged the
            // same way as a failure inside func.
            try
            {
                // Monitor locks are re-entrant, so a func that calls MccInvoke again on the same
                // proxy and thread does not deadlock.
                lock (this.mccAccessLocker)
                {
                    // Returning from inside the lock still releases it, because lock expands to
                    // try/finally. That finally also runs before the outer catch, so the lock is
                    // free again while the error is logged.
                    return func.Invoke();
                }
            }
            catch (Exception ex)
            {
                // A null func fails here with NullReferenceException, which is logged like any
                // other error.
                Log.Inner(ex.Message, ex.StackTrace);
                // A bare throw rethrows the caught exception and keeps its original stack trace,
                // so callers see where func failed.
                throw;
            }
        }

        /// <summary>
        /// 写操作添加lock，避免写MCC读写导致程序闪退
        /// </summary>
        /// <param name="action">写MCC的方法</param>
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public virtual void MccInvoke(Action action)
        {
            try
            {
                // Uses the same lock object as the generic overload, so reads and writes are
                // serialized against each other.
                lock (mccAccessLocker)
                {
                    action.Invoke();
                }
            }
            catch (Exception ex)
            {
                Log.Inner(ex.Message, ex.StackTrace);
                // Even after logging, the exception propagates, so callers must still handle a
                // failed write themselves.
                throw;
            }
        }

        /// <summary>
        /// Empty in the base; overrides release their resources. disposing is true when called from
        /// Dispose and false from the finalizer, where other managed objects may already have been
        /// finalized and must not be used.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~MCCProxy()
        {
            // Runs only when Dispose was never called, because Dispose suppresses finalization; it
            // passes false so that overrides touch only unmanaged state.
            this.Dispose(false);
        }
    }
}
