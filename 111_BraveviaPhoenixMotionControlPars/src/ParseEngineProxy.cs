/*
 * Wraps a parse-engine pipeline that a Lua engine script creates, and sends each control call to
 * one of two back ends chosen by DeviceProxy.IsV5. The constructor asks Lua to build the pipeline,
 * keeps the native pipeline and last-worker handles, and turns a Lua-supplied table of native
 * function pointers into typed delegates. On V5, feed-rate, state and run control go through those
 * delegates, Lua functions or NccmdIssuer/Engine exports. On other versions they go to an
 * RTNccmdIssuer obtained through BindIssuer, or to CmdBroker exports for simulation. Non-V5 paths
 * that read Issuer need BindIssuer to have run first.
 */
using LuaNet;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bravevia.MotionControl;
using Bravevia.Phoenix.NcCore;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    using LogService = Bravevia.Phoenix.LogService.Log;

    /// <summary>
    /// 解释引擎的代理类型，作用主要是封装v5和v6的区别
    /// </summary>
    internal class ParseEngineProxy : IParseEngine, IDisposable
    {
        /// <summary>
        /// Command issuer bound per channel on non-V5 devices; it stays null until BindIssuer runs,
        /// and only non-V5 branches read it.
        /// </summary>
        private RTNccmdIssuer Issuer
        {
            get;
            set;
        }

        /// <summary>
        /// Exposes the last worker's native handle, the same value LastWorkerAddress returns.
        /// </summary>
        public IntPtr CmdIssuer => this.LastWorkerAddress;

        /// <summary>
        /// Raw native pointer taken from the "Read" entry of the Lua pointer table; it is set only
        /// on V5 and otherwise stays IntPtr.Zero.
        /// </summary>
        public IntPtr ReadPtr
        {
            get;
            private set;
        }

        /// <summary>
        /// Raw pointer from the "GetDownFifoCount" entry; like ReadPtr, it is assigned only on V5.
        /// </summary>
        public IntPtr GetDownFifoCountPtr
        {
            get;
            private set;
        }

        /// <summary>
        /// InitDelegates fills these delegates from native function pointers; the V5-only ones stay
        /// null on other versions, as does any whose key is missing from the table.
        /// </summary>
        private GetFrpDele getGXXFrp;
        private GetFrpDele getG00Frp;
        private GetG00Frp100Dele getG00Frp100;
        private SetFrpDele setG00Frp;
        private NccmdDiagnosis nccmdDiagnosis;
        private SetDirDele setDir;
        private SetG00Frp100Dele setG00Frp100;
        private SetHWGearStateDele setHWGearState;
        private SetFrpDele setGXXFrp;
        private PEDiagnosis peDiagnosis;
        /// <summary>
        /// Main engine script: it creates the pipeline and answers most Lua calls made by this
        /// class, and Dispose releases it.
        /// </summary>
        private readonly IEngineLua lua;
        /// <summary>
        /// Its raw LuaState is handed to the Lua SynSetting function.
        /// </summary>
        private readonly IEngineLua synDataLua;
        /// <summary>
        /// Its raw LuaState receives the debug launcher and the __setting chunk and is passed to
        /// PipelineInitialize.
        /// </summary>
        private readonly ICLua peLua;
        public IntPtr LastWorkerAddress => this.lastWorkerAddress;

        /// <summary>
        /// Handle for the whole pipeline, used by Reset and PipeLineIsIdle; calls aimed at a single
        /// worker use lastWorkerAddress instead.
        /// </summary>
        private readonly IntPtr pipelineAddress;
        private readonly IntPtr lastWorkerAddress;
        /// <summary>
        /// Native function pointers keyed by name, as returned by the Lua GetPointers call.
        /// </summary>
        private readonly Dictionary<string, object> dels;

        public ParseEngineProxy(string dir, IEngineLua lua, IEngineLua synDataLua, ICLua peLua)
        {
            this.lua = lua;
            this.synDataLua = synDataLua;
            this.peLua = peLua;

            // The major version reaches Lua before the pipeline is created, so it is already set
            // when CreateTaskPE runs.
            lua.CallLuaFunction("SetVersion", new object[] { DeviceProxy.MajorVersion }, 0);
            // CreateTaskPE returns two values: index 0 is the pipeline handle and index 1 is the
            // last worker's handle.
            var createObjects = lua.CallLuaFunction("CreateTaskPE", new object[] { dir }, 2);
            pipelineAddress = (IntPtr)createObjects[0];
            lastWorkerAddress = (IntPtr)createObjects[1];

            // A zero handle for either value means creation failed, so the constructor throws
            // instead of building a proxy with unusable handles.
            if (pipelineAddress == IntPtr.Zero || lastWorkerAddress == IntPtr.Zero)
            {
                throw new MotionControlException();
            }

            // The pointer table is fetched after the pipeline exists and before InitDelegates,
            // which reads every delegate from it.
            var dels = lua.CallLuaFunction("GetPointers", null, 1);
            this.dels = (Dictionary<string, object>)dels[0];
            this.InitDelegates();
        }

        /// <summary>
        /// Forwards to the main engine Lua only, never to synDataLua or peLua.
        /// </summary>
        public object[] CallLuaFunction(string function, object[] inparams, int outparams)
        {
            return this.lua.CallLuaFunction(function, inparams, outparams);
        }

        private void InitDelegates()
        {
            // These entries are V5-only. The direct casts of "Read" and "GetDownFifoCount" throw
            // KeyNotFoundException if a key is missing, while GetDelegate logs and returns null.
            if (DeviceProxy.IsV5)
            {
                this.ReadPtr = (IntPtr)this.dels["Read"];
                this.GetDownFifoCountPtr = (IntPtr)this.dels["GetDownFifoCount"];
                this.getGXXFrp = this.GetDelegate<GetFrpDele>("GetGXXFrp");
                this.getG00Frp = this.GetDelegate<GetFrpDele>("GetG00Frp");
                this.getG00Frp100 = this.GetDelegate<GetG00Frp100Dele>("GetG00Frp100");
                this.setG00Frp = this.GetDelegate<SetFrpDele>("SetG00Frp");
                this.setGXXFrp = this.GetDelegate<SetFrpDele>("SetGXXFrp");
                this.setHWGearState = this.GetDelegate<SetHWGearStateDele>("SetHWGearState");
                this.setG00Frp100 = this.GetDelegate<SetG00Frp100Dele>("SetG00Frp100");
                this.setDir = this.GetDelegate<SetDirDele>("SetDir");
                this.nccmdDiagnosis = this.GetDelegate<NccmdDiagnosis>("NccmdDiagnosis");
                this.getState = this.GetDelegate<GetState>("GetState");
            }
            // These four delegates are bound on every version.
            this.peDiagnosis = this.GetDelegate<PEDiagnosis>("Diagnosis");
            this.nativeFree = this.GetDelegate<NativeFree>("NativeFree");
            this.readUpNcCode = this.GetDelegate<ReadUpNcCodeDele>("ReadUpNcCode");
            this.pipeLineIsIdle = this.GetDelegate<PipeLineIsIdleDele>("IsIdle");
        }

        #region Methods

        private NativeFree nativeFree;
        /// <summary>
        /// Releases the last worker through the native NativeFree pointer. If that key was absent,
        /// the null-conditional turns this into a no-op.
        /// </summary>
        public void NativeFree()
        {
            ExternalModule.Invoke(() => this.nativeFree?.Invoke(this.lastWorkerAddress));
        }

        /// <summary>
        /// 中断当前管线的每一个解释引擎. 
        /// </summary>
        public bool PipeLineAbort()
        {
            // Lua returns one boolean telling whether the abort succeeded.
            var objs = CallLuaFunction("PipelineAbort", null, 1);
            return (bool)objs[0];
        }

        /// <summary>
        /// 重置解释引擎管线,清空管线所有数据. 
        /// </summary>
        public bool Reset()
        {
            // V5 resets natively through Engine's Reset on the pipeline handle; other versions ask
            // the Lua function PipelineReset.
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(
                    () => NativeMethods_V5.Reset(this.pipelineAddress));
            }

            var objs = this.lua.CallLuaFunction("PipelineReset", null, 1);
            return (bool)objs[0];
        }

        private ReadUpNcCodeDele readUpNcCode;
        /// <summary>
        /// Returns the pointer that native ReadUpNcCode yields for the last worker; the delegate is
        /// invoked directly, so the key must have been present.
        /// </summary>
        public IntPtr ReadUpNcCode()
        {
            return this.readUpNcCode(this.lastWorkerAddress);
        }

        private PipeLineIsIdleDele pipeLineIsIdle;
        /// <summary>
        /// The idle check asks about the whole pipeline handle, not the last worker.
        /// </summary>
        public bool PipeLineIsIdle()
        {
            return this.pipeLineIsIdle(this.pipelineAddress);
        }

        /// <summary>
        /// 初始化解释器管线.
        /// </summary>
        /// <param name="name">通道名称，用于生成调试字符串</param>
        public bool InitializePipeLine(string name)
        {
            // Debug injection turns on only when peLua has a state and AppDomain data
            // "ZuaDebugMode" is a value whose text parses as true, e.g. true or "True". Any other
            // value, or null, skips it.
            var isDbgEnable = AppDomain.CurrentDomain.GetData("ZuaDebugMode");
            if (peLua.LuaState != IntPtr.Zero && isDbgEnable != null && bool.TryParse(isDbgEnable.ToString(), out var enable) && enable)
            {
                // 如果设置的调试模式
                var inject = AppDomain.CurrentDomain.GetData("ZuaDebugString") as string;
                if (!string.IsNullOrWhiteSpace(inject))
                {
                    // The injected text is a format string; for name "CH1", every {0} becomes
                    // "CH1.PE".
                    var loadDebugString = string.Format(inject, name + ".PE");
                    // Defines a global Lua function that returns the formatted text as a
                    // long-bracket literal, so quotes and backslashes inside need no escaping.
                    var debugLauncher = "function GetZuaDebugString() return [[" + loadDebugString + "]] end";
                    LuaNet.CLuaDLL.DoString(this.peLua.LuaState, debugLauncher);
                }
            }


            // This runs after the injection, so GetZuaDebugString is already defined in the peLua
            // state passed here.
            var objs = CallLuaFunction("PipelineInitialize", new object[] { this.peLua.LuaState }, 1);
            return (bool)objs[0];
        }

        /// <summary>
        /// 尝试退后一步。（返回值用于判断是否需要加载反解LUA。）
        /// </summary>
        public bool CanBackWard()
        {
            // Only V5 asks Lua. Other versions report false, which tells the caller no reverse Lua
            // is needed.
            if (DeviceProxy.IsV5)
            {
                var backWardRst = this.lua.CallLuaFunction("CanBackWard", null, 1);
                return (bool)backWardRst[0];
            }
            return false;
        }

        /// <summary>
        /// 同步设置当前管线一些参数 主要是给Lua赋值，当前管线是指当前的执行引擎和 caller.
        /// </summary>
        public bool SynSetting(TaskType type)
        {
            // On non-V5 machining tasks this first publishes the issuer pointer to peLua. Lua
            // SynSetting then receives synDataLua's state.
            this.SetPeConfiguration(type);

            var synSetting = this.lua.CallLuaFunction("SynSetting", new object[] { this.synDataLua.LuaState }, 1);
            return (bool)synSetting[0];
        }

        /// <summary>
        /// 设置PE的一些关联参数，V6用lua对象传递。<para/>
        /// V5由lua调用C#的方式获得NccmdIssuer。
        /// </summary>
        public unsafe void SetPeConfiguration(TaskType type)
        {
            if (DeviceProxy.IsV5)
            {
                return;
            }

            // Only machining tasks get __setting, and Issuer must already be bound because its SW
            // pointer is read; other task types leave peLua unchanged.
            if (type == TaskType.Machining)
            {
                // The cast to ulong makes the interpolation write the address as a plain decimal
                // integer, which the Lua chunk stores as NccmdIssuerSW inside __setting.CmdBroker.
                var model = $@"__setting={{
                                CmdBroker={{NccmdIssuerSW = {(ulong)this.Issuer.SW.Pointer}}};
                            }};";
                LuaNet.CLuaDLL.DoString(this.peLua.LuaState, model);

                // Pushes the global __setting onto the peLua stack and queries the type of the top
                // slot (-1).
                LuaNet.CLuaDLL.GetGlobal(this.peLua.LuaState, "__setting");
                LuaNet.CLuaDLL.LuaType(this.peLua.LuaState, -1);
            }
        }

        /// <summary>
        /// V5 reads through the native getter on the last worker and returns its success flag;
        /// other versions copy Issuer.SW.G00Frp and return true.
        /// </summary>
        public bool GetG00Frp(ref double value)
        {
            if (DeviceProxy.IsV5)
            {
                return this.getG00Frp(this.lastWorkerAddress, ref value);
            }

            value = this.Issuer.SW.G00Frp;
            return true;
        }

        /// <summary>
        /// Same split as GetG00Frp, reading the GXX feed-rate value.
        /// </summary>
        public bool GetGXXFrp(ref double value)
        {
            if (DeviceProxy.IsV5)
            {
                return this.getGXXFrp(this.lastWorkerAddress, ref value);
            }

            value = this.Issuer.SW.GXXFrp;
            return true;
        }

        /// <summary>
        /// V5 setters return the native success flag; non-V5 setters call Issuer and report true
        /// whatever it did.
        /// </summary>
        public bool SetG00Frp(double value)
        {
            if (DeviceProxy.IsV5)
            {
                return this.setG00Frp(this.lastWorkerAddress, value);
            }

            this.Issuer.SetG00Frp(value);
            return true;
        }

        public bool SetGXXFrp(double value)
        {
            if (DeviceProxy.IsV5)
            {
                return this.setGXXFrp(this.lastWorkerAddress, value);
            }

            this.Issuer.SetGXXFrp(value);
            return true;
        }

        /// <summary>
        /// Same pattern for the hardware gear state.
        /// </summary>
        public bool SetHWGearState(bool value)
        {
            if (DeviceProxy.IsV5)
            {
                return this.setHWGearState(this.lastWorkerAddress, value);
            }

            this.Issuer.SetHWGearState(value);
            return true;
        }

        /// <summary>
        /// On non-V5, the flag comes from Issuer.SW.IsG00Frp100.
        /// </summary>
        public bool GetG00Frp100(ref bool value)
        {
            if (DeviceProxy.IsV5)
            {
                return this.getG00Frp100(this.lastWorkerAddress, ref value);
            }

            value = this.Issuer.SW.IsG00Frp100;
            return true;
        }

        /// <summary>
        /// This overload works only on V5, through Lua Map with the given state. Other versions
        /// return true at once, and the int[] overload maps their axes.
        /// </summary>
        public bool Map(IntPtr luastate)
        {
            if (DeviceProxy.IsV5)
            {
                var objs = this.CallLuaFunction("Map", new object[] { luastate }, 1);
                return (bool)objs[0];
            }
            return true;
        }

        public bool SetG00Frp100(bool value)
        {
            if (DeviceProxy.IsV5)
            {
                return this.setG00Frp100(this.lastWorkerAddress, value);
            }

            this.Issuer.SetG00Frp100(value);
            return true;
        }

        /// <summary>
        /// SetDir has no non-V5 path and returns false there.
        /// </summary>
        public bool SetDir(int value)
        {
            if (DeviceProxy.IsV5)
            {
                return this.setDir(this.lastWorkerAddress, value);
            }
            return false;
        }

        private GetState getState;
        /// <summary>
        /// getState is bound only on V5; within this class, only GetNcCmdIssuerState's V5 branch
        /// calls it.
        /// </summary>
        public int GetState()
        {
            return this.getState(this.lastWorkerAddress);
        }

        public PEDSC PEDiagnosis()
        {
            // If "Diagnosis" was absent from the pointer table, the zero-initialised PEDSC comes
            // back unchanged; otherwise native code fills it by ref.
            var dsc = new PEDSC();
            this.peDiagnosis?.Invoke(this.lastWorkerAddress, ref dsc);
            return dsc;
        }

        /// <summary>
        /// On V6 the issuer diagnoses itself; on V5 the native hook does.
        /// </summary>
        public NCCMD_DSC NccmdDiagnosis()
        {
            // dsc starts zeroed; on V5 a missing native hook leaves it that way.
            var dsc = new NCCMD_DSC();
            if (DeviceProxy.IsV5)
            {
                this.nccmdDiagnosis?.Invoke(this.lastWorkerAddress, ref dsc);
                return dsc;
            }
            var rt = this.Issuer.Diagnosis();
            // Copying field by field lets both versions hand callers the same NCCMD_DSC layout.
            dsc.State = rt.State;
            dsc.PECtrCmd = rt.PECtrCmd;
            dsc.WriteNotify = rt.WriteNotify;
            dsc.ReadNotify = rt.ReadNotify;
            dsc.UpFifoFreeCount = rt.UpFifoFreeCount;
            dsc.UpFifoCount = rt.UpFifoCount;
            dsc.DownFifoFreeCount = rt.DownFifoFreeCount;
            dsc.DownFifoCount = rt.DownFifoCount;
            dsc.IsMccActive = rt.IsMccActive;
            dsc.CurFrp = rt.CurFrp;
            dsc.UserG00Frp = rt.UserG00Frp;
            dsc.UserGXXFrp = rt.UserGXXFrp;
            return dsc;
        }

        /// <summary>
        /// Turns a named pointer into a typed delegate. A missing key logs an inner message and
        /// returns null instead of throwing.
        /// </summary>
        private TDelegate GetDelegate<TDelegate>(string key)
            where TDelegate : Delegate
        {
            if (!this.dels.ContainsKey(key))
            {
                LogService.Inner("尝试获取委托对象失败，Key:" + key + " 不存在！");
                return default;
            }

            // The table value is unboxed as IntPtr, so each entry must hold a boxed IntPtr.
            return ExternalModule.Invoke(() => (TDelegate)
                Marshal.GetDelegateForFunctionPointer((IntPtr)this.dels[key], typeof(TDelegate)));
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Disposes lua and synDataLua only when called through Dispose(); peLua is not touched
        /// here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.synDataLua?.Dispose();
                this.lua?.Dispose();
            }
        }

        /// <summary>
        /// V5 starts through the NccmdIssuer export "Start" on the last worker, and V6 machining
        /// runs Issuer. Every other case, including V6 simulation, reports true without starting
        /// anything.
        /// </summary>
        public bool Run(TaskType taskType)
        {
            if (DeviceProxy.IsV5)
            {
                return NativeMethods_V5.Run(this.lastWorkerAddress);
            }

            if (DeviceProxy.IsV6 && taskType == TaskType.Machining)
            {
                return this.Issuer.Run();
            }

            return true;
        }

        /// <summary>
        /// Non-V5 passes the axis map and count to the issuer; V5 does nothing here. Both return
        /// true.
        /// </summary>
        public bool Map(int[] map, int axisCount)
        {
            if (!DeviceProxy.IsV5)
            {
                this.Issuer.Map(map, axisCount);
            }

            return true;
        }

        public int NumOfAxis
        {
            get
            {
                if (DeviceProxy.IsV5)
                {
                    // Lua numbers arrive boxed as double, so they must be unboxed to double before
                    // narrowing; unboxing straight to int would throw. A Lua value of 3 arrives as
                    // 3.0 and returns 3.
                    var results = this.CallLuaFunction("GetNumberOfAxis", null, 1);
                    return (int)(double)results[0];
                }
                return this.Issuer.AxisCount;
            }
        }

        public void SetSingleFlag(int flag)
        {
            // Lua is told first on every version; non-V5 also sets the same flag on the issuer.
            this.CallLuaFunction("SetSingleFlag", new object[] { flag }, 0);

            if (!DeviceProxy.IsV5)
            {
                ExternalModule.Invoke(() => this.Issuer.SetSingleFlag(flag));
            }
        }

        public NcCmdIssuerState GetNcCmdIssuerState()
        {
            if (DeviceProxy.IsV5)
            {
                // The native integer is cast straight to the enum, so its codes must match
                // NcCmdIssuerState's numeric values.
                var rst = this.GetState();
                return (NcCmdIssuerState)rst;
            }

            return (NcCmdIssuerState)this.Issuer.State;
        }

        /// <summary>
        /// V5 returns the Lua Continue result. Non-V5 machining reruns the issuer, simulation calls
        /// ContinueSimu and logs on failure, and any other task type returns true.
        /// </summary>
        public bool Continue(TaskType taskType)
        {
            if (DeviceProxy.IsV5)
            {
                var returns = this.CallLuaFunction("Continue", null, 1);
                if (!(bool)returns[0])
                {
                    return false;
                }
            }
            else
            {
                if (taskType == TaskType.Machining)
                {
                    return this.Issuer.Run();
                }
                else if (taskType == TaskType.Simulation)
                {
                    var rst = ExternalModule.Invoke(() => NativeMethods_V6.ContinueSimu(this.LastWorkerAddress));
                    if (!rst)
                    {
                        LogService.Error(Localizer.LS("Channel.PE.Simulation.Continue.Failed", "仿真继续失败"));
                        return false;
                    }
                }
            }
            return true;
        }

        public bool Pause(TaskType taskType, IssuerPauseReason reason)
        {
            if (DeviceProxy.IsV5)
            {
                // The reason goes to Lua as its int value; the non-V5 branch casts it to
                // PauseReason, so both enums must share numeric values.
                var returns = CallLuaFunction("Pause", new object[] { (int)reason }, 1);
                if (!(bool)returns[0])
                {
                    return false;
                }
            }
            else
            {
                if (taskType == TaskType.Machining)
                {
                    return this.Issuer.Pause((PauseReason)reason);
                }
                else if (taskType == TaskType.Simulation)
                {
                    var rst = ExternalModule.Invoke(() => NativeMethods_V6.PauseSimu(this.LastWorkerAddress));
                    if (!rst)
                    {
                        LogService.Error(Localizer.LS("Channel.PE.Simulation.Pause.Failed", "仿真暂停失败"));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// On V5, isAbort is passed to native Stop. For non-V5 machining it picks Issuer.Abort over
        /// Issuer.Stop, and simulation ignores it.
        /// </summary>
        public bool Stop(TaskType taskType, bool isAbort)
        {
            if (DeviceProxy.IsV5)
            {
                return ExternalModule.Invoke(() => NativeMethods_V5.Stop(this.lastWorkerAddress, isAbort));
            }

            if (taskType == TaskType.Machining)
            {
                if (isAbort)
                {
                    return this.Issuer.Abort();
                }
                else
                {
                    return this.Issuer.Stop();
                }
            }
            else if (taskType == TaskType.Simulation)
            {
                var rst = ExternalModule.Invoke(() => NativeMethods_V6.StopSimu(this.LastWorkerAddress));
                if (!rst)
                {
                    LogService.Error(Localizer.LS("Channel.PE.Simulation.Stop.Failed", "仿真停止失败"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Must run before any non-V5 call that reads Issuer; on V5 it does nothing and Issuer
        /// stays null.
        /// </summary>
        public void BindIssuer(int channelId, int numOfAxis)
        {
            if (!DeviceProxy.IsV5)
            {
                this.Issuer = DeviceProxy.RTCNC.BindNccmdIssuer(channelId, numOfAxis);
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// V5 exports: Run binds to the native "Start" entry, Reset lives in the Engine library on
        /// the pipeline handle, and I1 marshals each one-byte native bool result.
        /// </summary>
        private class NativeMethods_V5
        {
            public const string DLL_CMDISSUER = "NccmdIssuer";

            [DllImport(DLL_CMDISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, EntryPoint = "Start")]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool Run([In] IntPtr handle);

            [DllImport(DLL_CMDISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, EntryPoint = "Stop")]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool Stop([In] IntPtr handle, [In] bool isAbort);

            [DllImport(dllName: "Engine", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, EntryPoint = "Reset")]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool Reset([In] IntPtr handle);
        }

        /// <summary>
        /// V6 simulation controls exported by CmdBroker; each takes the last worker's handle and
        /// returns a one-byte bool.
        /// </summary>
        private class NativeMethods_V6
        {
            public const string DLL_CMDISSUER = "CmdBroker";


            [DllImport(DLL_CMDISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, EntryPoint = "StopSimu")]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool StopSimu([In] IntPtr handle);

            [DllImport(DLL_CMDISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, EntryPoint = "ContinueSimu")]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool ContinueSimu([In] IntPtr handle);

            [DllImport(DLL_CMDISSUER, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false, EntryPoint = "PauseSimu")]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool PauseSimu([In] IntPtr handle);
        }
        #endregion
    }
}
