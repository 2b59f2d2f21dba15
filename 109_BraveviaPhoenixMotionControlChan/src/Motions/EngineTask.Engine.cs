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

        protected override void Execute(AsynchRequestIssuerType type, string argument)
        {
            switch (type)
            {
                case AsynchRequestIssuerType.LoadFile:
                    Info.FileName = engine.LoadTaskFile(argument) ? argument : null;
                    if (Info.FileName != null)
                        FileLoaded?.Invoke(this, new FileEventArgs(argument));
                    break;
                case AsynchRequestIssuerType.UnloadFile:
                    engine.UnLoad();
                    FileUnloaded?.Invoke(this, new FileEventArgs(Info.FileName));
                    Info.FileName = null;
                    break;
                case AsynchRequestIssuerType.Run:
                case AsynchRequestIssuerType.StartTask:
                    engine.Start(IsSimulation ? TaskType.Simulation : TaskType.Machining);
                    break;
                case AsynchRequestIssuerType.WriteCode:
                case AsynchRequestIssuerType.ExecuteMemoryCode:
                    // The memory code (Info.Code) runs in place of the loaded file.
                    if (engine.LoadTaskMemory(Info.Code ?? string.Empty))
                        engine.Start(IsSimulation ? TaskType.Simulation : TaskType.Machining);
                    break;
                case AsynchRequestIssuerType.Continue:
                case AsynchRequestIssuerType.ResumeRuningProgram:
                case AsynchRequestIssuerType.ResumeRuningTask:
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
        }

        public override void Dispose()
        {
            base.Dispose();
            engine.Dispose();
        }
    }
}
