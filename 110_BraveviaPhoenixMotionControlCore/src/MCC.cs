/*
 * Exposes one shared motion-control core object that picks its backend from VersionInfo. When IsV6
 * holds, it configures the real-time device from Core.toc.init and talks to it through MccProxyV6.
 * When IsV5 holds, it creates a native handle through NativeMethods and wraps it in MccProxyV5.
 * Nearly every public query or command forwards to MccProxy, many of them through MccInvoke, which
 * holds mccAccessLocker (the same object handed to the proxy) and logs any exception before
 * rethrowing it. Initialization reads the Lua setting files, builds the ProxyPort objects behind
 * EstopTime, EnableRawFeedback, T and ALECType, and restores persisted state, so those properties
 * fail until it has run. Dispose releases the scratch Lua state, on IsV5 also the timer hookup and
 * native handle, and finally the proxy.
 */
#pragma warning disable 618
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using System.Reflection;
using System.ComponentModel.Design;
using System.IO;
using LuaNet;
using System.Linq;
using NLua;

namespace Bravevia.Phoenix.MotionControl.Core
{
    public partial class MCC : ICmdAdapter, IDisposable, ISerializableObject
    {
        /// <summary>
        /// Keys looked up in Runtime.Instance.Setting: the controller type name, the axis error
        /// file path used to initialise CompensatorALECDatas, and the drive type read into
        /// driveType.
        /// </summary>
        private const string c_ControllerType = "ControllerType";
        private const string c_AxesErrFilePath = "AxesErrFilePath";
        private const string c_MMTType = "__MMT";
        /// <summary>
        /// Native MCC handle; only the IsV5 path sets it, through NativeMethods.CreateMCC, and
        /// P_Dispose resets it to zero after DeleteMCC, which is what MultimediaTimer_Elapsed
        /// checks before each tick.
        /// </summary>
        private IntPtr handle = IntPtr.Zero;
        /// <summary>
        /// Backing field for Instance; stays null until a construction completes.
        /// </summary>
        private static MCC instance;
        /// <summary>
        /// Lua file read by GetLuaMap and ConfigurePosition from the executing assembly's
        /// directory, and by ConfigCommunicationCycle through a bare relative path.
        /// </summary>
        private const string coreInitConfigFile = "Core.toc.init";
        /// <summary>
        /// Matches the exclusive lower bound that DefaultCtrlFifoCount's setter tests as a literal:
        /// 9 is rejected, 10 accepted.
        /// </summary>
        internal const int MinDefaultCtrlFifoCount = 9;
        /// <summary>
        /// Backend chosen in P_MCC and given mccAccessLocker at construction; it remains null when
        /// neither IsV5 nor IsV6 holds.
        /// </summary>
        internal MCCProxy MccProxy;
        /// <summary>
        /// Name of the global Lua table read from every setting file, root path of the mirrored
        /// TableObject tree, and the value given to Name.
        /// </summary>
        private const string MCC_Setting_Name = "Mcc";
        /// <summary>
        /// Mcc.lua is executed by the IsV5 branch of InitializeMccData; MccWorkers.lua is read by
        /// the IsV6 branch, including its Mcc.Shunt entries.
        /// </summary>
        private const string MCC_Setting_File = "Mcc.lua";
        private const string MCCK_Setting_File = "MccWorkers.lua";
        /// <summary>
        /// Parsed from the __MMT setting in P_MCC; 1 makes AttachTimer and DettchTimer use the
        /// native timer, any other value the managed multimedia timer. Unparsable text leaves it at
        /// 0 because int.TryParse writes 0 on failure.
        /// </summary>
        private int driveType;

        #region 下一个版本发布即废弃

        /// <summary>
        /// Assigning this, StopDiagnostic or StartDiagnostic does nothing: each setter body is
        /// empty.
        /// </summary>
        [System.Obsolete("DiagnosticFileName has been deprecated and is not supported.")]
        public string DiagnosticFileName
        {
            set
            {
            }
        }
        /// <summary>
        /// Created in the constructor; Initiate initialises it with the axis error file path and
        /// NumofAxes, and under IsV6 that is all Initiate does.
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public CompensatorALECDatas CompensatorALECDatas { get; set; }

        /// <summary>
        /// Created in the constructor; Initialization calls its Initialize, and P_Dispose disposes
        /// it on IsV5.
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public CompensatorVerticalData CompensatorVerticalData { get; set; }

        [System.Obsolete("StopDiagnostic has been deprecated and is not supported.")]
        public bool StopDiagnostic
        {
            set
            {
            }
        }

        [System.Obsolete("StartDiagnostic has been deprecated and is not supported.")]
        public bool StartDiagnostic
        {
            set
            {
            }
        }

        #endregion

        /// <summary>
        /// Parsed from the ControllerType setting during Initialization on IsV6 or Initiate on
        /// IsV5; a name Enum.TryParse does not recognise leaves the enum's default value.
        /// ConfigCommunicationCycle reads it, so it must be set before that runs.
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public ControllerType ControllerType
        {
            get;
            private set;
        }

        [VersionScope(Scope.Reusable)]
        public static MCC Instance
        {
            get {
                // The first read runs the private constructor, so any exception from P_MCC (a
                // missing Core.toc.init on IsV6, a zero native handle on IsV5) surfaces here;
                // because the field is assigned only after the constructor returns, a failed
                // attempt leaves it null and the next read tries again.
                return instance ?? (instance = new MCC());
            }
        }

        [VersionScope(Scope.Removed)]
        public object MCCData
        {
            get
            {
                // MCC data is deprecated for Reg-RT building configuration.
                if (VersionInfo.IsV6) return null;

                // Under IsV6 the getter yields null; otherwise the cast requires MccProxy to be
                // the MccProxyV5 that P_MCC builds in its IsV5 branch.
                return ((MccProxyV5)MccProxy).MCCData;
            }
            private set
            {
                if (VersionInfo.IsV6) return;

                ((MccProxyV5)MccProxy).MCCData = value;
            }
        }

        [VersionScope(Scope.Removed)]
        [System.Obsolete("NoteBook has been deprecated and is not supported after Phoenix 6.0.")]
        public IntPtr NoteBook
        {
            get
            {
                return MccProxy.GetNoteBook();
            }
        }

        [VersionScope(Scope.Reusable)]
        public string Name { get; }

        [VersionScope(Scope.New)]
        internal object Delegates { get; } = new TableObject("MCCmccProxy.Delegates", "MCCmccProxy.Delegates");

        [VersionScope(Scope.Reusable)]
        public bool Load
        {
            set
            {
                // The assigned value is ignored: any assignment, true or false, reloads the
                // persisted state into this object through its SerializationContext.
                var context = SerializationContext.GetContext(this);
                context.Deserialize(PresistenceService.Load(this));
            }
        }

