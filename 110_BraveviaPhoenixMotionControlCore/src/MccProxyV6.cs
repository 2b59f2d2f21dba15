/*
 * Adapts the abstract MCCProxy surface onto one RTCNC instance's RTMCC object. Nearly every
 * override forwards an axis index or a value to an RTMCC method, to an entry of RTMCC.SWAxes, or
 * to the global RTMCC.SW block, and keeps no copy of the data. Getters read the live property and
 * setters assign it. The matching Address methods cast the property's backing _Obj to SWPort<T> of
 * the value's type and return that port's Address string. One unmanaged buffer is sized at
 * construction from the axis count, receives records popped from RTMCC's feedback FIFO, and is
 * released in Dispose. Operations with no counterpart here are empty or return fixed values, while
 * reference correction and the tolerance-limit members throw NotImplementedException.
 */
using Bravevia.MotionControl;
using Bravevia.Phoenix.LogService;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.Core
{
    internal class MccProxyV6 : MCCProxy
    {
        /// <summary>
        /// Unmanaged buffer owned by this proxy, allocated once in the constructor and reused by
        /// every ReadRawFeedbackCmd call; it is IntPtr.Zero after Dispose.
        /// </summary>
        private IntPtr rawFeedBackCmd;

        /// <summary>
        /// The access lock object is handed to the base constructor unchanged; RTCNC is assigned
        /// before the buffer is sized, although the sizing reads only Axes.Instance.
        /// </summary>
        public unsafe MccProxyV6(RTCNC rtCNC, object mccAccessLocker) : base(mccAccessLocker)
        {
            RTCNC = rtCNC;

            // Room for one RawFeedbackCmd plus 8 extra bytes for each axis beyond the first: with
            // 4 axes the buffer is sizeof(RawFeedbackCmd) + 24 bytes. GetNumofAxis is the override
            // below, so the count is Axes.Instance.Length at construction, and the buffer is not
            // resized if that count changes later.
            var rawFeedbackSize = sizeof(RawFeedbackCmd) + 8 * (GetNumofAxis() - 1);
            // AllocHGlobal does not zero the memory, so the buffer holds undefined bytes until the
            // first successful FIFO read fills it.
            rawFeedBackCmd = Marshal.AllocHGlobal(rawFeedbackSize);
        }

        public RTCNC RTCNC { get; set; }

        public override int GetLockTime(int index)
        {
            return RTCNC.RTMCC.GetLockTime(index);
        }

        public override void EnterEstop(int index)
        {
            RTCNC.RTMCC.EnterEstop(index);
        }

        public override void LeaveEstop(int index)
        {
            RTCNC.RTMCC.LeaveEstop(index);
        }

        /// <summary>
        /// Only cFifoCount reaches RTMCC, and only when isOmittedInV6 is false; dFifoCount plays no
        /// part in this implementation.
        /// </summary>
        public override void SetFifoLimit(int dFifoCount, int cFifoCount, bool isOmittedInV6)
        {
            if (!isOmittedInV6)
            {
                RTCNC.RTMCC.SetFifoLimit(cFifoCount);
            }
        }

        /// <summary>
        /// Pops one record from RTMCC's feedback FIFO into the shared buffer and returns the
        /// buffer's address. Every successful call overwrites the same memory, so a caller must
        /// finish with the previous record before reading again, and the pointer is no longer valid
        /// once Dispose has run.
        /// </summary>
        public override unsafe IntPtr ReadRawFeedbackCmd()
        {
            // When the FIFO read reports failure, IntPtr.Zero is returned instead of the buffer
            // address, so callers can tell "no record" apart from a fresh one; the buffer keeps
            // its old bytes in that case.
            if (!RTCNC.RTMCC.FeedbackFifo->Read((byte*)rawFeedBackCmd))
                return IntPtr.Zero;
            return rawFeedBackCmd;
        }

        public override uint GetFeedBackSN()
        {
            return RTCNC.RTMCC.FeedBackSN;
        }

        /// <summary>
        /// Returns the same port address as GetAxisActiveLowerLimitAddress; the cast assumes the
        /// lower-limit port carries doubles and throws InvalidCastException otherwise.
        /// </summary>
        public override string GetAxisLowerLimitAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].LowerLimit_Obj).Address;
        }

        /// <summary>
        /// Same port as GetAxisActiveUpperLimitAddress.
        /// </summary>
        public override string GetAxisUpperLimitAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].UpperLimit_Obj).Address;
        }

        public override string GetAxisIsHomedAddress(int index)
        {
            return ((SWPort<bool>)RTCNC.RTMCC.SWAxes[index].IsHomed_Obj).Address;
        }

        /// <summary>
        /// No Lua axis group is applied in this implementation; the pointer is ignored.
        /// </summary>
        public override void SetAxisGroup(IntPtr lua)
        {
            //do nothing      
        }

        /// <summary>
        /// The adjust hooks passed to this and the three following methods are not stored, so
        /// registering them has no effect here and nothing in this class calls them later.
        /// </summary>
        public override void UpdateAdjuster(ICmdAdjust adjustHook)
        {
            //do nothing  
        }

        public override void UpdateAdjusterEx(ICmdAdjustEx adjustHook)
        {
            //do nothing  
        }

        public override void UpdatePostAdjuster(ICmdAdjustPost adjustHook)
        {
            //do nothing            
        }

        public override void UpdatePostAdjusterEx(ICmdAdjustPostEx adjustHook)
        {
            //do nothing          
        }

        public override double GetFeedback(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].Feedback;
        }

        public override double GetFeedBackPerPulse(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].FeedBackPerPulse;
        }

        public override int GetMaxPpc(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].MaxPpc;
        }

        public override double GetPosition(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].Position;
        }

        public override double GetMachinePosition(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].MachinePosition;
        }

        public override double GetMachineFeedback(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].MachineFeedback;
        }

        public override bool GetUpperSoftLimit(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].IsUpperSoftLimit;
        }

        public override bool GetLowerSoftLimit(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].IsLowerSoftLimit;
        }

        /// <summary>
        /// The index is ignored: every axis gets the single global interrupt cycle, the same value
        /// GetT() returns.
        /// </summary>
        public override double GetT(int index)
        {
            return RTCNC.RTMCC.SW.InterruptCycle;
        }

        /// <summary>
        /// Always IntPtr.Zero, so callers of this proxy must accept a null update-code pointer.
        /// </summary>
        public override IntPtr GetUpdateCode()
        {
            return IntPtr.Zero;
        }

        public override double GetVelocity(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].Velocity;
        }

        /// <summary>
        /// Timer ticks need no polling work in this implementation.
        /// </summary>
        public override void OnTimer()
        {
            //do nothing
        }

        public override long GetFeedBackPulse(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].FeedBackPulse;
        }

        /// <summary>
        /// Pulse writes go through an RTMCC method rather than assigning the SWAxes property as
        /// most setters here do.
        /// </summary>
        public override void SetFeedBackPulse(int index, long value)
        {
            RTCNC.RTMCC.SetFeedBackPulse(index, value);
        }

        /// <summary>
        /// isPhysical defaults to true here; SetAxisPosition further down calls this with false.
        /// </summary>
        public override void SetPosition(int index, double value, bool isPhysical = true)
        {
            RTCNC.RTMCC.SetPosition(index, value, isPhysical);
        }

        public override void SetRawPosition(int index, double value, bool revComp = true)
        {
            RTCNC.RTMCC.SetRawPosition(index, value, revComp);
        }

        /// <summary>
        /// Reference correction from a machine position is not available in V6, and any call throws
        /// NotImplementedException.
        /// </summary>
        public override double GetMachinePosition(int index, double value)
        {
            throw new System.NotImplementedException("V6不支持基准校正，相关需求应该在6.x中实现");
        }

        /// <summary>
        /// The result reported is always true, whatever RTMCC does with the request.
        /// </summary>
        public override bool SetReference(int index, bool value)
        {
            RTCNC.RTMCC.SetReference(index, value);
            return true;
        }

        public override int GetControlCount()
        {
            return RTCNC.RTMCC.SW.NumOfController;
        }

        /// <summary>
        /// Two overloads: this one takes only the physical position; the three-argument overload
        /// below routes to RTMCC.GetRelativeRevCompensate instead.
        /// </summary>
        public override double GetRevCompensate(int index, double physical)
        {
            return RTCNC.RTMCC.GetRevCompensate(index, physical);
        }

        /// <summary>
        /// Calls GetRevCompensate with a physical position of 0 and discards the result; the
        /// pointer and size arguments are not read or written, so any caller buffers keep whatever
        /// they held before.
        /// </summary>
        public override void GetRevCompensateForTrack(int index, IntPtr pRevCompensateParameters_, IntPtr nRevCompensatePhyPositions_, int nPositionSize_)
        {
            RTCNC.RTMCC.GetRevCompensate(index, 0);
        }

        public override double GetRevCompensate(int index, double physical, double relativePosition)
        {
            return RTCNC.RTMCC.GetRelativeRevCompensate(index, physical, relativePosition);
        }

        public override long GetBaseFeedbackPulse(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].BaseFeedbackPulse;
        }

        /// <summary>
        /// Validity is reported separately from the value that GetBaseFeedbackPulse returns.
        /// </summary>
        public override bool IsBaseFeedbackPulseValid(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].IsBaseFeedbackPulseValid;
        }

        public override int GetMoveDirection(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].MoveDirection;
        }

        public override void SetMoveDirection(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].MoveDirection = value;
        }

        /// <summary>
        /// The list is copied into an array and passed together with its count; a null list throws
        /// on the ToArray call.
        /// </summary>
        public override void ResetEncodeApos(List<int> axesIndex)
        {
            RTCNC.RTMCC.ResetEncodeApos(axesIndex.ToArray(), axesIndex.Count);
        }

        public override void SetSpindleVRef(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].SpindleVRef = value;
        }

        /// <summary>
        /// The enum is stored as its underlying int value.
        /// </summary>
        public override void SetSpindleMode(int index, MotionMode value)
        {
            RTCNC.RTMCC.SWAxes[index].SpindleMode = (int)value;
        }

        public override void SetSpindleOn(int index, bool value)
        {
            RTCNC.RTMCC.SWAxes[index].SpindleOn = value;
        }

        public override void SetDrillTap(int sIndex, int zIndex, double ratio, bool enable)
        {
            RTCNC.RTMCC.SetDrillTap(sIndex, zIndex, ratio, enable);
        }

        public override void SetPLCAxisControlType(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].PLCAxisControlType = value;
        }

        /// <summary>
        /// Status changes go through an RTMCC method that receives the force flag, unlike the
        /// control type, speed unit and throttle setters, which assign SWAxes properties directly.
        /// </summary>
        public override void SetPLCAxisStatus(int index, int value, bool force = false)
        {
            RTCNC.RTMCC.SetPLCAxisStatus(index, value, force);
        }

        public override int GetPLCAxisStatus(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].PLCAxisStatus;
        }

        public override void SetPLCAxisSpeedUnit(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].PLCAxisSpeedUnit = value;
        }

        public override int GetPLCAxisSpeedUnit(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].PLCAxisSpeedUnit;
        }

        public override void SetPLCAxisThrottle(int index, double value)
        {
            RTCNC.RTMCC.SWAxes[index].PLCAxisThrottle = value;
        }

        public override double GetPLCAxisRev(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].PLCAxisRev;
        }

        public override double GetPLCAxisFeedbackRev(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].PLCAxisFeedbackRev;
        }

        /// <summary>
        /// Mapped onto RTMCC.GetDoubleAxesError; the name differs but the index is passed
        /// unchanged.
        /// </summary>
        public override double GetDoubleAxesFeedbackError(int index)
        {
            return RTCNC.RTMCC.GetDoubleAxesError(index);
        }

        /// <summary>
        /// Messages are only logged as warnings, prefixed with a fixed text about an error while
        /// reading configuration data; nothing is thrown.
        /// </summary>
        public override void WriteMessage(string msg)
        {
            Log.Warning("读取配置数据时发生错误！" + msg);
        }

        /// <summary>
        /// Reports false without touching either pointer.
        /// </summary>
        public override bool SyncMap(IntPtr lua, IntPtr context)
        {
            //do nothing
            return false;
        }

        /// <summary>
        /// Reports success without reading anything from the Lua state; settings come in through
        /// the string overload below.
        /// </summary>
        public override bool ReadSetting(IntPtr lua, bool canReset = false)
        {
            //do nothing
            return true;
        }

        /// <summary>
        /// The setting code is parsed by RTMCC, and its result is returned as is.
        /// </summary>
        public override bool ReadSetting(string code)
        {
            return RTCNC.RTMCC.ReadSetting(code);
        }

        public override void SetPLCAxisIndex()
        {
            RTCNC.RTMCC.SetPLCAxisIndex();
        }

        /// <summary>
        /// Contexts are not tracked; both Attach and Detach report false.
        /// </summary>
        public override bool Attach(ICmdContext context)
        {
            //do nothing            
            return false;
        }

        public override bool Detach(ICmdContext context)
        {
            //do nothing            
            return false;
        }

        /// <summary>
        /// Frees the buffer on both the disposing and the finalizer path, once: MCC's finalizer
        /// disposes the proxy after (or before) the proxy's own finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the buffer allocated in the constructor.
            Marshal.FreeHGlobal(rawFeedBackCmd);
            // Clearing the field makes a second Dispose pass call FreeHGlobal with IntPtr.Zero,
            // which frees nothing.
            rawFeedBackCmd = IntPtr.Zero;
        }

        /// <summary>
        /// The cast drops any fractional part toward zero, so 2.9 is reported as 2; the address
        /// below is typed as a double port.
        /// </summary>
        public override int GetEstopTime()
        {
            return (int)RTCNC.RTMCC.SW.EstopTime;
        }

        /// <summary>
        /// The int is widened to the property's type, so values set here never carry a fraction.
        /// </summary>
        public override void SetEstopTime(int value)
        {
            RTCNC.RTMCC.SW.EstopTime = value;
        }

        public override string GetEstopTimeAddress()
        {
            return ((SWPort<double>)RTCNC.RTMCC.SW.EstopTime_Obj).Address;
        }

        /// <summary>
        /// Getter, setter and address here all target the single global SW flag, not a per-axis
        /// one.
        /// </summary>
        public override bool GetEnableRawFeedback()
        {
            return RTCNC.RTMCC.SW.EnableRawFeedback;
        }

        public override void SetEnableRawFeedback(bool value)
        {
            RTCNC.RTMCC.SW.EnableRawFeedback = value;
        }

        public override string GetEnableRawFeedbackAddress()
        {
            return ((SWPort<bool>)RTCNC.RTMCC.SW.EnableRawFeedback_Obj).Address;
        }

        public override int GetALECType()
        {
            return RTCNC.RTMCC.SW.ALECType;
        }

        public override void SetALECType(int value)
        {
            RTCNC.RTMCC.SW.ALECType = value;
        }

        public override string GetALECTypeAddress()
        {
            return ((SWPort<int>)RTCNC.RTMCC.SW.ALECType_Obj).Address;
        }

        /// <summary>
        /// Same global value as the per-index GetT overload above.
        /// </summary>
        public override double GetT()
        {
            return RTCNC.RTMCC.SW.InterruptCycle;
        }

        public override string GetTAddress()
        {
            return ((SWPort<double>)RTCNC.RTMCC.SW.InterruptCycle_Obj).Address;
        }

        /// <summary>
        /// Counts entries of Axes.Instance, not the device; the constructor relies on this count to
        /// size the feedback buffer.
        /// </summary>
        public override int GetNumofAxis()
        {
            return Axes.Instance.Length;
        }

        /// <summary>
        /// Taken from RTMCC.SW, so it can differ from GetNumofAxis, which counts Axes.Instance.
        /// </summary>
        public override int GetNumofDeviceAxes()
        {
            return RTCNC.RTMCC.SW.NumOfAxis;
        }

        /// <summary>
        /// The file name is ignored.
        /// </summary>
        public override void SetDiagnosticFileName(string fileName)
        {
            //do nothing
        }

        /// <summary>
        /// Reports success without writing anything.
        /// </summary>
        public override bool WriteSetting(IntPtr lua)
        {
            //do nothing 
            return true;
        }

        /// <summary>
        /// No notebook exists here; callers always receive IntPtr.Zero.
        /// </summary>
        public override IntPtr GetNoteBook()
        {
            //do nothing            
            return IntPtr.Zero;
        }

        public override int GetAxisDirection(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].AxisDirection;
        }

        public override void SetAxisDirection(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].AxisDirection = value;
        }

        public override string GetAxisDirectionAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].AxisDirection_Obj).Address;
        }

        public override int GetAxisEncoderType(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].EncoderType;
        }

        public override void SetAxisEncoderType(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].EncoderType = value;
        }

        public override string GetAxisEncoderTypeAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].EncoderType_Obj).Address;
        }

        public override int GetAxisEncoderDirection(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].EncoderDirection;
        }

        public override void SetAxisEncoderDirection(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].EncoderDirection = value;
        }

        public override string GetAxisEncoderDirectionAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].EncoderDirection_Obj).Address;
        }

        public override double GetAxisPerPulse(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].PerPulse;
        }

        public override void SetAxisPerPulse(int index, double value)
        {
            RTCNC.RTMCC.SWAxes[index].PerPulse = value;
        }

        public override string GetAxisPerPulseAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].PerPulse_Obj).Address;
        }

        public override int GetAxisCommandPPR(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].CommandPPR;
        }

        public override void SetAxisCommandPPR(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].CommandPPR = value;
        }

        public override string GetAxisCommandPPRAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].CommandPPR_Obj).Address;
        }

        public override int GetAxisReducerRatioNum(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].ReducerRatioNum;
        }

        public override void SetAxisReducerRatioNum(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].ReducerRatioNum = value;
        }

        public override string GetAxisReducerRatioNumAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].ReducerRatioNum_Obj).Address;
        }

        public override int GetAxisReducerRatioDen(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].ReducerRatioDen;
        }

        public override void SetAxisReducerRatioDen(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].ReducerRatioDen = value;
        }

        public override string GetAxisReducerRatioDenAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].ReducerRatioDen_Obj).Address;
        }

        public override double GetAxisBackLash(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].BackLash;
        }

        public override void SetAxisBackLash(int index, double value)
        {
            RTCNC.RTMCC.SWAxes[index].BackLash = value;
        }

        public override string GetAxisBackLashAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].BackLash_Obj).Address;
        }

        public override double GetAxisBackLashTime(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].BackLashTime;
        }

        public override void SetAxisBackLashTime(int index, double value)
        {
            RTCNC.RTMCC.SWAxes[index].BackLashTime = value;
        }

        public override string GetAxisBackLashTimeAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].BackLashTime_Obj).Address;
        }

        public override double GetAxisDelayTime(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].DelayTime;
        }

        public override void SetAxisDelayTime(int index, double value)
        {
            RTCNC.RTMCC.SWAxes[index].DelayTime = value;
        }

        public override string GetAxisDelayTimeAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].DelayTime_Obj).Address;
        }

        public override int GetAxisEncoderPPR(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].EncoderPPR;
        }

        public override void SetAxisEncoderPPR(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].EncoderPPR = value;
        }

        public override string GetAxisEncoderPPRAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].EncoderPPR_Obj).Address;
        }

        public override bool GetAxisIsCheckLimit(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].IsCheckLimit;
        }

        public override void SetAxisIsCheckLimit(int index, bool value)
        {
            RTCNC.RTMCC.SWAxes[index].IsCheckLimit = value;
        }

        public override string GetAxisIsCheckLimitAddress(int index)
        {
            return ((SWPort<bool>)RTCNC.RTMCC.SWAxes[index].IsCheckLimit_Obj).Address;
        }

        public override double GetAxisActiveLowerLimit(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].LowerLimit;
        }

        public override void SetAxisActiveLowerLimit(int index, double value)
        {
            RTCNC.RTMCC.SWAxes[index].LowerLimit = value;
        }

        public override string GetAxisActiveLowerLimitAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].LowerLimit_Obj).Address;
        }

        public override double GetAxisActiveUpperLimit(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].UpperLimit;
        }

        public override void SetAxisActiveUpperLimit(int index, double value)
        {
            RTCNC.RTMCC.SWAxes[index].UpperLimit = value;
        }

        public override string GetAxisActiveUpperLimitAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].UpperLimit_Obj).Address;
        }

        /// <summary>
        /// Tolerance limits are not offered in V6: the getter, setter and address method all throw
        /// NotImplementedException.
        /// </summary>
        public override double GetAxisToleranceLimit(int index)
        {
            //次性能尚未实现
            throw new System.NotImplementedException("V6暂不提供该限位容差功能。");
        }

        public override void SetAxisToleranceLimit(int index, double value)
        {
            //次性能尚未实现
            throw new System.NotImplementedException("V6暂不提供该限位容差功能。");
        }

        public override string GetAxisToleranceLimitAddress(int index)
        {
            //次性能尚未实现
            throw new System.NotImplementedException("V6暂不提供该限位容差功能。");
        }

        /// <summary>
        /// Delegates to GetUpperSoftLimit so both names read the same SWAxes flag.
        /// </summary>
        public override bool GetAxisIsUpperSoftLimit(int index)
        {
            return GetUpperSoftLimit(index);
        }

        public override string GetAxisIsUpperSoftLimitAddress(int index)
        {
            return ((SWPort<bool>)RTCNC.RTMCC.SWAxes[index].IsUpperSoftLimit_Obj).Address;
        }

        /// <summary>
        /// Delegates to GetLowerSoftLimit, matching the upper-limit pair above.
        /// </summary>
        public override bool GetAxisIsLowerSoftLimit(int index)
        {
            return GetLowerSoftLimit(index);
        }

        public override string GetAxisIsLowerSoftLimitAddress(int index)
        {
            return ((SWPort<bool>)RTCNC.RTMCC.SWAxes[index].IsLowerSoftLimit_Obj).Address;
        }

        /// <summary>
        /// Same value as GetVelocity.
        /// </summary>
        public override double GetAxisVelocity(int index)
        {
            return GetVelocity(index);
        }

        public override string GetAxisVelocityAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].Velocity_Obj).Address;
        }

        public override int GetAxisRotateMode(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].RotateMode;
        }

        public override void SetAxisRotateMode(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].RotateMode = value;
        }

        public override string GetAxisRotateModeAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].RotateMode_Obj).Address;
        }

        public override bool GetAxisActivated(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].Activated;
        }

        public override void SetAxisActivated(int index, bool value)
        {
            RTCNC.RTMCC.SWAxes[index].Activated = value;
        }

        public override string GetAxisActivatedAddress(int index)
        {
            return ((SWPort<bool>)RTCNC.RTMCC.SWAxes[index].Activated_Obj).Address;
        }

        public override int GetAxisCommMode(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].CommMode;
        }

        public override void SetAxisCommMode(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].CommMode = value;
        }

        public override string GetAxisCommModeAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].CommMode_Obj).Address;
        }

        public override double GetAxisThreadPitch(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].ThreadPitch;
        }

        public override void SetAxisThreadPitch(int index, double value)
        {
            RTCNC.RTMCC.SWAxes[index].ThreadPitch = value;
        }

        public override string GetAxisThreadPitchAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].ThreadPitch_Obj).Address;
        }

        public override int GetAxisEncodeDigit(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].EncodeDigit;
        }

        public override void SetAxisEncodeDigit(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].EncodeDigit = value;
        }

        public override string GetAxisEncodeDigitAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].EncodeDigit_Obj).Address;
        }

        public override int GetAxisGearRatioNum(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].GearRatioNum;
        }

        public override void SetAxisGearRatioNum(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].GearRatioNum = value;
        }

        public override string GetAxisGearRatioNumAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].GearRatioNum_Obj).Address;
        }

        public override int GetAxisGearRatioDen(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].GearRatioDen;
        }

        public override void SetAxisGearRatioDen(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].GearRatioDen = value;
        }

        public override string GetAxisGearRatioDenAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].GearRatioDen_Obj).Address;
        }

        public override bool GetAxisCycleAngles(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].CycleAngles;
        }

        public override void SetAxisCycleAngles(int index, bool value)
        {
            RTCNC.RTMCC.SWAxes[index].CycleAngles = value;
        }

        public override string GetAxisCycleAnglesAddress(int index)
        {
            return ((SWPort<bool>)RTCNC.RTMCC.SWAxes[index].CycleAngles_Obj).Address;
        }

        public override int GetAxisVelocityMode(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].VelocityMode;
        }

        public override void SetAxisVelocityMode(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].VelocityMode = value;
        }

        public override string GetAxisVelocityModeAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].VelocityMode_Obj).Address;
        }

        public override double GetAxisMaxAcc(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].MaxAcc;
        }

        public override void SetAxisMaxAcc(int index, double value)
        {
            RTCNC.RTMCC.SWAxes[index].MaxAcc = value;
        }

        public override string GetAxisMaxAccAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].MaxAcc_Obj).Address;
        }

        /// <summary>
        /// DefaultRev is read through a double port, so the int cast truncates: 1500.7 comes back
        /// as 1500.
        /// </summary>
        public override int GetAxisDefaultRev(int index)
        {
            return (int)RTCNC.RTMCC.SWAxes[index].DefaultRev;
        }

        /// <summary>
        /// The int value is stored into the double property, so setting 1500 reads back as exactly
        /// 1500.
        /// </summary>
        public override void SetAxisDefaultRev(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].DefaultRev = value;
        }

        public override string GetAxisDefaultRevAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].DefaultRev_Obj).Address;
        }

        /// <summary>
        /// Truncated to int the same way as DefaultRev; the port below is a double port.
        /// </summary>
        public override int GetAxisMaxRev(int index)
        {
            return (int)RTCNC.RTMCC.SWAxes[index].MaxRev;
        }

        public override void SetAxisMaxRev(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].MaxRev = value;
        }

        public override string GetAxisMaxRevAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].MaxRev_Obj).Address;
        }
        public override int GetAxisEnableDelay(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].EnableDelay;
        }

        public override void SetAxisEnableDelay(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].EnableDelay = value;
        }

        public override string GetAxisEnableDelayAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].EnableDelay_Obj).Address;
        }

        /// <summary>
        /// Same value as GetPosition.
        /// </summary>
        public override double GetAxisPosition(int index)
        {
            return GetPosition(index);
        }

        /// <summary>
        /// Passes isPhysical = false, unlike a direct SetPosition call, which defaults to true.
        /// </summary>
        public override void SetAxisPosition(int index, double value)
        {
            SetPosition(index, value, false);
        }

        public override string GetAxisPositionAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].Position_Obj).Address;
        }

        /// <summary>
        /// Delegates to the single-argument GetMachinePosition; the two-argument overload throws.
        /// </summary>
        public override double GetAxisMachinePosition(int index)
        {
            return GetMachinePosition(index);
        }

        public override string GetAxisMachinePositionAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].MachinePosition_Obj).Address;
        }

        public override double GetAxisMachineFeedback(int index)
        {
            return GetMachineFeedback(index);
        }

        public override string GetAxisMachineFeedbackAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].MachineFeedback_Obj).Address;
        }

        public override double GetAxisFeedback(int index)
        {
            return GetFeedback(index);
        }

        public override string GetAxisFeedbackAddress(int index)
        {
            return ((SWPort<double>)RTCNC.RTMCC.SWAxes[index].Feedback_Obj).Address;
        }

        /// <summary>
        /// Axis name and spindle flag are write-only in this class, with no getter or Address
        /// counterpart.
        /// </summary>
        public override void SetAxisName(int index, string name)
        {
            RTCNC.RTMCC.SWAxes[index].AxisName = name;
        }

        public override void SetAxisIsSpindle(int index, bool isSpindle)
        {
            RTCNC.RTMCC.SWAxes[index].IsSpindle = isSpindle;
        }

        /// <summary>
        /// Channel id is a plain int per axis, with a getter, setter and an int port address.
        /// </summary>
        public override int GetAxisChannelId(int index)
        {
            return RTCNC.RTMCC.SWAxes[index].ChannelId;
        }

        public override void SetAxisChannelId(int index, int value)
        {
            RTCNC.RTMCC.SWAxes[index].ChannelId = value;
        }

        public override string GetAxisChannelIdAddress(int index)
        {
            return ((SWPort<int>)RTCNC.RTMCC.SWAxes[index].ChannelId_Obj).Address;
        }
    }
}
