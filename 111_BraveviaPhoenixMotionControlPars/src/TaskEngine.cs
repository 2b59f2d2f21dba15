/*
 * Wraps a parse engine whose work runs through Lua calls and native buffers, and drives one task
 * run through start, pause, continue and stop. Public control methods take lockObject, push a
 * request to the engine, then block on one of four ManualResetEvents until the engine confirms the
 * state change. A long-running pump task reads codes from the engine's up buffer and hands each
 * one to NcCodeDispatcher; ProcessCode turns notify codes into an IssuerState. UpdateState then
 * maps that IssuerState to a ParseEngineState, signals the matching events and raises
 * StateChanged. The pump only polls after StartPump wakes it, and a flag set by Stop lets it
 * refresh the state once the buffer is empty.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.ParseEngine.Diagnostics;
using Bravevia.Phoenix.MotionControl.ParseEngine.Properties;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.NcCore;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    public class TaskEngine : IDisposable, IChannelDiagnosticData<TaskEngineState>, ICmdContext
    {
        /// <summary>
        /// Length in milliseconds of each wait slice in a non-forced Stop, and also the number of
        /// slices: 100 slices of 100 ms gives about 10 seconds before Stop gives up waiting.
        /// </summary>
        private const int STOP_TIMEOUT_INTERVAL_VALUE = 100;
        private const string CONFIG_PATH = "TaskEngine.lua";
        /// <summary>
        /// Milliseconds that Dispose waits for the pump task to finish.
        /// </summary>
        private const int waitTimeToStop = 10000;
        private readonly ManualResetEvent continueWaitEvent;
        private readonly IParseEngine parseEngine;
        private readonly ManualResetEvent pauseWaitEvent;
        private readonly ManualResetEvent startWaitEvent;
        private readonly ManualResetEvent stopWaitEvent;
        private readonly object lockObject = new object();
        private ICmdAdapter cmdAdapter;
        private bool disposed;
        public NativeFree NativeFree;
        private TaskEngineState taskEngineState;
        /// <summary>
        /// Pump wait in milliseconds: -1 blocks until stopPumpEvent is set, 10 polls the up buffer
        /// every 10 ms, and 0 is used during shutdown.
        /// </summary>
        private int interval = -1;
        private volatile ParseEngineState state;
        /// <summary>
        /// Keeps the pump loop running; Dispose clears it to end the loop.
        /// </summary>
        private bool enable = true;
        private Task pumpTask;
        private TaskType taskType;
        /// <summary>
        /// Folder of the executing assembly, with forward slashes and a trailing "/". If the folder
        /// can't be resolved, the null-conditional gives null and the value is just "/".
        /// </summary>
        private static readonly string curDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)?.Replace('\\', '/') + "/";

        /// <summary>
        /// Builds the default engine: a Lua engine loaded from TaskEngine.lua in the assembly
        /// folder, a second Lua engine, and a native Lua proxy.
        /// </summary>
        public TaskEngine(string name) : this(name, new ParseEngineProxy(curDir, new EngineLua(curDir + CONFIG_PATH, false), new EngineLua(true), new CLuaProxy()))
        {
        }

	/// <summary>
	/// Set to 1 by Stop when it returns early or fails. The pump resets it to 0 and calls
	/// UpdateState once the up buffer is empty.
	/// </summary>
	private int needSelfUpdate;

	/// <summary>
	/// Wakes the pump from its wait. It is auto-reset, so each Set releases one wait.
	/// </summary>
	private AutoResetEvent stopPumpEvent;

	/// <summary>
	/// ProcessCode is subscribed before the pump starts. Because interval is -1, the pump's first
	/// wait blocks until StartPump or DisposePumpTask sets stopPumpEvent.
	/// </summary>
	internal TaskEngine(string name, IParseEngine parseEngine)
        {
            Name = name;
            startWaitEvent = new ManualResetEvent(false);
            stopWaitEvent = new ManualResetEvent(false);
            pauseWaitEvent = new ManualResetEvent(false);
            continueWaitEvent = new ManualResetEvent(false);
            stopPumpEvent = new AutoResetEvent(false);
            NcCodeDispatcher += ProcessCode;
            this.parseEngine = parseEngine;
            pumpTask = TaskHelper.DefaultFactory.StartNew(PumpCommand, TaskCreationOptions.LongRunning);
        }

        #region properites

        private bool IsPipelineIdle => parseEngine.PipeLineIsIdle();

        public int NumOfAxis => parseEngine.NumOfAxis;

        /// <summary>
        /// Refreshes the fields of the stored taskEngineState from the issuer state, both engine
        /// diagnoses and the current State on every call, then returns it.
        /// </summary>
        public TaskEngineState GetDiagnosticData()
        {
            taskEngineState.IssuerState = IssuerState;
            taskEngineState.NccmdState = NccmdDiagnosis();
            taskEngineState.PEState = Diagnosis();
            taskEngineState.ParseEngineState = State;
            return taskEngineState;
        }

        /// <summary>
        /// Always reports true; the setter ignores its value.
        /// </summary>
        public bool IsAuto
        {
            get { return true; }
            set { }
        }

        #endregion

        #region public methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void BindIssuer(int channelId, int numOfAxis)
        {
            parseEngine.BindIssuer(channelId, numOfAxis);
        }

        /// <summary>
        /// Passes the pipeline name (this engine's Name) and the channel name to Lua before the
        /// pipeline is set up.
        /// </summary>
        public bool Initialization(string chName)
        {
            parseEngine.CallLuaFunction("SetPipeLineName", new object[]{ Name }, 0);
            parseEngine.CallLuaFunction("SetChannelName", new object[] { chName }, 0);
            return InitializePipeLine();
        }

        /// <summary>
        /// Refused while the pipeline is busy, so a program isn't replaced during a run. The Lua
        /// function returns one boolean result.
        /// </summary>
        public bool LoadTaskFile(string fileName)
        {
            lock (lockObject)
            {
                if (!IsPipelineIdle)
                {
                    return false;
                }
                object[] result = parseEngine.CallLuaFunction("LoadTaskFile", new object[] { fileName }, 1);
                return (bool)result[0];
            }
        }

        public bool UnLoad()
        {
            lock (lockObject)
            {
                object[] result = parseEngine.CallLuaFunction("UnLoad", null, 1);
                return (bool)result[0];
            }
        }

        /// <summary>
        /// Sends the program text together with its byte count in the system default encoding.
        /// </summary>
        public bool LoadTaskMemory(string code)
        {
            lock (lockObject)
            {
                if (!IsPipelineIdle)
                {
                    return false;
                }
                object[] result = parseEngine.CallLuaFunction("LoadTaskMemory", new object[] { code, System.Text.Encoding.Default.GetByteCount(code) }, 1);
                return (bool)result[0];
            }
        }

        /// <summary>Starts a run; from/to: the first and last line of the program it goes over (0: its first / its last).</summary>
        public bool Start(TaskType type, ICmdAdapter adapter = null, uint from = 0, uint to = 0)
        {
            Tracing.Info($"TaskEngine.{Name}.Start,Current state is {State},IsPipelineIdle is {IsPipelineIdle}");
            lock (lockObject)
            {
                Tracing.Info($"TaskEngine.{Name}.Start,enter lockobject");
                // Order matters here: the configuration is set in CheckStart, and the adapter is
                // attached before the run starts, so that codes from the run reach it.
                if (!CheckStart(type)) return false;
                SetAdapter(adapter);
                return StartWork(type, from, to);
            }
        }
        
        private bool CheckStart(TaskType type)
        {
            // Only an Idle engine with an idle pipeline may start.
            if (State != ParseEngineState.Idle) return false;
            if (!IsPipelineIdle) return false;
            // The configuration is for the task about to start (taskType still holds the last one).
            parseEngine.SetPeConfiguration(type);
            return true;
        }

        private bool StartWork(TaskType type, uint from, uint to)
        {
            // Reset before the run so that only the next switch to Running (UpdateState on a Start
            // notify) releases the wait below.
            startWaitEvent.Reset();
            if (!parseEngine.Run(type))
            {
                Tracing.Log($"TaskEngine.{Name}.StartWork.Run failed!");
                return false;
            }
            // from and to go to the Lua Start function; per the summary, 0 means the program's
            // first or last line.
            object[] objects = parseEngine.CallLuaFunction("Start", new object[] { (int)type, from, to }, 1);
            if (!(bool)objects[0])
            {
                Log.Error(Resources.R_LuaPEPipeLineStartFailed);
                return false;
            }
            // Stores the task type for later Stop, Pause and Continue calls, and wakes the pump so
            // it can read the Start notify.
            StartPump(type);
            Tracing.Info($"TaskEngine.{Name}.Start,startWaitEvent.WaitOne Start");
            // Waits with no timeout while still holding lockObject. The pump thread doesn't take
            // this lock, so it can still set the event; a forced Stop or Dispose also releases it.
            startWaitEvent.WaitOne(); //pipeline start up.
            Tracing.Info($"TaskEngine.{Name} startWaitEvent.WaitOne End");
            return true;
        }

        /// <summary>
        /// stopMark records which early exit was taken. Any value above 0 makes the finally block
        /// ask the pump for a state refresh, so State catches up with an IssuerState that may not
        /// have changed through a notify.
        /// </summary>
        public bool Stop(bool isForce)
        {
            int stopMark = 0;
            try
            {
                Tracing.Info($"TaskEngine.{Name}.Stop,current State is {State},IssuerState is {IssuerState},isForce is {isForce}");
                // The forced path skips the lock and releases every waiting Start, Pause, Continue
                // and Stop call before it asks the engine to stop.
                if (isForce)
                {
                    //ignore PE current state.
                    pauseWaitEvent.Set();
                    stopWaitEvent.Set();
                    startWaitEvent.Set();
                    continueWaitEvent.Set();
                    if (!parseEngine.Stop(taskType, isForce))
                    {
                        Tracing.Log($"TaskEngine.{Name}.Stop failed,isForce is true");
                        // When the forced stop fails, the issuer is marked Abort; the self update
                        // then maps that to Idle.
                        IssuerState = IssuerState.Abort;
                        stopMark = 1;
                        return false;
                    }
                    PipeLineAbort();
                    return true;
                }
                lock (lockObject)
                {
                    Tracing.Info($"TaskEngine.{Name}.Stop,enter lockobject");
                    if (IssuerState == IssuerState.StopException)
                        Tracing.Info($"TaskEngine.{Name}.Stop,IssuerState:{IssuerState},ParseEngineState:{State}");
                    // Reset before the stop request, so that only the Idle switch caused by this
                    // stop ends the wait.
                    stopWaitEvent.Reset();
                    
                        NcCmdIssuerState ncCmdIssuerState = parseEngine.GetNcCmdIssuerState();
                    // For issuer states 4 through 6, the stop is refused on V5 devices and for
                    // Normal tasks; other task types continue to the stop request.
                    if ((int)ncCmdIssuerState >= 4 && (int)ncCmdIssuerState <= 6)
                    {
                        stopMark = 2;
                        if (DeviceProxy.IsV5)  return false;
                        
                        if (taskType == TaskType.Normal) return false;
                    }
                    bool stopCmdPushed = parseEngine.Stop(taskType, false);
                    if (stopCmdPushed)
                    {
                        int innerWaitCount = 0;
                        Tracing.Log($"TaskEngine.{Name}.Stop,WaitOne.start,currentState is {State}");
                        // Waits in 100 ms slices. If State is already Idle while the event is
                        // still unset, the method returns false. After 100 slices it logs
                        // diagnostics and returns true anyway.
                        while (!stopWaitEvent.WaitOne(STOP_TIMEOUT_INTERVAL_VALUE))
                        {
                            if (State == ParseEngineState.Idle)
                            {
                                stopMark = 3;
                                return false;
                            }

                            innerWaitCount++;
                            if (innerWaitCount >= STOP_TIMEOUT_INTERVAL_VALUE)
                            {
                                ncCmdIssuerState = parseEngine.GetNcCmdIssuerState();
                                Tracing.Log($"TaskEngine.{Name}.Stop timeout,PEState:{ncCmdIssuerState},PEDSC:{Diagnosis()},NccmdDSC:{NccmdDiagnosis()}");
                                break;
                            }
                        }

                        Tracing.Info($"{Name}.WaitOne.end");
                    }
                    else
                    {
                        Tracing.Log($"TaskEngine.{Name}.Stop failed,isForce is false");
                        // When the stop command can't be pushed, the issuer is marked StopNormal,
                        // which the self update maps to Idle.
                        IssuerState = IssuerState.StopNormal;
                        stopMark = 4;
                        return false;
                    }
                    return true;
                }
            }
            finally
            {
                if (stopMark > 0)
                {
                    Tracing.Log($"TaskEngine.{Name}.Stop finally StopMark:{stopMark}");
                    // Read and cleared by ReadUpNcCode on the pump thread, hence the atomic write.
                    Interlocked.Exchange(ref needSelfUpdate, 1);
                }
            }
        }

        /// <summary>
        /// Only a Running engine can pause. The wait for the pause runs outside the lock and lasts
        /// at most 60 seconds; true is returned even if that wait times out.
        /// </summary>
        public bool Pause(IssuerPauseReason reason = IssuerPauseReason.Pause)
        {
            Tracing.Info($"TaskEngine.{Name}.Pause,current state is {State},IssuerPauseReason is {reason}");
            lock (lockObject)
            {
                Tracing.Info($"TaskEngine.{Name}.Pause,enter lockobject");
                if (State != ParseEngineState.Running) return false;
                pauseWaitEvent.Reset();
                if (!parseEngine.Pause(taskType, reason))
                {
                    Tracing.Log($"TaskEngine.{Name}.Pause failed!");
                    return false;
                }
            }
            // Set by UpdateState when the state becomes Pause or Idle.
            pauseWaitEvent.WaitOne(60000);
            return true;
        }

        public bool CanBackWard()
        {
            return parseEngine.CanBackWard();
        }

        /// <summary>
        /// Only a Paused engine can continue. The confirmation wait has no timeout and is released
        /// when UpdateState reaches Running.
        /// </summary>
        public bool Continue()
        {
            Tracing.Info($"TaskEngine.{Name}.Continue,current state is {State}");
            lock (lockObject)
            {
                Tracing.Info($"TaskEngine.{Name}.Continue,enter lockobject");
                if (State != ParseEngineState.Pause) return false;
                continueWaitEvent.Reset();
                Tracing.Info($"TaskEngine.{Name}.Continue,current state is {State}");
                bool result = parseEngine.Continue(taskType);
                if (!result)
                {
                    Tracing.Log($"TaskEngine.{Name}.Continue failed!");
                    return false;
                }
            }
            continueWaitEvent.WaitOne();
            return true;
        }

        public bool SynSetting()
        {
            return parseEngine.SynSetting(taskType);
        }

        public void SetPeConfiguration()
        {
            parseEngine.SetPeConfiguration(taskType);
        }

        public bool InitializePipeLine()
        {
            return parseEngine.InitializePipeLine(Name);
        }

        public bool ResetPipeLine()
        {
            // Reset is only called while the pipeline is idle; otherwise the result is false and
            // nothing is reset.
            return IsPipelineIdle && parseEngine.Reset();
        }

        /// <summary>
        /// Returns the Lua result cast from double to int, because the Lua call hands numbers back
        /// as double.
        /// </summary>
        public int ReplaceWorker(string fileName, string fileType)
        {
            // An "eng" file that IsEng55x accepts is handed to Lua as type "nc".
            if (fileType == "eng" && SafeNativeMethods.IsEng55x(fileName))
            {
                fileType = "nc";
            }
            object[] objects = parseEngine.CallLuaFunction("ReplaceWorker", new object[] { fileType }, 1);
            return (int)(double)objects[0];
        }
        public PEDSC Diagnosis()
        {
            return parseEngine.PEDiagnosis();
        }

        public NCCMD_DSC NccmdDiagnosis()
        {
            return parseEngine.NccmdDiagnosis();
        }

        /// <summary>
        /// A null adapter or the adapter already attached leaves things as they are; otherwise the
        /// old adapter is detached before the new one is attached.
        /// </summary>
        private void SetAdapter(ICmdAdapter adapter)
        {
            if (adapter == null || cmdAdapter == adapter)
            {
                return;
            }
            cmdAdapter?.Detach(this);
            cmdAdapter = adapter;
            cmdAdapter.Attach(this);
        }

        private bool PipeLineAbort()
        {
           return parseEngine.PipeLineAbort();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Only the disposing path does work: it stops the run, detaches the adapter, ends the
        /// pump, releases all waiters and then frees the engine and events. The finalizer path only
        /// marks the object disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                Stop(false);
                cmdAdapter?.Detach(this);
                DisposePumpTask();
                // Releases any thread still blocked in Start, Stop, Pause or Continue before the
                // events are disposed.
                SetWaitEvent();
                DisposePeAndWaitEvent();
            }
            disposed = true;
        }

        private void DisposePeAndWaitEvent()
        {
            // Asks Lua to delete the task engine before the engine object itself is disposed.
            parseEngine.CallLuaFunction("DeleteTaskPE", null, 0);
            parseEngine?.Dispose();
            stopPumpEvent?.Dispose();
            startWaitEvent?.Dispose();
            stopWaitEvent?.Dispose();
            pauseWaitEvent?.Dispose();
            continueWaitEvent?.Dispose();
        }

        private void DisposePumpTask()
        {
            // Unsubscribed first, so codes drained during shutdown are no longer processed.
            NcCodeDispatcher -= ProcessCode;
            //tell cmd dispatcher to quit while loop.
            enable = false;
            // A zero interval makes any later WaitOne return at once, and the Set below wakes a
            // wait that is already blocked, so the loop sees enable == false.
            interval = 0;
            stopPumpEvent.Set();
            try
            {
                // Waits at most waitTimeToStop ms; a timeout is only logged, and the field is
                // cleared either way.
                if (!pumpTask.Wait(waitTimeToStop))
                    Log.Inner(Name + ",wait pumpTask to stop timeout.");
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
        }

        private void SetWaitEvent()
        {
            startWaitEvent.Set();
            stopWaitEvent.Set();
            pauseWaitEvent.Set();
            continueWaitEvent.Set();
        }

        #endregion

        #region impl of ITaskEngine

        public string Name { get; set; }

        public IssuerState IssuerState { get; set; }

        public ParseEngineState State
        {
            get
            {
               return state;
            }
            set
            {
                 state = value;
            }
        }

        public event EventHandler<EngineStateChangedEventArg> StateChanged;

        public Action<IntPtr> NcCodeDispatcher { get; set; }

        public double G00Frp
        {
            get
            {
                var frp = 0.0;
                parseEngine.GetG00Frp(ref frp);
                return frp;
            }
            set {parseEngine.SetG00Frp(value);}
        }
        public double GXXFrp
        {
            get
            {
                var frp = 0.0;
                parseEngine.GetGXXFrp(ref frp);
                return frp;

            }
            set { parseEngine.SetGXXFrp(value); }
        }
        public bool IsEnterHWGear { set { parseEngine.SetHWGearState(value); } }

        public bool IsG00Frp100
        {
            get { bool isG00 = false; parseEngine.GetG00Frp100(ref isG00); return isG00; }
            set { parseEngine.SetG00Frp100(value); }
        }


        public bool SetDir(int dir)
        {
            return parseEngine.SetDir(dir);
        }

        public IntPtr ReadPtr => parseEngine.ReadPtr;

        //channel get fifo count. TaskEngine push ptr.
        public IntPtr GetDownFifoCountPtr => parseEngine.GetDownFifoCountPtr;

        [Obsolete("Map(Intptr) has been deprecated, please use Map(int[], int) after Phoenix 6.0")]
        [VersionScope(Scope.LessThan6_0)]
        public bool Map(IntPtr luastate)
        {
            return parseEngine.Map(luastate);
        }

        [VersionScope(Scope.SixOrLater)]
        public bool Map(int[] map, int axisCount)
        {
            return parseEngine.Map(map, axisCount);
        }

        public void SetSingleFlag(int flag)
        {
            parseEngine.SetSingleFlag(flag);
        }

        public IntPtr CmdIssuer => parseEngine.LastWorkerAddress;

        public void ReSetModInfo()
        {
        }
        #endregion

        #region Pump Command

        /// <summary>
        /// On V5 devices a Simulation task doesn't wake the pump, so the interval keeps its earlier
        /// value; in all other cases the pump polls every 10 ms.
        /// </summary>
        private void StartPump(TaskType type)
        {
            taskType = type;
            if (DeviceProxy.IsV5)
            {
                if(type != TaskType.Simulation)
                {
                    interval = 10;
                    stopPumpEvent.Set();
                }
            }
            else
            {
                interval = 10;
                stopPumpEvent.Set();
            }
        }

        /// <summary>
        /// Returns the pump to blocking waits until the next StartPump.
        /// </summary>
        private void StopPump()
        {
            interval = -1;
        }

        /// <summary>
        /// Each pass waits for up to interval ms (or until woken) and then drains the up buffer. An
        /// exception ends the loop for good and triggers an abort and a forced stop.
        /// </summary>
        private void PumpCommand()
        {
            try
            {
                Tracing.Info($"TEP.{Name} stopPumpEvent.PumpCommand interval is {interval} ms.");
                do
                {
                    stopPumpEvent.WaitOne(interval);
                    ReadUpNcCode();
                } while (enable);
            }
            catch (Exception ex)
            {
                Log.Error(Resources.R_UpBufferDispatchAbnormal, Resources.R_AbnormalInfo + ex.Message + ex.StackTrace);
                ErrorHandle();
            }
            finally
            {
                Tracing.Info($"TEP.{Name} exit while loop with enable {enable}");
            }
        }

        /// <summary>
        /// Hands every pending code to the dispatcher until the engine returns IntPtr.Zero. Only
        /// when the buffer is empty is a pending self update from Stop consumed: it is cleared
        /// atomically from 1 to 0, so UpdateState runs once per request.
        /// </summary>
        public void ReadUpNcCode()
        {
            var ptruser = IntPtr.Zero;
            while(true)
            {
                ptruser = parseEngine.ReadUpNcCode();
                if (ptruser==IntPtr.Zero)
                {
                    if (Interlocked.CompareExchange(ref needSelfUpdate, 0, 1)==1)
                    {
                        UpdateState();
                        return;
                    }
                    break;
                }
                RaiseCodeDispatcher(ptruser);
            }
        }

        /// <summary>
        /// Used after a failure on the pump thread: aborts the pipeline, then force-stops, which
        /// releases all waiters.
        /// </summary>
        private void ErrorHandle()
        {
            PipeLineAbort();
            Stop(true);
        }

        /// <summary>
        /// The delegate is copied to a local so that a concurrent unsubscribe can't null it between
        /// the check and the call. Exceptions from the handler, including the idle timeout in
        /// CheckAndWaitEngineIdle, go to ErrorHandle.
        /// </summary>
        private void RaiseCodeDispatcher(IntPtr ptr)
        {
            try
            {
                Action<IntPtr> handler = NcCodeDispatcher;
                if (handler != null)
                {
                    handler(ptr);
                }
            }
            catch (Exception ex)
            {
                Log.Error(Resources.R_HandleUpBufferAbnormal, Resources.R_AbnormalInfo + ex.Message + ex.StackTrace);
                ErrorHandle();
            }
        }

        /// <summary>
        /// The first int of the native buffer selects the code type. For notify codes the same
        /// buffer is read as an NcNotify, and MsgId with Reason chooses the new IssuerState.
        /// UpdateState then runs for every notify, including ones whose IssuerState didn't change.
        /// </summary>
        private unsafe void ProcessCode(IntPtr ptr)
        {
            NcCode code = (NcCode)(*(int*) ptr.ToPointer());
            if (code == NcCode.Notify)
            {
                NcNotify* notify = (NcNotify*) ptr.ToPointer();
                switch ((Notify)notify->MsgId)
                {
                    case Notify.Pausing:
                        IssuerState = IssuerState.Pausing;
                        break;
                    case Notify.PausedM0:
                        IssuerState = IssuerState.PausedM00;
                        break;
                    case Notify.PausedM1:
                        IssuerState = IssuerState.PausedM01;
                        break;
                    case Notify.PausedSBL:
                        IssuerState = IssuerState.PausedSbl;
                        break;
                    case Notify.ResumeRuning:
                        IssuerState = IssuerState.Continue;
                        break;
                    case Notify.Resumed:
                        IssuerState = IssuerState.RunNormal;
                        break;
                    case Notify.PauseBackEnd:
                        IssuerState = IssuerState.PauseBackEnd;
                        break;
                    case Notify.PauseExt1:
                        IssuerState = IssuerState.PauseExt1;
                        break;
                    case Notify.Paused:
                        int reason = notify->Reason;
                        // Reasons other than 0, 1 and 2 leave IssuerState unchanged.
                        switch (reason)
                        {
                            case 0:
                                 IssuerState = IssuerState.PausedNormal;
                                break;
                            case 1:
                                IssuerState = IssuerState.PausedStop;
                                break;
                            case 2:
                                IssuerState = IssuerState.PausedAbort;
                                break;
                        }
                        break;
                    // On Stopped, polling is slowed back to blocking, the pipeline is aborted, and
                    // each known reason waits for the pipeline to go idle before the matching stop
                    // state is set; an unknown reason leaves IssuerState as it was.
                    case Notify.Stopped:
                        Tracing.Info($"TEP.{Name}.StopPump,current state is {State}");
                        StopPump();
                        Tracing.Info($"TEP.{Name}.PipeLineAbort start,current state is {State}");
                        PipeLineAbort();
                        Tracing.Info($"TEP.{Name}.PipeLineAbort end,current state is {State}");
                        switch (notify->Reason)
                        {
                            case 0:
                                //pipeline check.
                                if (!IsPipelineIdle)
                                    CheckAndWaitEngineIdle();
                                IssuerState = IssuerState.StopNormal;
                                break;
                            case 2:
                                if (!IsPipelineIdle)
                                    CheckAndWaitEngineIdle();
                                IssuerState = IssuerState.StopInterrupt;
                                break;
                            case 3:
                                if (!IsPipelineIdle)
                                    CheckAndWaitEngineIdle();
                                IssuerState = IssuerState.Abort;
                                break;
                            case 1:
                                if (!IsPipelineIdle)
                                    CheckAndWaitEngineIdle();
                                IssuerState = IssuerState.StopException;
                                break;
                            case 4:
                                if (!IsPipelineIdle)
                                    CheckAndWaitEngineIdle();
                                IssuerState = IssuerState.StopCommand;
                                //re-set mod info.
                                ReSetModInfo();
                                break;
                            default:
                                Tracing.Info("TEP." + Name + " Get NcCode MsgId:" + string.Format("{0} out of IssuerEndReason:{1}", (Notify)notify->MsgId, notify->Reason) + " and do nothing.");
                                break;
                        }
                        break;
                    case Notify.Start:
                        IssuerState = IssuerState.RunNormal;
                        break;
                }
                Tracing.Log($"TEP.{Name} Get NcCode MsgId:{(Notify)notify->MsgId}" + $",set IssuerState:{IssuerState}");
                UpdateState();
            }
            if (code == NcCode.SynSetting)
            {
                SynSetting();
            }
        }

        /// <summary>
        /// Wait until pipeline is idle,cost maximum 15 seconds.
        /// </summary>
        private void CheckAndWaitEngineIdle()
        {
            // Polls every 20 ms and throws after 750 polls. The exception reaches
            // RaiseCodeDispatcher, which aborts and force-stops.
            int innerWaitCount = 0;
            while (!IsPipelineIdle)
            {
                innerWaitCount++;
                Thread.Sleep(20);
                if (innerWaitCount > 750)
                    throw new Exception(Resources.R_PipeLineExitTimeOut);
            }
        }

        /// <summary>
        /// An IssuerState that maps to Invalid changes nothing and raises no event. Any other
        /// result is stored and reported, even when it equals the old state.
        /// </summary>
        private void UpdateState()
        {
            ParseEngineState oldState = State;
            ParseEngineState newState = InferPEStateByIssuerState();
            switch (newState)
            {
                case ParseEngineState.Invalid:
                    return;
                case ParseEngineState.Idle:
                    // Idle releases both a pending Stop and a pending Pause.
                    State = newState;
                    //stop wait.
                    stopWaitEvent.Set();
                    pauseWaitEvent.Set();
                    break;
                case ParseEngineState.Running:
                    State = newState;
                    // Running confirms both a Start and a Continue.
                    startWaitEvent.Set();
                    continueWaitEvent.Set();
                    break;
                case ParseEngineState.Pause:
                    State = newState;
                    pauseWaitEvent.Set();
                    break;
                default:
                    State = newState;
                    break;
            }
            Tracing.Log($"TEP.{Name}.State change from {oldState} to {newState}");
            RaiseStateChanged(oldState, newState);
        }

        /// <summary>
        /// Issuer states not listed in any case stay Invalid, so UpdateState ignores them.
        /// </summary>
        private ParseEngineState InferPEStateByIssuerState()
        {
            ParseEngineState state = ParseEngineState.Invalid;
            switch (IssuerState)
            {
                case IssuerState.First:
                case IssuerState.StopNormal:
                case IssuerState.StopInterrupt:
                case IssuerState.StopException:
                case IssuerState.StopCommand:
                case IssuerState.Abort:
                    state = ParseEngineState.Idle;
                    break;
                case IssuerState.RunNormal:
                case IssuerState.Pausing:
                case IssuerState.Continue:
                case IssuerState.Stoping:
                case IssuerState.Ready:
                    state = ParseEngineState.Running;
                    break;
                case IssuerState.PausedNormal:
                case IssuerState.PausedM00:
                case IssuerState.PausedM01:
                case IssuerState.PausedSbl:
                case IssuerState.PauseBackEnd:
                case IssuerState.PauseExt1:
                    state = ParseEngineState.Pause;
                    break;
            }
            return state;
        }

        private void RaiseStateChanged(ParseEngineState olsstate, ParseEngineState newState)
        {
            EventHandler<EngineStateChangedEventArg> handler = StateChanged;
            if (handler != null)
            {
                handler(this, new EngineStateChangedEventArg(olsstate, newState));
            }
        }
        #endregion

        #region dtor

        ~TaskEngine()
        {
            Dispose(false);
        }

        #endregion
    }

    /// <summary>
    /// Carries the state before and after a transition to StateChanged subscribers.
    /// </summary>
    public class EngineStateChangedEventArg : EventArgs
    {
        public EngineStateChangedEventArg(ParseEngineState oldState, ParseEngineState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public ParseEngineState NewState { get; set; }

        public ParseEngineState OldState { get; set; }
    }
}
