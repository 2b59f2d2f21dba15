/*
 * Reads upward NC code blocks on a background pump task into one unmanaged buffer and passes each
 * block to the CodeDispatcher delegate, while deriving the engine state from the issuer state and
 * raising StateChanged. Construction does the version-dependent setup (on V5, the command adapter
 * and the Lua data script), allocates the buffer and creates the pump task without starting it.
 * Initialize attaches to the adapter and then starts the pump, and StartPump and StopPump change
 * how long the pump waits between passes. Most public calls forward to Issuer. Dispose ends the
 * loop, waits for the task, and releases the Lua state, Issuer and the buffer.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using LuaNet;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.MotionControl.ParseEngine.Properties;
using Bravevia.Phoenix.NcCore;
using Axes = Bravevia.Phoenix.MotionControl.Core.Axes;
namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    public abstract partial class ManualEngineBase : IDisposable
    {
        /// <summary>
        /// Dispose cancels this token, and the pump checks it before every read so that a long run
        /// of reads stops.
        /// </summary>
        private readonly CancellationTokenSource pumpTaskCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// On V5 this lock keeps the Sync, GetGlobal, read and Pop steps on the shared dataLua
        /// stack from interleaving between threads.
        /// </summary>
        private readonly object readSettingLocker = new object();

        /// <summary>
        /// Makes any second Dispose call do nothing.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Keeps the outer do-while loop of PumpCommand running; only Dispose clears it.
        /// </summary>
        private bool enable = true;

        /// <summary>
        /// Unmanaged block of BUFFER_SIZE bytes, reused for every read, so each read overwrites the
        /// block a dispatcher saw before; it is freed in Dispose.
        /// </summary>
        private IntPtr codeBuffer;

        /// <summary>
        /// Set true while a block is being dispatched and false at the start of each pass;
        /// CheckAndWaitUpCodeIdle polls it.
        /// </summary>
        protected bool IsPumpBuzy;

        protected IManualIssuer Issuer;
        public Action<IntPtr> CodeDispatcher;

        protected EngineLua dataLua;

        public string Name;

        /// <summary>
        /// Timeout in milliseconds for stopPumpEvent.WaitOne: -1 blocks until the event is set, 10
        /// polls every 10 ms; it starts at -1, so the pump sleeps until StartPump or Dispose.
        /// </summary>
        protected int interval = -1;

        protected object pumpLocker = new object();

        protected Task pumpTask;

        protected AutoResetEvent stopPumpEvent;

        /// <summary>
        /// Size of codeBuffer, also passed to ReadUpNcCode as its limit.
        /// </summary>
        protected const int BUFFER_SIZE = 1024;

        [VersionScope(Scope.V5)]
        protected ICmdAdapter cmdAdapter;

        protected object switchObject = new object();
        public ManualEngineBase(string name)
        {
            P_Ctor(name);
            ManualEngineBaseCtor(name);
        }

        private void ManualEngineBaseCtor(string name)
        {
            Name = name;
            // The task is created but not started; Initialize starts it, so no code is read before
            // initialization succeeds.
            pumpTask = new Task(PumpCommand, pumpTaskCancellationTokenSource.Token, TaskCreationOptions.LongRunning);
            stopPumpEvent = new AutoResetEvent(false);
            codeBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(BUFFER_SIZE);
            State = ParseEngineState.Idle;
            IssuerState = IssuerState.First;
            // ProcessCode is the handler subscribed by default; Dispose removes it.
            CodeDispatcher += ProcessCode;
        }

        /// <summary>
        /// this(name) has already set cmdAdapter to MCC.Instance on V5, and this body then replaces
        /// it with the given adapter; on other versions the argument is ignored.
        /// </summary>
        [VersionScope(Scope.V5)]
        public ManualEngineBase(ICmdAdapter cmdAdapter, string name) : this(name)
        {
            if (DeviceProxy.IsV5)
            {
                this.cmdAdapter = cmdAdapter;
            }
        }

        public IssuerState IssuerState { get; internal set; }
        public ParseEngineState State { get; set; }
        [VersionScope(Scope.V1)]
        public string SettingData { get; set; } = string.Empty;

        #region public interface
        protected virtual ICmdContext CmdContext => Issuer;
        protected virtual ICodeContext CodeContext => Issuer;

        internal bool MapString(string mapString)
        {
            return P_MapString(mapString);
        }

        [VersionScope(Scope.V5)]
        public bool Initialization(string chName)
        {
            return P_Initialization(chName);
        }

        /// <summary>
        /// The pump starts only if P_Initialize succeeds, and since a Task can be started only
        /// once, this should be called once per instance.
        /// </summary>
        public virtual bool Initialize(CLua lua)
        {
            if (!P_Initialize(lua)) return false;
            pumpTask.Start();
            return true;
        }

        [VersionScope(Scope.Unified)]
        public bool ReadSetting()
        {
            return P_ReadSetting();
        }

        /// <summary>
        /// Any exception from the issuer is logged as a warning and turned into false.
        /// </summary>
        [VersionScope(Scope.V5)]
        public bool WriteSetting(IntPtr luastate)
        {
            try
            {
                return Issuer.WriteSetting(luastate);
            }
            catch (Exception ex)
            {
                Log.Warning(Resources.R_InEParaReadAbnormal + ex.Message);
                return false;
            }
        }

        public bool SetFrp(double frp)
        {
            return Issuer.SetFrp(frp);
        }

        /// <summary>
        /// frp starts at 0.0, so the caller gets 0.0 if the issuer leaves it unchanged.
        /// </summary>
        public double GetFrp()
        {
            var frp = 0.0;
            Issuer.GetFrp(ref frp);
            return frp;
        }

        public bool SetFrp(int index, double frp)
        {
            return Issuer.SetFrp(index, frp);
        }

        [VersionScope(Scope.V5)]
        public bool Map(CLua lua)
        {
            // Passes the raw Lua state; P_MapString pushes the __setting table onto it before
            // calling this.
            return ((ICmdContext)Issuer).Map(lua.LuaState);
        }

        [VersionScope(Scope.V1)]
        public virtual bool Map(int[] map, int axisCount)
        {
            return Issuer.Map(map, axisCount);
        }

        public double GetFrp(int index)
        {
            var frp = 0.0;
            Issuer.GetFrp(index, ref frp);
            return frp;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Polls every 20 ms and throws once i reaches 11, that is after about 220 ms of the pump
        /// still dispatching.
        /// </summary>
        protected virtual void CheckAndWaitUpCodeIdle()
        {
            int i = 0;
            while (IsPumpBuzy)
            {
                i++;
                Thread.Sleep(20);
                if (i > 10)
                {
                    throw new Exception(Resources.R_UpBufferBusy);
                }
            }
        }

        /// <summary>
        /// interval is set before the event so that a pump blocked with timeout -1 wakes and then
        /// polls every 10 ms.
        /// </summary>
        protected void StartPump()
        {
            interval = 10;
            stopPumpEvent.Set();
        }

        /// <summary>
        /// The next WaitOne blocks until the event is set again; a pass already running still
        /// drains all readable code.
        /// </summary>
        protected virtual void StopPump()
        {
            interval = -1;
        }

        protected virtual bool IsStarting
        {
            get;
            set;
        }

        /// <summary>
        /// Called after each drain pass; it does nothing here.
        /// </summary>
        protected virtual void CleanUpForReadUpNcCode()
        {
        }

        [VersionScope(Scope.Unified)]
        protected virtual void Dispose(bool disposing)
        {
            if (disposed) return;
            if (disposing)
            {
                // enable is cleared before the event is set, so the woken loop leaves after its
                // current pass.
                enable = false;
                stopPumpEvent.Set();

                P_Dispose();

                pumpTaskCancellationTokenSource?.Cancel();
                //wait pump thread end
                if (pumpTask != null)
                {
                    try
                    {

                        int retryCount = 0;
                        // Logs after about 21 × 5 ms ≈ 105 ms and keeps waiting until the pump has
                        // stopped.
                        while (pumpTask.Status == TaskStatus.Running)
                        {
                            Thread.Sleep(5);
                            retryCount++;
                            if (retryCount == 21)
                            {
                                Log.Inner("Manual Engine Base", Resources.R_BufferFreedFailed);
                            }
                        }
                        // If the task was never started, its status is Created, the wait is
                        // skipped and Task.Dispose throws InvalidOperationException, which the
                        // catch logs.
                        pumpTask.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Log.Inner(ex.Message, ex.StackTrace);
                    }
                    finally
                    {
                        pumpTask = null;
                    }
                    CodeDispatcher -= ProcessCode;
                }
                dataLua?.Dispose();
                stopPumpEvent?.Dispose();
                stopPumpEvent = null;
                Issuer?.Dispose();
                Issuer = null;
                pumpTaskCancellationTokenSource?.Dispose();
            }
            // This runs outside the disposing branch, so the finalizer path also frees the
            // unmanaged buffer.
            if (codeBuffer != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(codeBuffer);
                codeBuffer = IntPtr.Zero;
            }
            disposed = true;
        }

        protected virtual void HandleError()
        {
            Issuer.Abort();
        }

        /// <summary>
        /// Groups issuer states into Idle, Running or Pause, for example PausedM01 gives Pause; any
        /// other value gives Invalid, which UpdateState ignores.
        /// </summary>
        protected ParseEngineState InferPEStateByIssuerState()
        {
            var peState = ParseEngineState.Invalid;
            switch (IssuerState)
            {
                case IssuerState.First:
                case IssuerState.StopNormal:
                case IssuerState.StopInterrupt:
                case IssuerState.StopException:
                case IssuerState.StopCommand:
                case IssuerState.Abort:
                    peState = ParseEngineState.Idle;
                    break;
                case IssuerState.RunNormal:
                case IssuerState.Pausing:
                case IssuerState.Continue:
                case IssuerState.Stoping:
                case IssuerState.Ready:
                    peState = ParseEngineState.Running;
                    break;
                case IssuerState.PausedNormal:
                case IssuerState.PausedM00:
                case IssuerState.PausedM01:
                case IssuerState.PausedSbl:
                    peState = ParseEngineState.Pause;
                    break;
                default:
                    break;
            }

            return peState;
        }

        /// <summary>
        /// Exceptions from any handler are caught here, logged, the issuer is aborted and
        /// UpCodePumpExcepting is raised with null args; the pump then keeps reading.
        /// </summary>
        protected void RaiseCodeDispatcher(IntPtr ptr)
        {
            try
            {
                CodeDispatcher?.Invoke(ptr);
            }
            catch (Exception ex)
            {
                Log.Error(Resources.R_HandleUpBufferAbnormal, Resources.R_AbnormalInfo + ex.Message + ex.StackTrace);
                HandleError();
                if (UpCodePumpExcepting != null)
                {
                    UpCodePumpExcepting(this, null);
                }

            }
        }

        /// <summary>
        /// Example: State is Running and the issuer is StopNormal, so State becomes Idle and
        /// StateChanged(Running, Idle) is raised; equal or Invalid states raise nothing.
        /// </summary>
        public void UpdateState()
        {
            ParseEngineState oldState = this.State;
            ParseEngineState currentState = InferPEStateByIssuerState();
            if (currentState == ParseEngineState.Invalid)
            {
                return;
            }

            if (oldState != currentState)
            {
                State = currentState;
                RaiseStateChanged(oldState, currentState);
            }
        }

        protected void RaiseStateChanged(ParseEngineState oldState, ParseEngineState newState)
        {
            StateChanged?.Invoke(this, new EngineStateChangedEventArg(oldState, newState));
        }

        public event EventHandler<EngineStateChangedEventArg> StateChanged;
        #endregion methods
        /// <summary>
        /// Each pass marks the pump idle, waits up to interval, then reads and dispatches blocks
        /// until ReadUpNcCode returns false or cancellation is requested; an exception outside
        /// dispatch ends the thread after the abort and the event.
        /// </summary>
        private void PumpCommand()
        {
            try
            {
                do
                {
                    IsPumpBuzy = false;
                    stopPumpEvent.WaitOne(interval);

                    while (!pumpTaskCancellationTokenSource.IsCancellationRequested &&
                           CodeContext.ReadUpNcCode(codeBuffer, BUFFER_SIZE))
                    {
                        IsPumpBuzy = true;
                        RaiseCodeDispatcher(codeBuffer);
                    }
                    CleanUpForReadUpNcCode();

                } while (enable);
            }
            catch (Exception ex)
            {
                Log.Error(Resources.R_UpBufferDispatchAbnormal, Resources.R_AbnormalInfo + ex.Message + ex.StackTrace);
                HandleError();
                if (UpCodePumpExcepting != null)
                {
                    UpCodePumpExcepting(this, null);
                }
            }
        }

        #region implement IDisposable interface
        /// <summary>
        /// Standard dispose pattern; the finalizer is suppressed once everything is released.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion implement IDisposable interface

        public event EventHandler UpCodePumpExcepting;

        /// <summary>
        /// Frees only codeBuffer, because with disposing false the managed members are skipped.
        /// </summary>
        ~ManualEngineBase()
        {
            Dispose(false);
        }

        [VersionScope(Scope.V1)]
        public virtual void BindIssuer(int channelId, int numOfAxis)
        {
            Issuer.BindIssuer(channelId, numOfAxis);
        }

        #region version dependent implement

        /// <summary>
        /// On V5, for example "1,2,3" becomes "__setting = { 1,2,3 };" (the doubled braces are
        /// literal), runs in a temporary Lua state, and its table is pushed, mapped and popped;
        /// otherwise the string is parsed into an array sized to the axis count.
        /// </summary>
        private bool P_MapString(string mapString)
        {
            if (DeviceProxy.IsV5)
            {
                mapString = string.Format("__setting = {{ {0} }};", mapString);
                using (CLuaProxy lua = new CLuaProxy())
                {
                    CLuaDLL.DoString(lua.LuaState, mapString);
                    CLuaDLL.GetGlobal(lua.LuaState, "__setting");
                    var result = Map(lua);
                    CLuaDLL.Pop(lua.LuaState, 1);
                    return result;
                }
            }

            var map = new int[Axes.Instance.Length];
            if (!ConvertHelper.ConvertMapToList(mapString, ref map))
            {
                return false;
            }

            return Map(map, map.Length);
        }

        private bool P_Initialization(string chName)
        {
            if (DeviceProxy.IsV5)
            {
                // Backslashes are escaped before quotes so that the added backslashes are not
                // doubled; a'b gives ChannelName = 'a\'b', and null gives an empty name.
                var escapedName = (chName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
                dataLua.DoString(string.Format("ChannelName = '{0}'", escapedName));
            }
            return true;
        }

        /// <summary>
        /// On V5, Sync runs in the data script, the global Setting is pushed for the issuer to
        /// read, and then it is popped to restore the stack; otherwise the issuer parses
        /// SettingData and res carries its message.
        /// </summary>
        private bool P_ReadSetting()
        {
            try
            {
                if (DeviceProxy.IsV5)
                {
                    lock (readSettingLocker)
                    {
                        dataLua.CallLuaFunction("Sync", null, 1);
                        dataLua.GetGlobal("Setting");
                        var result = Issuer.ReadSetting(dataLua.LuaState);
                        dataLua.Pop(1);
                        return result;
                    }
                }
                else
                {
                    if (!Issuer.ReadSetting(SettingData, out string res))
                    {
                        Log.Warning(Resources.R_JogEParaUpdateAbnormal + res);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warning(Resources.R_JogEParaUpdateAbnormal + ex.Message);
                return false;
            }

            return true;
        }

        private void P_Ctor(string name)
        {
            if (DeviceProxy.IsV5)
            {
                cmdAdapter = MCC.Instance;
                // For example name "Jog" loads JogEngineData.lua from the assembly's folder, with
                // the path written using forward slashes.
                var enginePath = name + "EngineData.lua";
                var absolutKernelPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Replace('\\', '/') + "/";
                dataLua = new EngineLua(absolutKernelPath + enginePath, true);
            }
        }

        private bool P_Initialize(CLua lua)
        {
            if (DeviceProxy.IsV5)
            {
                // On V5 the pump is not started unless the attach succeeds.
                if (!cmdAdapter.Attach(CmdContext))
                {
                    return false;
                }
            }
            return true;
        }

        private void P_Dispose()
        {
            if (DeviceProxy.IsV5)
            {
                // Detaches the same CmdContext that P_Initialize attached.
                cmdAdapter.Detach(CmdContext);
            }
        }
        #endregion version dependent implement

    }
}