        [VersionScope(Scope.Reusable)]
        public bool Save
        {
            set
            {
                // Likewise any assignment serialises the current state and hands it to
                // PresistenceService.
                var context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }

        [VersionScope(Scope.MultiMode)]
        private MCC()
        {
            // Name is set before P_MCC because the IsV5 branch passes it to
            // NativeMethods.CreateMCC.
            Name = MCC_Setting_Name;
            P_MCC();
            
            // The compensators are created only after P_MCC returns, so nothing reached from P_MCC
            // may use them.
            CompensatorALECDatas = new CompensatorALECDatas();
            CompensatorVerticalData = new CompensatorVerticalData("CompensatorVerticalData");
        }

        ~MCC()
        {
            // Finalizer path passes false, so settingLua, the timer hookup and the vertical
            // compensator are left alone and P_Dispose releases only the native handle and the
            // proxy.
            Dispose(false);
        }

        [VersionScope(Scope.MultiMode)]
        public void Initialization(IntPtr lua)
        {
            // Must run before the ProxyPort-backed properties are touched, since
            // InitializeMccData, reached from P_Initialization, is what creates their ports.
            P_Initialization(lua);
        }

        [VersionScope(Scope.MultiMode)]
        public bool Initiate(IntPtr lua)
        {
            // Returns false when neither IsV5 nor IsV6 holds.
            return P_Initiate(lua);
        }

        [VersionScope(Scope.MultiMode)]
        public bool Reconnect
        {
            set
            {
                // Only true triggers a reconnect; assigning false is ignored, and P_Reconnect
                // itself acts only on IsV5.
                if (!value) return;
                P_Reconnect();
            }
        }

        [VersionScope(Scope.Reusable)]
        public bool UseOldLeapFrog
        {
            set
            {
                // Passes the flag to the native library with the current handle, which is
                // IntPtr.Zero whenever P_MCC did not take the IsV5 branch.
                P_SetLeapFrogVersion(value);
            }
        }

        [VersionScope(Scope.Removed)]
        [Obsolete("SetAxisGroup has been deprecated, please use Axis.ChannelId directly to set the AxisGroup after Phoenix 6.0")]
        public void SetAxisGroup(IntPtr lua)
        {
            MccProxy.SetAxisGroup(lua);
        }

        [VersionScope(Scope.Removed)]
        [Obsolete("UpdateAdjuster has been deprecated and is not supported after Phoenix 6.0.")]
        public void UpdateAdjuster(ICmdAdjust adjustHook)
        {
            MccProxy.UpdateAdjuster(adjustHook);
        }

        [VersionScope(Scope.Removed)]
        [Obsolete("UpdateAdjusterEx has been deprecated and is not supported after Phoenix 6.0.")]
        public void UpdateAdjusterEx(ICmdAdjustEx adjustHook)
        {
            MccProxy.UpdateAdjusterEx(adjustHook);
        }

        [VersionScope(Scope.Removed)]
        [Obsolete("UpdatePostAdjuster has been deprecated and is not supported after Phoenix 6.0.")]
        public void UpdatePostAdjuster(ICmdAdjustPost adjustHook)
        {
            MccProxy.UpdatePostAdjuster(adjustHook);
        }

        [VersionScope(Scope.Removed)]
        [Obsolete("UpdatePostAdjusterEx has been deprecated and is not supported after Phoenix 6.0.")]
        public void UpdatePostAdjusterEx(ICmdAdjustPostEx adjustHook)
        {
            MccProxy.UpdatePostAdjusterEx(adjustHook);
        }

        /// <summary>
        /// These index-based getters and setters forward straight to MccProxy without taking
        /// mccAccessLocker here; any locking for them happens inside the proxy or not at all.
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        public double GetFeedback(int index)
        {
            return MccProxy.GetFeedback(index);
        }

        [VersionScope(Scope.MultiMode)]
        public double GetFeedBackPerPulse(int index)
        {
            return MccProxy.GetFeedBackPerPulse(index);
        }

        [VersionScope(Scope.MultiMode)]
        public int GetMaxPpc(int index)
        {
            return MccProxy.GetMaxPpc(index);
        }

        [VersionScope(Scope.MultiMode)]
        public double GetPosition(int index)
        {
            return MccProxy.GetPosition(index);
        }

        [VersionScope(Scope.MultiMode)]
        public double GetMachinePosition(int index)
        {
            return MccProxy.GetMachinePosition(index);
        }

        [VersionScope(Scope.MultiMode)]
        public double GetMachineFeedback(int index)
        {
            return MccProxy.GetMachineFeedback(index);
        }

        [VersionScope(Scope.MultiMode)]
        public bool GetUpperSoftLimit(int index)
        {
            return MccProxy.GetAxisIsUpperSoftLimit(index);
        }

        [VersionScope(Scope.MultiMode)]
        public bool GetLowerSoftLimit(int index)
        {
            return MccProxy.GetAxisIsLowerSoftLimit(index);
        }

        [VersionScope(Scope.MultiMode)]
        public double GetT(int index)
        {
            return MccProxy.GetT(index);
        }

        [VersionScope(Scope.Removed)]
        [Obsolete("GetUpdateCode has been deprecated and is not supported after Phoenix 6.0")]
        public IntPtr GetUpdateCode()
        {
            return MccProxy.GetUpdateCode();
        }

        [VersionScope(Scope.MultiMode)]
        public double GetVelocity(int index)
        {
            return MccProxy.GetVelocity(index);
        }

        [VersionScope(Scope.Removed)]
        public void OnTimer()
        {
            MccProxy.OnTimer();
        }

        [VersionScope(Scope.MultiMode)]
        public long GetFeedBackPulse(int index)
        {
            return MccProxy.GetFeedBackPulse(index);
        }

        [VersionScope(Scope.MultiMode)]
        public void SetFeedBackPulse(int index, long value)
        {
            MccProxy.SetFeedBackPulse(index, value);
        }

        [VersionScope(Scope.MultiMode)]
        public void SetPosition(int index, double value, bool isPhysical = true)
        {
            MccProxy.SetPosition(index, value, isPhysical);
        }

        [VersionScope(Scope.MultiMode)]
        public void SetRawPosition(int index, double value, bool revComp = true)
        {
            MccProxy.SetRawPosition(index, value, revComp);
        }

        [VersionScope(Scope.MultiMode)]
        public double GetMachinePosition(int index, double value)
        {
            return MccProxy.GetMachinePosition(index, value);
        }

        [VersionScope(Scope.MultiMode)]
        public bool SetReference(int index, bool value)
        {
            // Forwards to the proxy, then raises HomeChanged with the same index and value; the
            // result is true unless the proxy or a handler throws.
            MccProxy.SetReference(index, value);

            RaiseHomeChanged(index, value);

            return true;
        }

        [VersionScope(Scope.MultiMode)]
        public int GetControlCount()
        {
            return MccProxy.GetControlCount();
        }

        [VersionScope(Scope.MultiMode)]
        public double GetRevCompensate(int index, double physical)
        {
            return MccProxy.GetRevCompensate(index, physical);
        }

        [VersionScope(Scope.MultiMode)]
        public void GetRevCompensateForTrack(int index, IntPtr pRevCompensateParameters_, IntPtr nRevCompensatePhyPositions_, int nPositionSize_)
        {
            MccProxy.GetRevCompensateForTrack(index, pRevCompensateParameters_, nRevCompensatePhyPositions_, nPositionSize_);
        }

        [VersionScope(Scope.MultiMode)]
        public double GetRevCompensate(int index, double physical, double relativePosition)
        {
            return MccProxy.GetRevCompensate(index, physical, relativePosition);
        }

        [VersionScope(Scope.MultiMode)]
        public long GetBaseFeedbackPulse(int index)
        {
            return MccProxy.GetBaseFeedbackPulse(index);
        }

        [VersionScope(Scope.MultiMode)]
        public bool IsBaseFeedbackPulseValid(int index)
        {
            return MccProxy.IsBaseFeedbackPulseValid(index);
        }

        [VersionScope(Scope.MultiMode)]
        public int GetMoveDirection(int index)
        {
            return MccProxy.GetMoveDirection(index);
        }

        [VersionScope(Scope.MultiMode)]
        public void SetMoveDirection(int index, int value)
        {
            MccProxy.SetMoveDirection(index, value);
        }

        /// <param name="axesIndex">需要重新校准绝对编码器的轴索引。</param>
        [VersionScope(Scope.MultiMode)]
        public void ResetEncodeApos(List<int> axesIndex)
        {
            MccProxy.ResetEncodeApos(axesIndex);
        }

        /// <summary>
        /// 设置主轴vRef。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        public void SetSpindleVRef(int index, int value)
        {
            MccProxy.SetSpindleVRef(index, value);
        }

        /// <summary>
        /// 设置主轴模式。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        public void SetSpindleMode(int index, MotionMode value)
        {
            MccProxy.SetSpindleMode(index, value);
        }

        /// <summary>
        /// 设置主轴使能状态。
        /// </summary>
        [VersionScope(Scope.MultiMode)]
        public void SetSpindleOn(int index, bool value)
        {
            MccProxy.SetSpindleOn(index, value);
        }

        [VersionScope(Scope.MultiMode)]
        public void SetDrillTap(int sIndex, int zIndex, double ratio, bool enable)
        {
            MccProxy.SetDrillTap(sIndex, zIndex, ratio, enable);
        }

        [VersionScope(Scope.MultiMode)]
        public void SetPLCAxisControlType(int index, int value)
        {
            MccProxy.SetPLCAxisControlType(index, value);
        }

        [VersionScope(Scope.MultiMode)]
        public void SetPLCAxisSpeedUnit(int index, int value)
        {
            MccProxy.SetPLCAxisSpeedUnit(index, value);
        }

        [VersionScope(Scope.MultiMode)]
        public int GetPLCAxisSpeedUnit(int index)
        {
            return MccProxy.GetPLCAxisSpeedUnit(index);
        }

        [VersionScope(Scope.MultiMode)]
        public void SetPLCAxisStatus(int index, int value, bool force = false)
        {
            MccProxy.SetPLCAxisStatus(index, value, force);
        }

        [VersionScope(Scope.MultiMode)]
        public int GetPLCAxisStatus(int index)
        {
            return MccProxy.GetPLCAxisStatus(index);
        }

        [VersionScope(Scope.MultiMode)]
        public void SetPLCAxisThrottle(int index, double value)
        {
            MccProxy.SetPLCAxisThrottle(index, value);
        }

        [VersionScope(Scope.MultiMode)]
        public double GetPLCAxisRev(int index)
        {
            return MccProxy.GetPLCAxisRev(index);
        }

        [VersionScope(Scope.MultiMode)]
        public double GetPLCAxisFeedbackRev(int index)
        {
            return MccProxy.GetPLCAxisFeedbackRev(index);
        }

        [VersionScope(Scope.MultiMode)]
        [Obsolete("GetUpdateCode has been deprecated and is not supported.")]
        public void SetPLCAxisGroup(IntPtr lua)
        {
            // has been deprecated.
        }

        [VersionScope(Scope.Removed)]
        public double GetDoubleAxesFeedbackError(int index)
        {
            return MccProxy.GetDoubleAxesFeedbackError(index);
        }

        [VersionScope(Scope.New)]
        public void WriteMessage(string msg)
        {
            // Also installed as the real-time device's WriteMessage callback in P_Initialization,
            // so device messages pass through here to the proxy.
            MccProxy.WriteMessage(msg);
        }

        [VersionScope(Scope.Reusable)]
        protected void RaiseHomeChanged(int index, bool value)
        {
            // Copying the delegate to a local before the null check means an unsubscribe on
            // another thread between check and call cannot cause a null invocation.
            var home = HomeChanged;
            if (home != null)
                home(this, new HomeChangedEventArges { Index = index, Value = value });
        }

        [VersionScope(Scope.Reusable)]
        public event EventHandler<HomeChangedEventArges> HomeChanged;

        internal bool ReadSetting(string code)
        {
            // Passes raw Lua text to the proxy without taking mccAccessLocker, unlike the IntPtr
            // overload of ReadSetting further down.
            return MccProxy.ReadSetting(code);
        }

        internal void SetPLCAxisIndex()
        {
            MccProxy.SetPLCAxisIndex();
        }

        protected virtual void Dispose(bool disposing)
        {
            // With disposing true settingLua is released first; P_Dispose then handles the
            // mode-specific parts and the proxy.
            if (disposing)
            {
                settingLua.Dispose();
            }

            P_Dispose(disposing);
        }

        /// <summary>
        /// Runs func while holding mccAccessLocker and returns its result.
        /// HandleProcessCorruptedStateExceptions with SecurityCritical lets the catch block see
        /// corrupted-state exceptions such as access violations raised inside native code on .NET
        /// Framework, so those are also logged through Log.Inner before the bare throw rethrows
        /// them with their original stack. Monitor locks are reentrant, so a func that calls
        /// MccInvoke again on the same thread does not block.
        /// </summary>
        [HandleProcessCorruptedStateExceptions, SecurityCritical]
        private T MccInvoke<T>(Func<T> func)
        {
            try
            {
                lock (mccAccessLocker)
                {
                    return func();
                }
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Inner(ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Same locking, logging and rethrow as the generic overload, for calls with no result.
        /// </summary>
        [HandleProcessCorruptedStateExceptions, SecurityCritical]
        private void MccInvoke(Action action)
        {
            try
            {
                lock (mccAccessLocker)
                {
                    action();
                }
            }
            catch (Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Inner(ex.Message, ex.StackTrace);
                throw;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Runs the managed cleanup, then stops the finalizer from calling Dispose(false)
            // afterwards.
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        #endregion

        #region privates

        /// <summary>
        /// Defaults to true; ConfigurePosition overrides it from Mcc.PositionAsNominal in
        /// Core.toc.init during construction, and PositionAsNominal exposes it.
        /// </summary>
        private bool positionAsNominal = true;

        /// <summary>
        /// Lock behind MccInvoke; the same object is passed to the proxy constructors in P_MCC.
        /// </summary>
        private readonly object mccAccessLocker = new object();
        private readonly object readSettingLocker = new object();

        /// <summary>
        /// Scratch Lua state owned by this object; UpdateSetting rebuilds the Mcc table in it for
        /// each edit.
        /// </summary>
        private readonly CLua settingLua = new CLua();

        /// <summary>
        /// Serialises UpdateSetting so concurrent ItemChanged events cannot interleave their writes
        /// to settingLua.
        /// </summary>
        private readonly object updateSettingLocker = new object();

        private void P_MCC()
        {
            // Reg-RT 需要重新配置一次配置文件参数。
            if (VersionInfo.IsV6)
            {
                // Core.toc.init must exist next to the executing assembly here: GetLuaMap throws
                // FileNotFoundException otherwise, which aborts construction.
                var mcckInfo = GetLuaMap();
                Bravevia.MotionControl.Device.Instance.RTCNC.RTMCC.Configure(mcckInfo);
                // The proxy wraps the device's RTCNC and receives mccAccessLocker.
                MccProxy = new MccProxyV6(Bravevia.MotionControl.Device.Instance.RTCNC, mccAccessLocker);
            }
        
            // 下层已废弃的版本
            else if (VersionInfo.IsV5)
            {
                // When __MMT is absent, driveType keeps 0.
                object mmt = Runtime.Instance.Setting[c_MMTType];
                if (mmt != null)
                    int.TryParse(mmt.ToString(), out driveType);
                handle = MccInvoke(() => NativeMethods.CreateMCC(Name, (short)0, driveType));
                // A zero handle aborts construction with an exception, so MccProxyV5 is only built
                // around a handle the native side returned.
                if (handle == IntPtr.Zero) throw new Exception("MCC构建句柄失败！");
                MccProxy = new MccProxyV5(handle, mccAccessLocker);
            }

            // Runs for either mode; a missing Core.toc.init is tolerated here and leaves
            // positionAsNominal true.
            ConfigurePosition();
        }

        private bool P_Initiate(IntPtr lua)
        {
            // Reg-RT 的 MCC 初始化直接完成
            if (VersionInfo.IsV6)
            {
                // Under IsV6 Initiate consists only of loading the axis error compensation; its
                // result is what the caller gets, and the lua argument is not used.
                return CompensatorALECDatas.Initialize((string)Runtime.Instance.Setting[c_AxesErrFilePath], NumofAxes);
            }

            // 下层已废弃的版本
            else if (VersionInfo.IsV5)
            {
                object controllerType = Runtime.Instance.Setting[c_ControllerType];
                // A setting whose text is not a ControllerType name leaves parsedType at the
                // enum's default.
                Enum.TryParse(controllerType.ToString(), out ControllerType parsedType);
                ControllerType = parsedType;
                // Must follow the assignment above, because ConfigCommunicationCycle only acts
                // when ControllerType is Silicon.
                ConfigCommunicationCycle();

                MccInvoke(() => NativeMethods.SetControllerType(handle, ControllerType));

                // Here the compensation result is discarded; the return value comes from the
                // native Initiate below.
                CompensatorALECDatas.Initialize((string)Runtime.Instance.Setting[c_AxesErrFilePath], NumofAxes);

                bool result = MccInvoke(() => NativeMethods.Initiate(handle, lua));

                // Hands the device's SynPackageLimit to the native core after it has been
                // initiated.
                MccInvoke(() => NativeMethods.SetSynPackageLimit(handle, Bravevia.MotionControl.Device.Instance.SynPackageLimit()));

                // Publishes the native notebook pointer to the shared diagnosis collection; only
                // this branch has a handle to take it from.
                RegisterToDiagnosisSystem();

                return result;
            }

            return false;
        }

        private void P_Initialization(IntPtr lua)
        {
            // Reg-RT 的 MCC 初始化部分。
            if (VersionInfo.IsV6)
            {
                // RTCNC is required here, since its RTMCC receives the message callback below and
                // later the Shunt entries from ReadMccWorkersCfg.
                if (Bravevia.MotionControl.Device.Instance.RTCNC == null)
                {
                    throw new Exception("获取RTCNC对象失败");
                }
                
                // 设置消息接口
                Bravevia.MotionControl.Device.Instance.RTCNC.RTMCC.WriteMessage = WriteMessage;

                // Reads MccWorkers.lua and creates the ProxyPort objects; it runs before Load, so
                // the port-backed properties exist by the time persisted state is restored.
                InitializeMccData();

                object controllerType = Runtime.Instance.Setting[c_ControllerType];
                Enum.TryParse(controllerType.ToString(), out ControllerType parsedType);
                ControllerType = parsedType;

                // Assigning any value restores the persisted state, as described at Load.
                Load = true;
                CompensatorVerticalData.Initialize();
                DoubleAxesFeedbackError.Instance.Configure();
            }

            // 下层已废弃的版本
            else if (VersionInfo.IsV5)
            {
                // The native core is initialised with the caller's Lua state before its settings
                // are read in InitializeMccData.
                MccInvoke(() => NativeMethods.Initialize(handle, lua));

                InitializeMccData();

                Load = true;

                CompensatorVerticalData.Initialize();

                // Starts driving the native core's periodic work, either with its own timer or
                // with the runtime's multimedia timer, depending on driveType.
                AttachTimer();
            }
        }

        private void ConfigCommunicationCycle()
        {
            // Only the Silicon controller type gets its cycle times configured; any other type
            // returns at once.
            if (ControllerType != ControllerType.Silicon) return;

            // Uses the first controller on the first bus of the device adapter; when the bus, its
            // controller list, that controller or its CommunicationCycle app is null, nothing is
            // configured.
            var bus = Bravevia.MotionControl.Device.Instance.Adapter.Buses[0];
            if (bus != null)
            {
                if (bus.Controllers != null)
                {
                    if (bus.Controllers[0] != null)
                    {
                        Bravevia.MotionControl.CommunicationCycle communicationCycle = (Bravevia.MotionControl.CommunicationCycle)(bus.Controllers[0].GetApp("CommunicationCycle"));
                        if (communicationCycle != null)
                        {
                            using (NLua.Lua lua = new NLua.Lua())
                            {
                                // Resolves Core.toc.init against the process's current directory,
                                // not the assembly directory used by GetLuaMap and
                                // ConfigurePosition.
                                lua.DoFile(coreInitConfigFile);

                                LuaTable mccTable = lua.GetTable(MCC_Setting_Name);
                                var keys = lua.GetTableDict(mccTable);

                                // I 级 Servo 周期
                                double servoT;
                                // ServoT is multiplied by 1,000,000 before the ushort cast; for
                                // example ServoT = 0.001 becomes 1000, so the product has to lie
                                // within 0..65535 to fit. A missing key or text that does not
                                // parse skips this step silently.
                                if (keys.ContainsKey("ServoT") && double.TryParse(keys["ServoT"].ToString(), out servoT))
                                {
                                    var ret = communicationCycle.ConfigServoCycle((ushort)(servoT * 1000f * 1000f));
                                    // A rejected cycle is logged twice, once localised for the
                                    // user and once with the raw value and error code, and
                                    // initialisation carries on.
                                    if (ret != Bravevia.MotionControl.ServoCycleErrorCode.None)
                                    {
                                        Log.Error(Localizer.LS("Core.ServoCycleError", "Servo 周期设置失败。"));
                                        Log.Inner(string.Format("Servo 周期设置失败。ServoT = {0}, ErrorCode = {1}", servoT, ret));
                                    }
                                }

                                // II 级 Controller 周期
                                double controllerT;
                                // The controller cycle T is converted the same way; T = 0.004
                                // becomes 4000.
                                if (keys.ContainsKey("T") && double.TryParse(keys["T"].ToString(), out controllerT))
                                {
                                    var ret = communicationCycle.ConfigPhoenixCycle((ushort)(controllerT * 1000f * 1000f));
                                    if (ret != Bravevia.MotionControl.PhoenixCycleErrorCode.None)
                                    {
                                        Log.Error(Localizer.LS("Core.PhoenixCycleError", "Phoenix 周期设置失败"));
                                        Log.Inner(string.Format("Phoenix 周期设置失败。PhoenixT = {0}, ErrorCode = {1}", controllerT, ret));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the settings handed to RTMCC.Configure from Core.toc.init beside the executing
        /// assembly. If the assembly location has no parent directory, the bare file name is tried
        /// instead. A missing file throws FileNotFoundException naming the file, and the using
        /// block disposes the Lua state on every exit.
        /// </summary>
        private Bravevia.MotionControl.Device.MCCKInfo GetLuaMap()
        {
            using (LuaNet.NLua mlua = new LuaNet.NLua())
            {
                var exePath = System.IO.Directory.GetParent(Assembly.GetExecutingAssembly().Location);
                var filePath = Path.Combine(exePath?.FullName ?? string.Empty, coreInitConfigFile);
                if (false == File.Exists(filePath))
                {
                    throw new FileNotFoundException(coreInitConfigFile);
                }
                mlua.DoFile(filePath);
                var mcckInfo = GetMcckInfo(mlua);
                return mcckInfo;
            }
        }

        /// <summary>
        /// Reads only Mcc.PositionAsNominal from Core.toc.init; unlike GetLuaMap, a missing file is
        /// not an error and the method simply returns.
        /// </summary>
        private void ConfigurePosition()
        {
            using(LuaNet.NLua mlua = new LuaNet.NLua())
            {
                var exePath = System.IO.Directory.GetParent(Assembly.GetExecutingAssembly().Location);
                var filePath = Path.Combine(exePath?.FullName ?? string.Empty, coreInitConfigFile);
                if (false == File.Exists(filePath))
                {
                    return;
                }
                mlua.DoFile(filePath);
                var tableObj = mlua.GetTableItemsByPath(MCC_Setting_Name);

                if (tableObj.ContainsKey("PositionAsNominal"))
                {
                    // Convert.ToBoolean takes a Lua boolean directly and treats a non-zero number
                    // as true; a string converts only if it reads true or false in any case,
                    // otherwise FormatException escapes the constructor.
                    if (tableObj["PositionAsNominal"] != null)
                        positionAsNominal = Convert.ToBoolean(tableObj["PositionAsNominal"] ?? true);
                }
            }
        }

        /// <summary>
        /// Throws ArgumentNullException whose message names the key and Core.toc.init when no
        /// element of keys has a string form equal to key; for example keys {"T", "ServoT"} pass
        /// for key "T" and throw for key "Axes".
        /// </summary>
        private void CheckConfig<T>(T keys, string key) where T : IEnumerable<object>
        {
            var configNode = keys.FirstOrDefault(x => Convert.ToString(x) == key);

            if (configNode == null)
            {
                throw new ArgumentNullException("Can not get node [" + key + "] from the config file " + coreInitConfigFile);
            }

        }

        private void RegisterToDiagnosisSystem()
        {
            // The diagnosis list lives in an AppDomain data slot so components in the same domain
            // share it; the first caller creates and stores it.
            var diaInfoList = AppDomain.CurrentDomain.GetData("SystemDiagnosis") as ObservableCollection<DiagnosticsInfo>;
            if (diaInfoList == null)
            {
                diaInfoList = new ObservableCollection<DiagnosticsInfo>();
                AppDomain.CurrentDomain.SetData("SystemDiagnosis", diaInfoList);
            }

            foreach (var dia in diaInfoList)
            {
                // Only one entry named MCC is allowed; a second registration is logged and
                // skipped.
                if (dia.Name == "MCC")
                {
                    Bravevia.Phoenix.LogService.Log.Inner("SystemDiagnosis中已存在名为MCC的NoteBook，不可写入同名的NoteBook");
                    return;
                }
            }

            // A zero notebook pointer means nothing is added.
            IntPtr ptrNodeBook = NativeMethods.GetNoteBook(handle);
            if (ptrNodeBook != IntPtr.Zero)
            {
                var diaInfo = new DiagnosticsInfo();
                diaInfo.Name = "MCC";
                diaInfo.NoteBook = ptrNodeBook;
                diaInfoList.Add(diaInfo);
            }
        }
        private void DoReconnect()
        {
            try
            {
                // The timer is detached first so no tick reaches the native core while it
                // reconnects.
                DettchTimer();
                MccInvoke(() => NativeMethods.OnReconnect(handle, IntPtr.Zero));
            }
            catch (Exception ex)
            {
                // Failures while detaching or reconnecting are logged as warnings rather than
                // thrown to the Reconnect caller.
                Bravevia.Phoenix.LogService.Log.Warning(ex.ToString());
            }
            finally
            {
                // The timer is reattached whether or not the reconnect succeeded.
                AttachTimer();
            }
        }
        private void AttachTimer()
        {
            MccInvoke(() =>
            {
                // driveType 1 lets the native core run its own timer with argument 5; otherwise
                // the runtime's managed multimedia timer drives OnTimer through
                // MultimediaTimer_Elapsed.
                if (driveType == 1)
                {
                    NativeMethods.StartTimer(handle, 5);
                }
                else
                {
                    Runtime.Instance.MultimediaTimer.Elapsed += MultimediaTimer_Elapsed;
                }
            });
        }

        private void DettchTimer()
        {
            MccInvoke(() =>
            {
                // Undoes AttachTimer along the same driveType branch, so both must see the same
                // driveType.
                if (driveType == 1)
                {
                    NativeMethods.StopTimer(handle);
                }
                else
                {
                    Runtime.Instance.MultimediaTimer.Elapsed -= MultimediaTimer_Elapsed;
                }
            });
        }

        private void MultimediaTimer_Elapsed(object sender, EventArgs e)
        {
            // After P_Dispose clears the handle, late ticks are ignored instead of reaching the
            // proxy.
            if (handle != IntPtr.Zero)
            {
                OnTimer();
            }
        }
        #endregion

        #region P/Invokes
        #region P/Invoke封装方法

        public void P_Reconnect()
        {
            // Only the IsV5 mode reconnects; otherwise the call does nothing.
            if (VersionInfo.IsV5)
            {
                DoReconnect();
            }
        }

        public void P_SetLeapFrogVersion(bool bOld)
        {
            NativeMethods.SetLeapFrogVersion(handle, bOld);
        }

        private void P_Dispose(bool disposing)
        {
            // Native cleanup applies only under IsV5: with disposing true the timer is detached
            // and the managed helpers released, while DeleteMCC runs in both the Dispose and
            // finalizer paths.
            if(VersionInfo.IsV5)
            {
                if (disposing)
                {
                    DettchTimer();

                    CompensatorVerticalData.Dispose();

                    settingLua.Dispose();
                }

                MccInvoke(() => NativeMethods.DeleteMCC(handle));

                // Clearing the handle stops MultimediaTimer_Elapsed from forwarding further ticks.
                if (handle != IntPtr.Zero)
                    handle = IntPtr.Zero;
            }

            // The proxy is disposed last, whatever the mode.
            MccProxy.Dispose();
        }

        #endregion

        #endregion

        #region 下一个版本发布即废弃
        [VersionScope(Scope.Removed)]
        public bool Attach(ICmdContext context)
        {
            return MccProxy.Attach(context);
        }

        [VersionScope(Scope.Removed)]
        public bool Detach(ICmdContext context)
        {
            return MccProxy.Detach(context);
        }

        [VersionScope(Scope.Removed)]
        public bool SyncMap(IntPtr lua, IntPtr context)
        {
            return MccProxy.SyncMap(lua, context);
        }
        #endregion

        public bool PositionAsNominal
        {
            get { return positionAsNominal; }
        }
        
        #region 参数

        /// <summary>
        /// Stored only in this object; the setter does not forward it to the proxy.
        /// </summary>
        private int estopType;

        [Param("Control")]
        [Attr("Name", "${LS:Param.EstopType, 紧停的方式}")]
        [Attr("Desc", "${LS:Param.DescEstopType, 决定紧停的运行方式。0：立刻断开伺服使能；1：减速后再断开伺服使能}")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{0, 1}")]
        [VersionScope(Scope.Reusable)]
        public int EstopType
        {
            get
            {
                return estopType;
            }
            set
            {
                // Only 0 and 1 are kept; any other value leaves the previous setting and logs a
                // localised warning instead of throwing.
                if (value == 1 || value == 0)
                {
                    estopType = value;
                    return;
                }
                Log.Warning(Localizer.LS("Mcc.EstopType", "验证失败: 输入值应为0或1"));
            }
        }

        /// <summary>
        /// Created in InitializeProxyPorts and null until then, so EstopTime throws
        /// NullReferenceException if used before Initialization.
        /// </summary>
        [VersionScope(Scope.New)]
        internal ProxyPort<int> EstopTime_Obj { get; private set; }

        [Param("Control")]
        [Attr("Name", "${LS:Param.EstopSlowDownTime, 紧停减速时间}")]
        [Attr("Desc", "${LS:Param.DescEstopSlowDownTime, 紧停时减速的时间。}")]
        [Attr("Unit", "ms")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 0, GE = 2000 }")]
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public int EstopTime
        {
            get { return EstopTime_Obj.Value; }
            [HandleProcessCorruptedStateExceptions]
            set
            {
                // Accepts 0 through 2000 inclusive; for example 2001 or -1 logs a warning and
                // leaves the port unchanged.
                if (value < 0 || value > 2000)
                {
                    Log.Warning(string.Format(Localizer.LS("Mcc.EstopTime", "验证失败: 输入值应在[{0},{1}]ms之间"), 0, 2000));
                    return;
                }
                try
                {
                    // The port writes through to the proxy via SetEstopTime; EstopTimeChanged
                    // fires only after that write succeeds, with null event args.
                    EstopTime_Obj.Value = value;
                    EstopTimeChanged?.Invoke(this, null);
                }
                catch (Exception ex)
                {
                    // Failures are logged with message, stack and any inner exception, then
                    // rethrown; the attribute on this setter lets corrupted-state exceptions from
                    // native code reach this handler.
                    string msg1 = "set EstopTime exception:message:" + ex.Message + ",stack:" + ex.StackTrace;
                    if (ex.InnerException != null)
                    {
                        msg1 += ",inner_exception:message" + ex.InnerException.Message + ",stack:" + ex.InnerException.StackTrace;
                    }
                    Log.Inner(msg1);
                    throw;
                }
            }
        }

        [VersionScope(Scope.Reusable)]
        public event EventHandler EstopTimeChanged;

        [VersionScope(Scope.New)]
        internal ProxyPort<bool> EnableRawFeedback_Obj { get; private set; }
        [Param("Control")]
        [Attr("Name", "${LS:Param.EnableRawFeedback, 启用反馈轨迹}")]
        [Attr("Desc", "${LS:Param.Desc_EnableRawFeedback, 是否启用反馈轨迹。是：启用；否：不启用。}")]
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public bool EnableRawFeedback
        {
            // Reads and writes go straight to the proxy port, with no validation or lock here.
            get { return EnableRawFeedback_Obj.Value; }
            set { EnableRawFeedback_Obj.Value = value; }
        }


        /// <summary>
        /// Default 100; like EstopType it is kept only in this object.
        /// </summary>
        private int estopDelay = 100;

        [Param("Control")]
        [Attr("Name", "${LS:Param.EstopServoDelay, 紧停后关使能延时}")]
        [Attr("Desc", "${LS:Param.DescEstopServoDelay, 紧停后关使能的延时。}")]
        [Attr("Unit", "ms")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 0, GE = 2000 }")]
        [VersionScope(Scope.Reusable)]
        public int EstopDelay
        {
            get { return estopDelay; }
            set
            {
                // Same 0..2000 inclusive range as EstopTime; out-of-range values are logged and
                // ignored.
                if (value < 0 || value > 2000)
                {
                    Log.Warning(string.Format(Localizer.LS("Mcc.EstopDelay", "验证失败: 输入值应在[{0},{1}]ms之间"), 0, 2000));
                    return;
                }

                estopDelay = value;
            }

        }

        [VersionScope(Scope.MultiMode)]
        public int NumofAxes
        {
            get
            {
                // Read under mccAccessLocker; Initiate passes this count to CompensatorALECDatas.
                return MccInvoke(() => MccProxy.GetNumofAxis());
            }
        }

        [VersionScope(Scope.New)]
        public int NumofDeviceAxes
        {
            get
            {
                // Unlike NumofAxes, this read does not take mccAccessLocker.
                return MccProxy.GetNumofDeviceAxes();
            }
        }

        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public double T
        {
            get
            {
                // Read-only: T_Obj is built without a setter, so the value only ever comes from
                // the proxy.
                return MccInvoke(() => T_Obj.Value);
            }
        }

        [VersionScope(Scope.New)]
        internal ProxyPort<double> T_Obj { get; private set; }

        [VersionScope(Scope.MultiMode)]
        public uint UpSN
        {
            get
            {
                // Feedback sequence number from the proxy, read under the lock.
                return MccInvoke(() => MccProxy.GetFeedBackSN());
            }
        }

        /// <summary>
        /// Recomputed from LimitEstopDuration whenever that is set; 15 holds until the first
        /// assignment.
        /// </summary>
        [VersionScope(Scope.Reusable)]
        public int LimitEstopCycles = 15;
        private int limitEstopDuration = 3;

        [Param("Control")]
        [Attr("Name", "${LS:Param.EstopTime, 硬限位紧停持续时间}")]
        [Attr("Desc", "${LS:Param.Desc_EstopTime, 硬限位报警时紧停持续的时间。}")]
        [Attr("Unit", "s")]
        [Attr("Tag", "Manufacturer, MC")]
        [Attr("Check", "{ LE = 1, GE = 10 }")]
        [VersionScope(Scope.Reusable)]
        public int LimitEstopDuration
        {
            get { return limitEstopDuration; }
            set
            {
                // Negative durations are ignored; zero is accepted and gives zero cycles.
                if (value < 0)
                {
                    return;
                }

                limitEstopDuration = value;
                // Converts seconds into timer ticks with integer division: a duration of 3 with an
                // IdleInterval of 10 gives 3 * 1000 / 10 = 300 cycles, and 3 with 7 gives 428
                // after truncation.
                LimitEstopCycles = value * 1000 / (int)Runtime.Instance.Application.MajorTimer.IdleInterval;
            }

        }

        /// <summary>
        /// Buffered-mode FIFO limits; they reach the proxy only while bufferEnable is true.
        /// </summary>
        private int defaultFifoCount = 40;

        [VersionScope(Scope.MultiMode)]
        public int DefaultFifoCount
        {
            get { return defaultFifoCount; }
            set
            {
                // Valid range is 10..300; anything else is ignored without a warning.
                if (value < 10 || value > 300)
                    return;

                defaultFifoCount = value;

                // 隐式启用。
                if (bufferEnable)
                    MccInvoke(() => MccProxy.SetFifoLimit(defaultFifoCount, defaultCtrlFifoCount, true));
            }

        }

        private int defaultCtrlFifoCount = 40;

        [VersionScope(Scope.MultiMode)]
        public int DefaultCtrlFifoCount
        {
            get { return defaultCtrlFifoCount; }
            set
            {
                // Accepts 10..300: 9 is the last rejected value, matching MinDefaultCtrlFifoCount.
                if (value <= 9 || value > 300)
                    return;

                defaultCtrlFifoCount = value;

                // 隐式启用。
                if (bufferEnable)
                    MccInvoke(() => MccProxy.SetFifoLimit(defaultFifoCount, defaultCtrlFifoCount, false));
            }

        }

        /// <summary>
        /// Limits used while buffering is switched off; they are pushed only when bufferEnable is
        /// false.
        /// </summary>
        private int closedFifoCount = 5;

        [VersionScope(Scope.MultiMode)]
        public int ClosedFifoCount
        {
            get { return closedFifoCount; }
            set
            {
                // Accepts 1..300; zero or negative values are ignored.
                if (value <= 0 || value > 300)
                    return;

                closedFifoCount = value;

                // 隐式启用。
                if (!bufferEnable)
                    MccInvoke(() => MccInvoke(() => MccProxy.SetFifoLimit(closedFifoCount, closedCtrlFifoCount, true)));
            }

        }

        private int closedCtrlFifoCount = 2;

        [VersionScope(Scope.MultiMode)]
        public int ClosedCtrlFifoCount
        {
            get { return closedCtrlFifoCount; }
            set
            {
                if (value <= 0 || value > 300)
                    return;

                closedCtrlFifoCount = value;

                // 隐式启用。
                if (!bufferEnable)
                    MccInvoke(() => MccProxy.SetFifoLimit(closedFifoCount, closedCtrlFifoCount, false));
            }

        }

        /// <summary>
        /// Selects which pair of FIFO limits is live; true by default, so the default counts apply
        /// until BufferEnable is set false.
        /// </summary>
        private bool bufferEnable = true;

        [VersionScope(Scope.MultiMode)]
        public bool BufferEnable
        {
            get { return bufferEnable; }
            set
            {
                // Assigning the current value again does nothing, so the proxy is not called.
                if (bufferEnable == value)
                    return;

                // The pair for the new mode is pushed before the flag changes, so if SetFifoLimit
                // throws, bufferEnable keeps its old value; for example turning buffering off with
                // the defaults sends (5, 2).
                if (value)
                {
                    MccInvoke(() => MccProxy.SetFifoLimit(defaultFifoCount, defaultCtrlFifoCount, false));
                }
                else
                {
                    MccInvoke(() => MccProxy.SetFifoLimit(closedFifoCount, closedCtrlFifoCount, false));
                }

                bufferEnable = value;
            }
        }

        #endregion

        #region 无版本区分
        [VersionScope(Scope.New)]
        internal ProxyPort<int> ALECType_Obj { get; private set; }

        [Param("Machine")]
        [Attr("Name", "${LS:Param.NameALECType, 丝杠误差补偿方式}")]
        [Attr("Desc", "${LS:Param.DescALECType, 丝杠误差补偿方式选择。0: 不补偿；1: 仅反向间隙补偿；2: 反向间隙和单向补偿；3: 双向补偿。}")]
        [Attr("Tag", "Manufacturer, CC")]
        [Attr("Check", "{0, 1, 2, 3}")]
        [VersionScope(Scope.MultiMode)]
        [RTPLCCompatible]
        public int ALECType
        {
            get { return ALECType_Obj.Value; }
            // Forwarded to the port unchanged; this setter does no range check.
            set { ALECType_Obj.Value = value; }
        }

        #endregion

        #region 间隙补偿
        [VersionScope(Scope.MultiMode)]
        public int LockDelayTime(int index )
        {
            // Reads the same proxy value as LockTime.
            return MccInvoke(() => MccProxy.GetLockTime(index));
        }
        
        [VersionScope(Scope.MultiMode)]
        public void EnterEstop(int index)
        {
            MccInvoke(() =>
            {
                // Within one hold of the lock, the proxy enters estop for group index, then every
                // axis in Axes.Instance whose GroupIndex equals index gets HoldCmd set, so no
                // other MccInvoke call sees the state half applied.
                MccProxy.EnterEstop(index);

                for (int i=0;i< Axes.Instance.Length;++i)
                {
                    if(Axes.Instance[i].GroupIndex == index)
                    {
                        Axes.Instance[i].HoldCmd=true;
                    }
                }
            });
        }

        [VersionScope(Scope.MultiMode)]
        public void LeaveEstop(int index)
        {
            MccInvoke(() =>
            {
                // Reverse of EnterEstop: leaves estop, then clears HoldCmd on the same axes under
                // the same lock.
                MccProxy.LeaveEstop(index);

                for (int i = 0; i < Axes.Instance.Length; ++i)
                {
                    if (Axes.Instance[i].GroupIndex == index)
                    {
                        Axes.Instance[i].HoldCmd = false;
                    }
                }
            });
        }

        [VersionScope(Scope.MultiMode)]
        public int LockTime(int index)
        {
            return MccInvoke(() => MccProxy.GetLockTime(index));
        }
        #endregion

        #region 录制反馈轨迹
        [VersionScope(Scope.MultiMode)]
        public IntPtr ReadRawFeedbackCmd()
        {
            // Returns the proxy's pointer as is, read under the lock.
            return MccInvoke(() => MccProxy.ReadRawFeedbackCmd());
        }
        #endregion

        /// <summary>
        /// 初始化机床参数。
        /// </summary>
        private void InitializeMccData()
        {
            // Shared formatter, so every failure below is reported with the same localised prefix.
            Func<string, string> ErrorMsgFormat = (string errMessage) =>
            {
                return string.Format(Localizer.LS("Core.InitializeMccDataError", "初始化MCC参数的时候出现异常:{0}"), errMessage);
            };

            // 下层已废弃的版本
            if (VersionInfo.IsV5)
            {
                #region 在CLua状态机中运行Mcc.lua
                try
                {
                    // This Lua state is used only to parse Mcc.lua; values that must stay live are
                    // copied into the proxy and into the TableObject tree.
                    CLua lua = new CLua();

                    // Creates an empty Mcc table first, so the global exists as a table even when
                    // Mcc.lua is missing or does not define it.
                    CLuaDLL.DoString(lua.LuaState, "Mcc = {}");

                    if (File.Exists(MCC_Setting_File))
                    {
                        string luaContent = File.ReadAllText(MCC_Setting_File);
                        // A non-zero return means the chunk failed and its error message sits on
                        // the stack top; proxy ports are still created before returning, and the
                        // finally block gives MCCData an empty tree.
                        if (CLuaDLL.DoString(lua.LuaState, luaContent) != 0)//执行Mcc.lua
                        {
                            string msg = CLuaDLL.ToLString(lua.LuaState, -1);
                            Log.Error(ErrorMsgFormat(msg));
                            InitializeProxyPorts();

                            return;
                        }
                    }

                    // 申请Mcc中的数据到mcc proxy
                    CLuaDLL.GetGlobal(lua.LuaState, MCC_Setting_Name);
                    // The just-pushed Mcc global goes to the proxy through the locked ReadSetting
                    // overload with reset false, then WriteSetting writes the proxy's values back
                    // into it; the type check below looks for it at index 1.
                    ReadSetting(lua.LuaState);

                    // 重新写回mcc配置（在Reg-RT中加入）
                    WriteSetting(lua.LuaState);

                    // If Mcc is not a table, no tree is built and finally supplies an empty one.
                    if (CLuaDLL.LuaType(lua.LuaState, 1) != (int)CLuaDLL.LuaTypes.LUA_TTABLE)
                    {
                        InitializeProxyPorts();
                        return;
                    }

                    // The root of the mirrored tree is named and pathed Mcc; Binding walks the
                    // table at the stack top and attaches UpdateSetting to every level.
                    TableObject luaObj = new TableObject(MCC_Setting_Name, MCC_Setting_Name);
                    int gettop = CLuaDLL.LuaGetTop(lua.LuaState);
                    Binding(luaObj, lua, gettop); // 递归调用数据绑定TableObject
                    // Storing through MCCData casts MccProxy to MccProxyV5, which holds in this
                    // branch.
                    MCCData = luaObj;
                }
                catch (Exception ex)
                {
                    // Errors are logged with the shared prefix and rethrown, in which case
                    // InitializeProxyPorts is not reached.
                    Log.Error(ErrorMsgFormat(ex.Message));
                    throw;
                }
                finally
                {
                    // Ensures MCCData is not left null after this branch, whichever way it exits.
                    if (MCCData == null)
                    {
                        MCCData = new TableObject(MCC_Setting_Name, MCC_Setting_Name);
                    }
                }
                #endregion //#在CLua状态机中运行Mcc.lua 
            }

            else if(VersionInfo.IsV6)
            {
                // 直接读取MccWorkers.lua
                try
                {
                    CLua lua = new CLua();

                    // Without MccWorkers.lua nothing is read, and only the proxy ports are created
                    // at the end.
                    if (File.Exists(MCCK_Setting_File))
                    {
                        string luaContent = File.ReadAllText(MCCK_Setting_File);
                        if (CLuaDLL.DoString(lua.LuaState, luaContent) != 0)//执行MccWorkers.lua
                        {
                            string msg = CLuaDLL.ToLString(lua.LuaState, -1);
                            Log.Error(ErrorMsgFormat(msg));
                            InitializeProxyPorts();

                            return;
                        }
                        // The proxy receives the raw file text; the same chunk's Mcc.Shunt table
                        // is then read from the Lua state.
                        MccProxy.ReadSetting(luaContent);

                        ReadMccWorkersCfg(lua.LuaState);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ErrorMsgFormat(ex.Message));
                    throw;
                }

            }

            InitializeProxyPorts();
        }

        [VersionScope(Scope.New)]
        private void InitializeProxyPorts()
        {
            // Each port pairs a proxy getter, an optional setter and an address getter; EstopTime,
            // EnableRawFeedback, T and ALECType read and write only through these objects, so
            // those properties need this method to have run.
            this.EstopTime_Obj = new ProxyPort<int>(
                get_func: MccProxy.GetEstopTime,
                set_acts: MccProxy.SetEstopTime,
                getAddress: MccProxy.GetEstopTimeAddress);
            this.EnableRawFeedback_Obj = new ProxyPort<bool>(
                MccProxy.GetEnableRawFeedback,
                MccProxy.SetEnableRawFeedback,
                getAddress: MccProxy.GetEnableRawFeedbackAddress);
            // T gets no setter, which makes it read-only.
            this.T_Obj = new ProxyPort<double>(MccProxy.GetT, null, getAddress: MccProxy.GetTAddress);
            this.ALECType_Obj = new ProxyPort<int>(MccProxy.GetALECType, MccProxy.SetALECType, MccProxy.GetALECTypeAddress);
        }


        private void ReadMccWorkersCfg(IntPtr luaState)
        {
            // After these two calls the stack holds Mcc with Mcc.Shunt on top.
            CLuaDLL.GetGlobal(luaState, MCC_Setting_Name);
            CLuaDLL.GetField(luaState, -1, "Shunt");
            // A missing or non-table Shunt is logged, and no shunt is registered.
            if (!CLuaDLL.IsTable(luaState, -1))
            {
                Log.Error("ReadMccWorkersCfg(): stack top is not a zua table named Shunt.");
                CLuaDLL.Pop(luaState, 1);
                return;
            }

            // lua_next protocol: push nil as the first key; each step replaces it with a key and
            // value, and the value must be popped before the next step so the key is left for
            // continuation.
            CLuaDLL.LuaPushNil(luaState);
            while (CLuaDLL.LuaNext(luaState, -2) != 0)
            {
                // Each entry's key is the shunt name; entries whose value is not a table are
                // skipped.
                string shuntName = CLuaDLL.ToLString(luaState, -2);
                if (CLuaDLL.IsTable(luaState, -1))
                {
                    // Defaults for absent fields: no source (-1), no destinations, ratio 1.0,
                    // disabled.
                    int iSrcNo = -1;
                    List<int> destCoreNos = new List<int>();
                    double fRatio = 1.0;
                    bool bEnable = false;
                    CLuaDLL.LuaPushNil(luaState);
                    while (CLuaDLL.LuaNext(luaState, -2) != 0)
                    {
                        string key = CLuaDLL.ToLString(luaState, -2);
                        if (key == "Enable")
                        {
                            bEnable = CLuaDLL.ToBoolean(luaState, -1);
                        }
                        else if (key == "Ratio")
                        {
                            fRatio = CLuaDLL.ToNumber(luaState, -1);
                        }
                        else if (key == "SrcNo")
                        {
                            // A fractional SrcNo is truncated, so 2.7 becomes 2.
                            iSrcNo = (int)CLuaDLL.ToNumber(luaState, -1);
                        }
                        else if (key == "DestNo")
                        {
                            // DestNo is walked as a nested table; non-numeric elements are skipped
                            // and numbers are truncated to int.
                            CLuaDLL.LuaPushNil(luaState);
                            while (CLuaDLL.LuaNext(luaState, -2) != 0)
                            {
                                if (CLuaDLL.IsNumber(luaState, -1))
                                {
                                    int no = (int)CLuaDLL.ToNumber(luaState, -1);
                                    destCoreNos.Add(no);
                                }
                                CLuaDLL.Pop(luaState, 1);
                            }
                        }

                        CLuaDLL.Pop(luaState, 1);
                    }

                    // Example: Shunt = { A = { Enable = true, SrcNo = 2, DestNo = { 3, 4 }, Ratio
                    // = 0.5 } } registers AddShuntMap("A", 2, [3, 4], 0.5, true). If RTCNC, RTMCC
                    // or Shunt is null, the null-conditional chain drops the entry silently.
                    Bravevia.MotionControl.Device.Instance.RTCNC?.RTMCC?.Shunt?.AddShuntMap(shuntName, iSrcNo, destCoreNos, fRatio, bEnable);

                }
                // Pops the shunt entry's value, keeping its key for the outer lua_next.
                CLuaDLL.Pop(luaState, 1);
            }
            CLuaDLL.Pop(luaState, 1);
        }
        private bool UpdateSetting(string path, object oldValue, object newValue)
        {
            // Handler for TableObject.ItemChanged in the mirrored Mcc tree (oldValue is not used);
            // holding updateSettingLocker keeps concurrent edits from interleaving in settingLua.
            lock (updateSettingLocker)
            {
                bool ret = true;

                // Mcc is reset to an empty table each time, so the proxy is fed a table holding
                // just the edited path rather than the whole configuration.
                CLuaDLL.DoString(this.settingLua.LuaState, string.Format("{0}={1};", MCC_Setting_Name, "{}"));

                // Only int, double, bool and string values are written; anything else, such as a
                // float, makes the result false and skips the proxy update.
                var valueType = newValue.GetType();
                if (valueType.Equals(typeof(int)))
                    ret &= this.settingLua.SetValue(path, (int)newValue);
                else if (valueType.Equals(typeof(double)))
                    ret &= this.settingLua.SetValue(path, (double)newValue);
                else if (valueType.Equals(typeof(bool)))
                    ret &= this.settingLua.SetValue(path, (bool)newValue);
                else if (valueType.Equals(typeof(string)))
                {
                    string str = newValue.ToString();

                    ret &= this.settingLua.SetValue(path, str);
                }
                else
                    ret = false;

                if (ret)
                {
                    // On success Mcc is pushed, handed to the locked ReadSetting overload, and
                    // popped again to leave the stack balanced.
                    CLuaDLL.GetGlobal(settingLua.LuaState, MCC_Setting_Name);
                    ret &= ReadSetting(settingLua.LuaState);
                    CLuaDLL.Pop(settingLua.LuaState, 1);
                }

                return ret;
            }
        }
        private void Binding(TableObject table, CLua lua, int index)
        {
            #region 绑定TableObject里面更新了值后进行处理
            // Every level of the tree reports edits to UpdateSetting, not just the root.
            table.ItemChanged += UpdateSetting; //绑定
            #endregion

            #region 分析lua中table的内容，并添加到c#中定义的table对象中
            // index is an absolute stack position, so pushing key/value pairs above it does not
            // shift the table being walked.
            CLuaDLL.LuaPushNil(lua.LuaState);
            //gettop是最顶的位置。最顶上的是左侧的数。
            //这里用栈来操作，不是按照顺序(因为顺序对它来说可能会改变)。
            while (CLuaDLL.LuaNext(lua.LuaState, index) != 0)
            {
                object key = new object();

                //compute key
                CLuaDLL.LuaTypes keyType = (CLuaDLL.LuaTypes)CLuaDLL.LuaType(lua.LuaState, -2);
                // Numeric keys come back as double and string keys as string.
                if (keyType == CLuaDLL.LuaTypes.LUA_TNUMBER)
                {
                    key = CLuaDLL.ToNumber(lua.LuaState, -2);
                }
                else if (keyType == CLuaDLL.LuaTypes.LUA_TSTRING)
                {
                    key = CLuaDLL.ToLString(lua.LuaState, -2);
                }
                else
                {
                    continue;
                }

                //compute value
                CLuaDLL.LuaTypes dataType = (CLuaDLL.LuaTypes)CLuaDLL.LuaType(lua.LuaState, -1);
                // Booleans, numbers and strings become plain values (numbers always as double),
                // tables become child TableObjects, and nil or any other Lua type leaves value
                // null so nothing is added.
                object value = null;
                switch (dataType)
                {
                    case CLuaDLL.LuaTypes.LUA_TBOOLEAN:
                        value = CLuaDLL.ToBoolean(lua.LuaState, -1);
                        break;
                    case CLuaDLL.LuaTypes.LUA_TNUMBER:
                        value = CLuaDLL.ToNumber(lua.LuaState, -1);
                        break;
                    case CLuaDLL.LuaTypes.LUA_TSTRING:
                        value = CLuaDLL.ToLString(lua.LuaState, -1);
                        break;
                    case CLuaDLL.LuaTypes.LUA_TTABLE:
                        // Child paths follow Lua syntax: under Mcc, key 3 yields Mcc[3] and key
                        // Axis yields Mcc.Axis, so a value X inside the first element of Axis sits
                        // under path Mcc.Axis[1].
                        if (keyType == CLuaDLL.LuaTypes.LUA_TNUMBER)
                        {
                            int keyIndex = (int)(double)key;
                            TableObject childTable = new TableObject(table.Path + "[" + keyIndex.ToString() + "]", keyIndex);
                            value = childTable;
                        }
                        else
                        {
                            string strKey = (string)key;
                            TableObject childTable = new TableObject(table.Path + "." + strKey, strKey);
                            value = childTable;
                        }
                        // The child table is the current stack top, which is why LuaGetTop is
                        // passed as its index for the recursive walk.
                        Binding((TableObject)value, lua, CLuaDLL.LuaGetTop(lua.LuaState));//迭代获取下一层
                        break;
                    case CLuaDLL.LuaTypes.LUA_TNIL:
                        break;
                }

                if (value != null)
                {
                    table.AddTableItem(key, value);
                }

                // Popping only the value leaves the key on top for the next lua_next call.
                CLuaDLL.Pop(lua.LuaState, 1);//移除top堆的,index不变
            }
            #endregion //#分析lua中table的内容，并添加到c#中定义的table对象中
        }

        #region privates

        [VersionScope(Scope.MultiMode)]
        public bool ReadSetting(IntPtr lua, bool reset = false)
        {
            // Locked entry point used by InitializeMccData and UpdateSetting; reset defaults to
            // false.
            return MccInvoke(() => MccProxy.ReadSetting(lua, reset));
        }

        [VersionScope(Scope.MultiMode)]
        public bool WriteSetting(IntPtr lua)
        {
            // Locked write of the proxy's current settings into the given Lua state, used by
            // InitializeMccData right after reading them.
            return MccInvoke(() => MccProxy.WriteSetting(lua));
        }

        #endregion
    }
}
