using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.MotionControl.Protocol;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// A channel task whose requests (SendRequest) are carried out in order on its own work thread, so the
    /// caller never waits for the engine.
    /// </summary>
    public abstract class TaskBase : IDisposable
    {
        private readonly BlockingCollection<KeyValuePair<AsynchRequestIssuerType, string>> requests =
            new BlockingCollection<KeyValuePair<AsynchRequestIssuerType, string>>();

        protected TaskBase(string name)
        {
            new Thread(Work) { IsBackground = true, Name = name }.Start();
        }

        protected void SendRequest(AsynchRequestIssuerType type, string argument = null)
        {
            if (!requests.IsAddingCompleted)
            {
                requests.Add(new KeyValuePair<AsynchRequestIssuerType, string>(type, argument));
            }
        }

        protected abstract void Execute(AsynchRequestIssuerType type, string argument);

        private void Work()
        {
            foreach (var request in requests.GetConsumingEnumerable())
            {
                try
                {
                    Execute(request.Key, request.Value);
                }
                catch (Exception ex)
                {
                    Log.Error(request.Key + ": " + ex.Message, ex.StackTrace);
                }
            }
        }

        public virtual void Dispose()
        {
            requests.CompleteAdding();
        }
    }

    /// <summary>What a task runs: the program file or the memory code.</summary>
    public class TaskInfo
    {
        public string FileName { get; internal set; }

        /// <summary>Folder of the program loaded last (kept after an unload: where to open the next one).</summary>
        public string FolderPath { get; internal set; } = string.Empty;

        /// <summary>Extension of the program, lower case without the dot ("nc", "g").</summary>
        public string FileType => System.IO.Path.GetExtension(FileName ?? string.Empty).TrimStart('.').ToLowerInvariant();

        /// <summary>First and last line of the program its next run goes over (set by the pre-analysis to the whole program;
        /// 0: from the first / to the last). A run takes them: the runs after it go over the whole program.</summary>
        public uint From { get; set; }

        public uint To { get; set; }

        public string Code { get; set; }
    }

    /// <summary>
    /// The auto task of a channel over its task engine (the parse pipeline bound to the channel's NC issuer).
    /// </summary>
    public partial class EngineTask
    {
        private readonly TaskEngine engine;
        private TaskState state = TaskState.Idle;

        public EngineTask(int channelId, int numOfAxis) : base("EngineTask" + channelId)
        {
            engine = new TaskEngine("Channel" + channelId + ".Auto");
            engine.BindIssuer(channelId, numOfAxis);
            engine.Initialization("Channel" + channelId);
            engine.StateChanged += Engine_StateChanged;
            engine.NcCodeDispatcher += ptr => NccmdDispatch?.Invoke(ptr);
        }

        public IssuerType IssuerType { get; set; }

        /// <summary>Every entry the engine's up-buffer delivers.</summary>
        public Action<IntPtr> NccmdDispatch;

        public TaskInfo Info { get; } = new TaskInfo();

        /// <summary>Runs the task as a simulation (the issuer does not move the machine).</summary>
        public bool IsSimulation { get; set; }

        public TaskState State => state;

        public IssuerState IssuerState => engine.IssuerState;

        public event EventHandler<TaskStateChangedArgs> StateChanged;

        public event EventHandler<FileEventArgs> FileLoaded;

        public event EventHandler<FileEventArgs> FileUnloaded;

        /// <summary>The loaded program was pre-analysed (Info.From/To hold its line range).</summary>
        public event EventHandler Analysised;

        public bool HasPreAnalysis { get; private set; }

        /// <summary>Runs the program by the handwheel (the engine's handwheel-gear state).</summary>
        public bool IsGearEntered
        {
            get { return isGearEntered; }
            set { engine.IsEnterHWGear = isGearEntered = value; }
        }

        private bool isGearEntered;

        /// <summary>The engine's rapid (G00) and cutting feed overrides, in %.</summary>
        public double G00Frp
        {
            get { return engine.G00Frp; }
            set { engine.G00Frp = value; }
        }

        public double GXXFrp
        {
            get { return engine.GXXFrp; }
            set { engine.GXXFrp = value; }
        }

        /// <summary>A run is about to start: whether it is a simulation, whether it runs the memory code.</summary>
        public event Action<bool, bool> TaskStarting;

        /// <summary>A paused run is about to be resumed.</summary>
        public event Action TaskResuming;

        /// <summary>A run has ended: whether it was a simulation, whether it ran the memory code.</summary>
        public event Action<bool, bool> TaskEnded;

        private bool runIsSimulation, runIsCode, codeLoaded;

        private void StartRun(bool isCode)
        {
            if (state != TaskState.Idle)
                return;
            runIsSimulation = IsSimulation;
            runIsCode = isCode;
            uint from = isCode ? 0 : Info.From, to = isCode ? 0 : Info.To;
            if (!isCode)
                Info.From = Info.To = 0;
            TaskStarting?.Invoke(runIsSimulation, runIsCode);
            engine.Start(runIsSimulation ? TaskType.Simulation : TaskType.Machining, null, from, to);
        }

        protected override void Execute(AsynchRequestIssuerType type, string argument)
        {
            switch (type)
            {
                case AsynchRequestIssuerType.LoadFile:
                    Info.FileName = engine.LoadTaskFile(argument) ? argument : null;
                    HasPreAnalysis = false;
                    if (Info.FileName != null)
                    {
                        Info.FolderPath = System.IO.Path.GetDirectoryName(argument);
                        FileLoaded?.Invoke(this, new FileEventArgs(argument));
                    }
                    break;
                case AsynchRequestIssuerType.UnloadFile:
                    engine.UnLoad();
                    HasPreAnalysis = false;
                    FileUnloaded?.Invoke(this, new FileEventArgs(Info.FileName));
                    Info.FileName = null;
                    break;
                case AsynchRequestIssuerType.Run:
                case AsynchRequestIssuerType.StartTask:
                    // The program takes the engine's place again after a memory code ran.
                    if (codeLoaded && Info.FileName != null)
                        codeLoaded = !engine.LoadTaskFile(Info.FileName);
                    StartRun(false);
                    break;
                case AsynchRequestIssuerType.WriteCode:
                case AsynchRequestIssuerType.ExecuteMemoryCode:
                    // The memory code (Info.Code) runs in place of the loaded file.
                    if (codeLoaded = engine.LoadTaskMemory(Info.Code ?? string.Empty))
                        StartRun(true);
                    break;
                case AsynchRequestIssuerType.ResumeRuningProgram:
                case AsynchRequestIssuerType.ResumeRuningTask:
                    if (state == TaskState.Paused)
                        TaskResuming?.Invoke();
                    engine.Continue();
                    break;
                case AsynchRequestIssuerType.Continue:
                    engine.Continue();
                    break;
                case AsynchRequestIssuerType.Stop:
                case AsynchRequestIssuerType.StopTask:
                case AsynchRequestIssuerType.StopCodeTask:
                case AsynchRequestIssuerType.StopMoveTask:
                    engine.Stop(false);
                    break;
                case AsynchRequestIssuerType.Abort:
                    engine.Stop(true);
                    break;
                case AsynchRequestIssuerType.PreAnalyzeCode:
                    // The analysis engine is not in the checkout: the analysis gives the program's line range.
                    if (Info.FileName == null)
                        break;
                    Info.From = 1;
                    Info.To = (uint)System.IO.File.ReadAllLines(Info.FileName).Length;
                    HasPreAnalysis = true;
                    Analysised?.Invoke(this, EventArgs.Empty);
                    break;
            }
        }

        private void Engine_StateChanged(object sender, EngineStateChangedEventArg e)
        {
            TaskState newState;
            switch (e.NewState)
            {
                case ParseEngineState.Idle:
                    newState = TaskState.Idle;
                    break;
                case ParseEngineState.Running:
                    newState = TaskState.Running;
                    break;
                case ParseEngineState.Pause:
                    newState = TaskState.Paused;
                    break;
                default:
                    return;
            }
            TaskState oldState = state;
            if (oldState == newState)
            {
                return;
            }
            state = newState;
            StateChanged?.Invoke(this, new TaskStateChangedArgs(oldState, newState));
            if (newState == TaskState.Idle)
                TaskEnded?.Invoke(runIsSimulation, runIsCode);
        }

        public override void Dispose()
        {
            base.Dispose();
            engine.Dispose();
        }
    }
}
