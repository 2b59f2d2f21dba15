/*
 * Runs part programs automatically on one channel by driving a main EngineTask and an assist
 * EngineTask. Write-only boolean properties act as commands: start, continue, pause, stop, resume,
 * load and unload are forwarded to one or both tasks, depending on the state inferred from them.
 * Task events come back through private handlers, which merge both task states into the single
 * State, record stop data, loaded files and analysis timing, and then re-raise Auto's own events.
 * BindIssuer must run exactly once, after Site links the instance to its Channel, because it reads
 * OwnerChannel, subscribes to its mode events and calls ResetSelective.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Core.Parameter;
using Bravevia.Phoenix.MotionControl.Channel.Diagnostics;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.MotionControl.Protocol.Enum;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.NcCore;
using Bravevia.Phoenix.Utility;
using Bravevia.Phoenix.MotionControl.Protocol;
using System.IO;
using System.ComponentModel;
using Bravevia.Phoenix.MotionControl.Channel.CodeAnalysis;
using System.Linq.Expressions;
using Bravevia.Phoenix.NcCore.Serializer;
using Bravevia.Phoenix.MotionControl.Channel.Execution;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public partial class Auto : ITaskIssuer, ITask, ICodeDispatch, IComponent, IDisposable, ISerializableObject, IChannelDiagnosticData<AutoState>
    {
        private readonly object autoStateLocker = new object();
        /// <summary>
        /// Merged state of both tasks, written by RaiseTaskStateChanged from task event handlers;
        /// volatile so that readers on other threads see the latest value.
        /// </summary>
        private volatile TaskState state;
        private AutoState autoState;
        /// <summary>
        /// True only while the Pause setter is inside task.Pause(); a merge to Paused during that
        /// window calls OwnerChannel.Pause instead of raising StateChanged.
        /// </summary>
        private bool needRaisedPause;
        private readonly Diagnosis assistDiagnosis;
        private readonly Diagnosis mainDiagnosis;
        /// <summary>
        /// Pulsed (Set then immediately Reset) by SetReverse whenever the trajectory direction
        /// toggles.
        /// </summary>
        private readonly ManualResetEvent reverseEvent = new ManualResetEvent(false);
        private bool disposed;
        private readonly object stateInferLocker = new object();
        /// <summary>
        /// Issuer state captured when the main task returns to NotStarted; RaiseTaskStoped consumes
        /// it and then clears it to null.
        /// </summary>
        private IssuerState stopIssuerState;
        /// <summary>
        /// Tick count taken at the same moment as stopIssuerState; it is reported only if the main
        /// task is still NotStarted when TaskStoped is raised, and reset to 0 afterwards.
        /// </summary>
        private ulong stopTickCount;
        private readonly ManualResetEvent continueWaitEvent = new ManualResetEvent(false);
        private readonly ManualResetEvent advContinueEvent = new ManualResetEvent(false);
        private WorkCoor workCoor;
        private StringBuilder msgBuilder = new StringBuilder();
        private bool IsAuxLocked;
        private Modal modal;
        private readonly EngineTask mainTask;
        private readonly EngineTask assistTask;
        private StringBuilder stringBuilder = new StringBuilder();
        private ISite site;
        public bool IsInReverse;
        /// <summary>
        /// Coordinate direction used with a servo spindle: 1 forward, -1 reversed; changed by
        /// Reverse and Dir, and restored by ResetDir.
        /// </summary>
        private int dir = 1;
        private readonly Collectors collectors;
        private readonly ISerializer serializer;
        /// <summary>
        /// Last value written to IsGearEntered, read after analysis to choose between reloading
        /// hForm and rebuilding it from FilePath.
        /// </summary>
        private bool isHWEntered;
        /// <summary>
        /// Override values saved when hand-wheel gear mode is entered and written back on exit;
        /// both are zeroed when the hardware lacks gear support.
        /// </summary>
        private double g00Frp;
        private double gXXFrp;
        private static object lockObj = new object();
        private ManualResetEvent assistWaitEvent;
        private CodeReadArgs taskCodeReadArgs;
        private CodeReadArgs assistTaskCodeReadArgs;

        /// <summary>
        /// Creates its own pair of engine tasks; the internal constructor lets callers supply them
        /// instead.
        /// </summary>
        public Auto(string name)
            : this(name, new EngineTask(), new EngineTask())
        {
        }

        /// <summary>
        /// Multicast delegates run in subscription order, so on a main-task state change
        /// Auto_StateChanged runs before MainTask_StateChanged. Both end in RaiseTaskStateChanged;
        /// the second merge finds the state unchanged and raises nothing unless IsReversePause is
        /// set.
        /// </summary>
        internal Auto(string name, EngineTask mainTask, EngineTask assistTask)
        {
            Name = name;
            this.mainTask = mainTask;
            this.assistTask = assistTask;
            modal = new Modal();

            mainTask.StateChanged += Auto_StateChanged;
            mainTask.StateChanged += MainTask_StateChanged;
            assistTask.StateChanged += AssistTask_StateChanged;
            mainTask.FileLoaded += MainTask_FileLoaded;
            mainTask.SubfileLoaded += MainTask_SubfileLoaded;
            mainTask.FileUnloaded += MainTask_FileUnloaded;
            mainTask.Analysised += MainTask_Analysised;
        }

        internal EngineTask MainTask
        {
            get { return mainTask; }
        }

        internal EngineTask AssistTask
        {
            get { return assistTask; }
        }

        public Channel OwnerChannel
        {
            // Null until Site is assigned, or when the site's container is not a Channel; most
            // members below dereference it without a check.
            get { return site?.Container as Channel; }
        }

        public TaskState State
        {
            get { return state; }
            protected set { state = value; }
        }

        [VersionScope(Scope.All)]
        public void BindIssuer(int channelId, int numOfAxis)
        {
            // The do/while(false) runs once; success stays false only when issuers are already
            // bound, which turns a second call into a DeveloperException.
            bool success = false;
            do
            {
                if (MainIssuerState == null)
                {
                    var isSimulator = true;

                    IExecutorIssuer mainIssuer = null;
                    IExecutorIssuer assistIssuer = null;
                    IHW hw = null;

                    // A soft plate may supply separate main and assist issuers plus hardware;
                    // isSimulator stays true in that case, so the hardware enter/exit hooks below
                    // are not attached.
                    if (this.OwnerChannel is ISoftPlate softplate)
                    {
                        mainIssuer = softplate.MainExecutorIssuer;
                        assistIssuer = softplate.AssistExecutorIssuer;
                        hw = softplate.HW;
                    }

                    // Without a plate-supplied main issuer, a single MotorExecutorIssuer serves
                    // both tasks, so they share one IssuerState object.
                    if (mainIssuer == null)
                    {
                        var motorIssuer = new MotorExecutorIssuer(channelId, numOfAxis);
                        mainIssuer = motorIssuer;
                        assistIssuer = motorIssuer;
                        isSimulator = false;
                    }

                    // Both tasks are bound to the same NativeExecutor instance.
                    var nativeExecutor = new NativeExecutor(numOfAxis);

                    MainTask.BindIssuer(mainIssuer, nativeExecutor);
                    AssistTask.BindIssuer(assistIssuer, nativeExecutor);
                    // Requires RecentTasks to be assigned already; its history is replaced with 20
                    // empty slots.
                    RecentTasks.Tasks = new TaskInfo[20];

                    // Assigning MainIssuerState also marks the instance as bound for the null
                    // check above.
                    MainIssuerState = mainIssuer.IssuerState;
                    AssistIssuerState = assistIssuer.IssuerState;

                    // Traces each executed code block together with its point, function and code
                    // logic results.
                    Action<CodeBlock, LogicResult, LogicResult, LogicResult> f_Action = (a, b, c, d) =>
                    {
                        Logger.Trace("{0} << {1}", a.Raw, new {PointArg = b, FuncArg = c, CodeArg = d});
                    };
                    MainTask.LogCodeEvent += f_Action;

                    // The assist task forwards only its starting and started notifications; pause,
                    // continue and resume notifications come from the main task alone.
                    MainTask.TaskStarting += MainTask_TaskStarting;
                    AssistTask.TaskStarting += MainTask_TaskStarting;
                    MainTask.TaskStarted += MainTask_TaskStarted;
                    AssistTask.TaskStarted += MainTask_TaskStarted;
                    MainTask.TaskPausing += MainTask_TaskPausing;
                    MainTask.TaskPaused += MainTask_TaskPaused;
                    MainTask.TaskContinuing += MainTask_TaskContinuing;
                    MainTask.TaskContinued += MainTask_TaskContinued;
                    MainTask.TaskResuming += MainTask_TaskResuming;
                    MainTask.TaskResumed += MainTask_TaskResumed;

                    // Applies the selective defaults before the mode handlers are attached;
                    // OwnerChannel must be non-null by this point.
                    ResetSelective();
                    OwnerChannel.ModeChanging += OnModeChanging;
                    OwnerChannel.ModeChanged += OnModeChanged;

                    if (!isSimulator && hw != null)
                    {
                        // Entering the hand-wheel mode resets the modal selective state both
                        // before and after ResetSelective, which itself calls
                        // Modal.SelectiveReset.
                        hw.Entered += (sender, e) =>
                        {
                            modal.SelectiveReset();
                            ResetSelective();
                            modal.SelectiveReset();
                        };
                        hw.Exited += (sender, e) =>
                        {
                            ResetSelective();
                            modal.SelectiveReset();
                        };
                    }

                    success = true;
                }
            } while (false);

            if (!success) throw new DeveloperException("有两个channel对象索引到相同的Motions.Auto实例");
        }

        /// <summary>
        /// Only a task in NotStarted is initialised: IsAccuResume becomes false for the
        /// always-enter hand-wheel hardware and true for anything else. In any other state it
        /// returns false and changes nothing.
        /// </summary>
        public bool Initialization()
        {
            var success = false;
            do
            {
                if (this.State == TaskState.NotStarted)
                {
                    if ((this.OwnerChannel as ISoftPlate)?.HW is Subsystem.Hw.HWEasy.HWEasy_AlwaysEnter)
                        IsAccuResume = false;
                    else
                        IsAccuResume = true;

                    success = true;
                }
            } while (false);
            return success;
        }

        public String ResumeInfo
        {
            get { return resumeInfo; }
        }

        /// <summary>
        /// Builds the resume text from the level i, the main task's file name, its current line
        /// number and its current motion state.
        /// </summary>
        public void CaptureResumeInfo(int i)
        {
            this.resumeInfo = string.Format($"加工{i}级{this.TaskInfo.FileName}.{this.TaskInfo.CurrentLineNumber}行,轨迹状态为{MainTask.CurMachineTotalState.Motion}");
        }

        /// <summary>
        /// Only a main-task transition into NotStarted is handled. State has not yet been merged at
        /// this point, so a previous Running state picks the main issuer state and any other
        /// previous state picks the assist issuer state. TaskStoped is raised before the merge, so
        /// it sees the old State.
        /// </summary>
        private void Auto_StateChanged(object sender, TaskStateChangedArgs e)
        {
            if (e.NewValue != TaskState.NotStarted) return;
            stopTickCount = Bravevia.Phoenix.TickCounter.GetTickCount();
            if (State == TaskState.Running)
                StopIssuerState = MainIssuerState;
            else
                StopIssuerState = AssistIssuerState;
            RaiseTaskStoped();
            RaiseTaskStateChanged(e.OldValue, e.NewValue, false);
        }

        public bool StartOrContinue
        {
            set
            {
                // A false write is ignored; a true write continues when the inferred state is
                // Paused and starts otherwise.
                if (!value) return;
                if (InferTaskState() == TaskState.Paused)
                    Continue = true;
                else
                    Start = true;
            }
        }

        public bool Start
        {
            set
            {
                // CheckSimulateScope runs here and again inside StartTask, so EnableSimuProg is
                // refreshed right before the task starts.
                if (!value) return;
                CheckSimulateScope();
                StartTask = true;
            }
        }

        public bool StartTaskOrContinue
        {
            // Any write, including false, starts the main task, without Initialize and without a
            // dispatch notification.
            set { MainTask.Start(); }
        }

        public bool StartTask
        {
            set
            {
                // Order matters: the task is initialised first, dispatch listeners then receive
                // its operate-command pointer marked as main, and only after that does the task
                // start.
                if (!value) return;
                CheckSimulateScope();
                MainTask.Initialize();
                RaiseNccmdDispatch(MainTask.OperateCmdPtr, true);
                MainTask.Start();
            }
        }

        public bool StartCode
        {
            set
            {
                if (!value) return;

                // The main task wins whenever it holds code; the assist task starts only if the
                // main task is empty and the assist task has at least one line. If both are empty,
                // nothing happens.
                if (MainTask.CodeLength > 0)
                {
                    StartTask = value;
                }
                else
                {
                    if (AssistTask.CodeLength < 1) return;
                    CheckSimulateScope();
                    AssistTask.Initialize();
                    RaiseNccmdDispatch(AssistTask.OperateCmdPtr, false);
                    AssistTask.Start();
                }
            }
        }

        private void ResetSimuPosition()
        {
        }

        /// <summary>
        /// Builds a code text in which the cycle items sit after Priority leading empty lines.
        /// Example: Priority 2, one pre item, one post item, three cycle items gives an array of 2
        /// + max(2, 3) = 5. Slots 0 and 1 stay null and string.Join renders them as empty, so the
        /// text is two blank lines followed by the three cycle lines. Taking the max guarantees
        /// that CopyTo always fits.
        /// </summary>
        private string GetAutoFunctionCode(string name)
        {
            var fun = ProcessingFunction.Create(name);
            var len = fun.PreItemRaw.Length + fun.PostItemRaw.Length;

            var code = new string[fun.Priority + Math.Max(len, fun.CycleItemRaw.Length)];
            fun.CycleItemRaw.CopyTo(code, fun.Priority);

            return string.Join("\r\n", code);
        }

        public bool Continue
        {
            set
            {
                if (!value) return;
                // Only Starting, Paused and Reversed continue, and both tasks are continued; all
                // other states ignore the command.
                switch (InferTaskState())
                {
                    case TaskState.Starting:
                    case TaskState.Paused:
                    case TaskState.Reversed:
                        MainTask.Continue();
                        AssistTask.Continue();
                        break;
                }
            }
        }

        public bool Stop
        {
            set
            {
                if (!value) return;
                // Stop is ignored while Ending, Reversed or Pausing. In any other state, a running
                // or reversing assist task is stopped first, and then the main task is stopped.
                switch (InferTaskState())
                {
                    case TaskState.Ending:
                    case TaskState.Reversed:
                    case TaskState.Pausing:
                        break;
                    default:
                    {
                        if ((AssistTask.State & (TaskState.Running | TaskState.Reversed)) != 0)
                        {
                            AssistTask.Stop();
                            //设置holdstate 避免 assist task state=Ending后主动重置handle.CMD
                            MainIssuerState.HoldState = (int) (LoaderKind.LoaderKind_AutoCommand);
                        }

                        MainTask.Stop();
                    }
                        break;
                }
            }
        }

        public bool StopAnalyze
        {
            set { stopAnalyze = value; }
        }

        public bool Abort
        {
            set
            {
                // Aborts both tasks unconditionally, whatever the inferred state.
                if (!value) return;
                MainTask.Abort();
                AssistTask.Abort();
            }
        }

        public bool Pause
        {
            set
            {
                if (!value) return;
                needRaisedPause = true;
                // Pauses the assist task when it is running or reversing, otherwise the main task;
                // needRaisedPause brackets the call.
                var task = MainTask;

                if ((AssistTask.State & (TaskState.Running | TaskState.Reversed)) != 0)
                {
                    task = AssistTask;
                }

                task.Pause();
                needRaisedPause = false;
            }
        }

        public bool Resume
        {
            set
            {
                if (!value) return;

                // Only Pausing or Paused can resume. The bit choice depends on isStartingOnG00,
                // which IsGearEntered sets when the program was in G00 on entering gear mode. The
                // flag is cleared afterwards, so later resumes use P16 unless gear mode sets it
                // again.
                switch (InferTaskState())
                {
                    case TaskState.Pausing:
                    case TaskState.Paused:
                        //反转一个程序为非空程状态时,非纯加工的指令(切出点以下的G0)在反转模式下需要变成G1
                        Modal.IsP &= ~(WPM_11.P4 | WPM_11.P16);
                        Modal.IsP |= isStartingOnG00 ? WPM_11.P4 : WPM_11.P16;
                        // Command handling is handed back to Auto before the main task resumes,
                        // and the assist task resumes after the main task.
                        ModeEngine.HoldCmdToAuto(OwnerChannel);
                        MainTask.Resume();
                        ResumeTask = true;
                        isStartingOnG00 = false;
                        break;
                }
            }
        }

        public bool ResumeTask
        {
            // Any write, including false, resumes the assist task.
            set { AssistTask.Resume(); }
        }

        public bool AdvContinue
        {
            set
            {
                // Advanced continue applies only to the main task and only when the inferred state
                // is Paused; AdvContinueTask below does the same for the assist task on any write.
                if (!value) return;
                var state = InferTaskState();
                if (state == TaskState.Paused)
                {
                    MainTask.AdvContinue();
                }
            }
        }

        public bool AdvContinueTask { set { AssistTask.AdvContinue(); } }

        public String LoadFile
        {
            set
            {
                // 文件加载前，计算路径
                TaskFilePath = SubSystemProvider.FileStorage.Path.Combine(WPath.GetSingleWorkshopPath("NCprogram"), value).Replace('/', '\\');

                Logger.Debug("Load文件，path={0}", FilePath);
                if (SubSystemProvider.FileStorage.File.Exists(FilePath))
                {
                    // Loading is refused silently while Ending, Reversed or Pausing; in those
                    // states the path is still recorded but no file is loaded.
                    switch (InferTaskState())
                    {
                        case TaskState.Ending:
                        case TaskState.Reversed:
                        case TaskState.Pausing:
                            break;
                        default:
                            {
                                // The FileLoaded handler later overwrites filePath with the path
                                // the task reports.
                                MainTask.LoadFile = FilePath;
                                WMcPath.AddLatestFiles(FilePath, WPath.GetLatestFilePath());

                                var fileInfo = new FileInfo(FilePath);
                                // Size in bytes, read through FileInfo and stored as an int.
                                FileSize = (int)fileInfo.Length;
                            }
                            break;
                    }
                }
                else
                {
                    throw new FileNotFoundException("文件不存在", FilePath);
                }
            }
        }

        public bool Unload
        {
            set
            {
                // Any write, including false, unloads both tasks unless the inferred state is
                // Ending, Reversed or Pausing.
                switch (InferTaskState())
                {
                    case TaskState.Ending:
                    case TaskState.Reversed:
                    case TaskState.Pausing:
                        break;
                    default:
                        MainTask.Unload();
                        AssistTask.Unload();
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the main task itself, cast to Statistics, when statistics capture is enabled;
        /// otherwise null.
        /// </summary>
        public Statistics Statistics { get { return Bravevia.Phoenix.MotionControl.Channel.Statistics.Captor.Statistics.Enabled ? (Statistics)MainTask : null; } }

        public ISite Site
        {
            get
            {
                return site;
            }
            set
            {
                site = value;
            }
        }

        public bool HasPreAnalysis { get; set; }

        public bool PreAnalyze
        {
            set
            {
                // Any write sets HasPreAnalysis to true only if the main task has not yet analysed
                // its file.
                HasPreAnalysis = !MainTask.HasAnalysised;
            }
        }

        /// <summary>
        /// While the merged State is still NotStarted, commands act on the main task's own state,
        /// so a main task that is Starting can already be continued.
        /// </summary>
        private TaskState InferTaskState()
        {
            if (State == TaskState.NotStarted)
            {
                return MainTask.State;
            }
            return State;
        }


        /// <summary>
        /// Leaving for Manual or Jog resets the servo-spindle direction only when OnModeChanging
        /// set the lock; every accepted mode clears the lock, and an unknown mode throws.
        /// </summary>
        private void OnModeChanged(object sender, ChannelModeChangedEventArgs e)
        {
            switch (e.NewMode)
            {
                case ChannelMode.Loose:
                case ChannelMode.Simulation:
                case ChannelMode.Auto:
                    IsAuxLocked = false;
                    break;
                case ChannelMode.Manual:
                case ChannelMode.Jog:
                    if (IsAuxLocked == true)
                    {
                        ResetDir();
                    }
                    IsAuxLocked = false;
                    break;
                default:
                    throw new Exception($"(程控)应用程序意外接收到模式({e.NewMode}),请进入'RCP'线程处理逻辑");
            }
        }

        private void OnModeChanging(object sender, ChannelModeChangingEventArgs e)
        {
            switch (e.NewMode)
            {
                case ChannelMode.Loose:
                case ChannelMode.Simulation:
                case ChannelMode.Auto:
                    break;
                case ChannelMode.Manual:
                case ChannelMode.Jog:
                    {
                        // A forward program that is merely paused keeps its direction across the
                        // switch to Manual or Jog; one that is reversing or in any other
                        // non-paused state sets the lock, so the following ModeChanged resets the
                        // direction.
                        if (IsInReverse == false && State == TaskState.Paused)
                        {
                            break;
                        }
                        IsAuxLocked = true;
                        break;
                    }
                default:
                    throw new Exception($"(程控)应用程序意外接收到模式({e.NewMode}),请进入'RCP'线程处理逻辑");
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes this idempotent, so Disposed is raised at most once.
            if (!disposed)
            {
                disposed = true;
                if (Disposed != null)
                {
                    Disposed(this, EventArgs.Empty);
                }
            }
        }

        public bool Reverse
        {
            set//反转设值应感知【forward,reversed】状态
            {
                // Ignored unless IsG00Frp100 is true, and ignored when the requested direction is
                // already the current one.
                if (IsG00Frp100 == false) return;
                if (IsInReverse == value) return;
                //轨迹反转
                if (!Modal.IsSP)
                {
                    // For a trajectory reversal, SetReverse toggles IsInReverse and pulses
                    // reverseEvent; the assignment below then leaves IsInReverse equal to value.
                    SetReverse();
                }
                else
                {
                    //伺服主轴后坐标反转
                    dir = (value ? -1 : 1);
                }

                IsInReverse = value;
            }
        }

        private void SetReverse()
        {
            // Toggles IsInReverse rather than setting it, so a call made while dir is already 1
            // flips the trajectory direction again.
            IsInReverse = !IsInReverse;
            reverseEvent.Set();
            reverseEvent.Reset();
        }

        private void ResetDir()
        {
            // Acts only after a servo-spindle reversal: it restores dir to 1, clears the Cutter
            // flag on every axis of the channel, and toggles the trajectory direction.
            if (dir != 1)
            {
                dir = 1;
                foreach (var axis in OwnerChannel.QueryDataSource().Axis)
                    axis.Cutter = false;
                SetReverse();
            }
        }

        public int Dir
        {
            get { return dir; }
            set
            {
                // Writable only while the main task is NotStarted; unlike Reverse, it does not
                // touch IsInReverse or the axes.
                if (MainTask.State != TaskState.NotStarted) return;
                if (dir == value) return;
                this.dir = value;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public Diagnosis MainDiagnosis
        {
            get { return mainDiagnosis; }
        }

        public Diagnosis AssistDiagnosis
        {
            get { return assistDiagnosis; }
        }

        public string Name { get; }

        public virtual bool Load { set { } }

        public Collectors Collectors
        {
            get { return collectors; }
        }

        public virtual bool Save { set { } }

        private void BuildMsg(ref FixedDoubles fixedDoubles, string unit = "")
        {
            // Produces a leading blank line and then one line per value. Example: four values with
            // unit "mm" give "Work: v0 mm", "Work2: v1 mm", "Work3: v2 mm" and "Work4: v3 mm";
            // index i from 2 upward is labelled i + 1.
            msgBuilder.Clear();
            msgBuilder.AppendLine();
            msgBuilder.AppendFormat("Work:  {0} {1}", fixedDoubles[0], unit).AppendLine();
            msgBuilder.AppendFormat("Work2: {0} {1}", fixedDoubles[1], unit).AppendLine();
            var length = fixedDoubles.Length;
            for (var i = 2; i < length; i++)
            {
                msgBuilder.AppendFormat("Work{0}: {1} {2}", i + 1, fixedDoubles[i],
                    unit).AppendLine();
            }
        }

        private bool TryGetComponent<T>(ref T curCompent, string errorMsg) where T : class, IComponent
        {
            // The child component is looked up by its type name only while the cached reference is
            // null. A failed lookup throws with errorMsg, so the method either returns true or
            // throws.
            if (curCompent == null)
            {
                curCompent = OwnerChannel.GetChildComponent<T>(typeof(T).Name);
                if (curCompent == null)
                {
                    throw new Exception(errorMsg);
                }
            }
            return true;
        }

        public double[] ResumePoint { get; private set; }

        public double[] ResumeCutPoint { get; private set; }

        [Dyn]
        public bool ResumeRtcpState { get; set; }

        public Auxiliary Auxiliary { get; private set; }

        public Modal Modal
        {
            get { return modal; }
            private set { modal = value; }
        }

        public OrderPause OrderPause { get; private set; }

        public double[] ResumeWorkCoorOffset { get; private set; }

        public AutoState GetDiagnosticData()
        {
            // Copies the first five resume coordinates, so ResumePoint must be non-null and hold
            // at least five values or this throws.
            var resumePoint = new Double[5];
            for (var i = 0; i < 5; i++)
            {
                resumePoint[i] = ResumePoint[i];
            }
            return new AutoState
            {
                ModalP = Modal.IsP,
                ModalWorkCoor = Modal.WorkCoorIndex,
                Modal_11 = Modal_11.Format(Modal.Data),
                Modal_12 = Modal_12.Format(Modal.Data),
                Modal_14 = Modal_14.Format(Modal.Data),
                ModalSP1 = Modal.IsSP_S1_M_SIMO_DIR,
                ModalSP2 = Modal.IsSP_S2_M_SIMO_DIR,
                ModalInfo = Modal.Format(),
                ModalEdge = "N/A",
                ModalAux2 = Modal.Fm,
                ModalT = Modal.ToolIndex,
                ModalF = Modal.SpeedFeed,
                ModalH = Modal.ToolLengthOrSpecifiedTool,
                ModalS1 = Modal.SpeedOfSpindle,
                ModalS2 = Modal.SpeedOfSpindle2,
                ResumePoint = resumePoint,
                ModalInfoExecuted = ModeEngine.FormatExecuted(Modal.IsP, Modal.WorkCoorIndex)
            };
        }

        [NoCache]
        public RecentTaskStatistic RecentTasks { get; set; }

        [VersionScope(Scope.All)]
        public MotionType MotionType { get; private set; }

        [Dyn]
        public string RecentTasksSeri { get; set; }

        public TaskInfo TaskInfo
        {
            get
            {
                return MainTask.TaskInfo;
            }
        }

        public IntPtr AnalyzeInfo
        {
            get { return analysisHandle.Pointer; }
        }

        public IntPtr AnalyzePercentPtr
        {
            get { return analysisHandle.PercentPtr; }
        }

        public AutoType AutoType { get; internal set; }

        public bool IsSimulation
        {
            get
            {
                // Any AutoType other than Master counts as simulation, including Normal; the
                // setter maps true to Normal and false to Master, and only while the main task is
                // NotStarted.
                return AutoType != AutoType.Master;
            }
            set
            {
                if (MainTask.State == TaskState.NotStarted)
                    AutoType = value ? AutoType.Normal : AutoType.Master;
            }
        }

        public bool SimuLimitCheckEnable { set; get; }

        public bool IsStoppedNormal { get; internal set; }

        public bool CanResume
        {
            get { return MainTask.CanResume; }
        }

        [Obsolete]
        public bool SimuSwitch
        {
            set { throw new NotSupportedException("This function obsolete, use IsSimulation instead."); }
        }

        [Obsolete]
        public bool SingleBlockSwitch
        {
            set { IsSingleBlock = value; }
        }

        public bool IsSingleBlock
        {
            get
            {
                // Reports the main task's step unit; the setter writes the channel's machine
                // setting and both tasks, and is ignored once the main task has started.
                return MainTask.OneStepUnit != 0;
            }
            set
            {
                if (MainTask.State != TaskState.NotStarted) return;

                OwnerChannel.QueryDataSource().GmachSetting.SingleMachineBlockSwitch = value;
                MainTask.IsSingleStepUnit = value;
                AssistTask.IsSingleStepUnit = value;
            }
        }

        /// <summary>
        /// 手轮拔齿使能
        /// </summary>
        public bool IsGearEntered
        {
            get
            {
                // False when the channel has no soft plate or its hardware does not support
                // hand-wheel gear mode.
                return ((OwnerChannel as ISoftPlate)?.HW as ISuppportHWFheb)?.IsEnter ?? false;
            }
            set
            {
                if ((OwnerChannel as ISoftPlate)?.HW is ISuppportHWFheb WHF)
                {
                    // The G00 flag is recorded only on the transition into gear mode during a run
                    // or pause, when the two low modal P bits are both clear, so that Resume can
                    // choose P4.
                    if (MainTask.State == TaskState.Running || MainTask.State == TaskState.Paused)
                    {
                        //当程式运行时通过手轮拔齿，需要记录下进入手轮拔齿前的G00状态
                        if ((IsGearEntered == false) && (Modal.IsP & 0x0003u) == 0)
                        {
                            isStartingOnG00 = true;
                        }
                    }
                    // Entering gear mode saves and zeroes both overrides, and leaving restores the
                    // saved values. Without gear-capable hardware, the saved values are zeroed and
                    // the hardware overrides are left untouched.
                    if (value == true)
                    {
                        //进入手轮拔齿后缓存当前倍率值并清零
                        g00Frp = this.G00Frp;
                        gXXFrp = this.GXXFrp;
                        this.G00Frp = 0;
                        this.GXXFrp = 0;
                    }
                    else
                    {
                        //退出手轮拔齿时恢复倍率
                        this.G00Frp = g00Frp;
                        this.GXXFrp = gXXFrp;
                    }
                    WHF.Enter = value;
                }
                else
                {
                    g00Frp = 0;
                    gXXFrp = 0;
                }
                // Recorded in both branches, so MainTask_Analysised follows the requested state
                // even when the hardware has no gear support.
                isHWEntered = value;
            }
        }

        [Obsolete]
        public bool HWGearSwitch
        {
            set { }
        }

        [Obsolete]
        public bool UseModalInfo
        {
            get { return false; }
            set
            {
                if (value == false)
                {
                    if (MainTask.State != TaskState.NotStarted) return;

                    CheckSimulateScope();
                    MainTask.InitModalInfo(OwnerChannel);
                }
            }
        }

        [Obsolete]
        public bool ResetModalInfo
        {
            set { if (value == false) Modal.SelectiveReset(); }
        }

        public string Code
        {
            get
            {
                return hForm?.Value.Code;
            }
            set
            {
                // Each assignment, including null, replaces hForm with a new form built from the
                // given text.
                hForm = ToolsCoorForm.Create(value);
            }
        }

        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                // Unlike LoadFile, this passes the path straight to the main task with no
                // directory resolution and no existence check; filePath changes only through the
                // FileLoaded handler.
                MainTask.LoadFile = value;
            }
        }

        public string TaskFilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                // Sets the backing field directly without loading anything; LoadFile and the
                // unload handler use it to keep the path in step.
                filePath = value;
            }
        }

        public string TargetFilePath { get; set; }

        public int FileSize { set; get; }

        public uint TotalLineCount { get { return MainTask.CodeLength; } }

        /// <summary>
        /// Reserved for communication with NC 7.0
        /// For HW always return 0.
        /// </summary>
        [Obsolete]
        public int CastPercent
        {
            get { return 0; }
        }

        public int AnalyzePercent { get { return analysisHandle.Percent; } }

        public double G00Frp
        {
            get
            {
                // Without speed-control hardware the G00 override reads 0, GXXFrp reads 100 and
                // Frp reads 0, and writes to any of them are silently dropped.
                if (OwnerChannel is ISoftPlate softPlate
                    && softPlate.HW is ISpeedCtrlHw speedCtrl)
                {
                    return speedCtrl.G00Frp;
                }
                return 0;
            }
            set
            {
                if (OwnerChannel is ISoftPlate softPlate
                    && softPlate.HW is ISpeedCtrlHw speedCtrl)
                {
                    speedCtrl.G00Frp = value;
                }
            }
        }

        public double GXXFrp
        {
            get
            {
                if (OwnerChannel is ISoftPlate softPlate
                    && softPlate.HW is ISpeedCtrlHw speedCtrl)
                {
                    return speedCtrl.GXXFrp;
                }
                return 100;
            }
            set
            {
                if (OwnerChannel is ISoftPlate softPlate
                    && softPlate.HW is ISpeedCtrlHw speedCtrl)
                {
                    speedCtrl.GXXFrp = value;
                }
            }
        }

        public double Frp
        {
            get
            {
                if (OwnerChannel is ISoftPlate softPlate
                    && softPlate.HW is ISpeedCtrlHw speedCtrl)
                {
                    return speedCtrl.Frp;
                }
                return 0;
            }
            set
            {
                if (OwnerChannel is ISoftPlate softPlate
                    && softPlate.HW is ISpeedCtrlHw speedCtrl)
                {
                    speedCtrl.Frp = value;
                }
            }
        }

        public int Threshold
        {
            get
            {
                // Uses the hysteresis query first: a return code of 0 yields result[0]. Otherwise
                // user value 41 is read and truncated, e.g. 12.7 gives 12. Without the query
                // interface the result is 0.
                if (MainTask.Issuer is IHWQueryFUNC hwf)
                {
                    var thr = 0d;
                    var result = new int[1];
                    if (hwf.HYSTQuery(result) == 0)
                    {
                        return result[0];
                    }
                    hwf.UDFVQuery(41, ref thr);
                    return (int)thr;
                }
                return 0;
            }
            set
            {
                if (MainTask.Issuer is IHWQueryFUNC hwf)
                {
                    // Writes go only to user value 41, never through the hysteresis path.
                    hwf.UDFVWrite(41, value);
                }
            }
        }

        public bool EnableSimuProg
        {
            get; set;
        }

        public int SleepInterval
        {
            get
            {
                return MainTask.SleepInterval;
            }
            set
            {
                MainTask.SleepInterval = value;
            }
        }

        [Param("Control")]
        [Attr("Name", "${LS:Param.NameIsG00Frp100, 空程倍率固定有效}")]
        [Attr("Desc", "${LS:Param.DescIsG00Frp100, 是否将空程倍率固定为100%。是: 固定；否: 不固定。}")]
        [Attr("Tag", "Manufacturer,PL")]
        public bool IsG00Frp100 { get; set; }

        public TaskState MainState
        {
            get { return MainTask.State; }
        }

        public IssuerState MainIssuerState { get; private set; }

        public IssuerState AssistIssuerState { get; private set; }

        public bool CanRecoverTaskInfo
        {
            get { return MainTask.CanRecoverTaskInfo; }
            set { MainTask.CanRecoverTaskInfo = value; }
        }

        public bool IsCheckLimit_Simu
        {
            get { return MainTask.IsCheckLimit_Simu; }
            set
            {
                MainTask.IsCheckLimit_Simu = value;
                AssistTask.IsCheckLimit_Simu = value;
            }
        }

        [Dyn]
        public string TaskInfoSeri { get; set; }

        [Dyn]
        public string ResumePointSeri { get; set; }

        [Dyn]
        public string ResumeCutPointSeri { get; set; }

        [Dyn]
        public string ResumeWorkCoorOffsetSeri { get; set; }

        [Param("Control")]
        public bool IsAccuResume { get; set; }

        private void RecoverTaskInfo()
        {
            // Task info is restored only for the Normal auto type, and is skipped when the
            // AccuResume switch is on but IsAccuResume is false.
            if (AutoType != AutoType.Normal) return;

            if (AppSwitch.Verify(SwitchKind.AccuResume) && !IsAccuResume)
                return;

            // Requires a recoverable main task that stopped by block or by error, or that rolled
            // over while analysis was not stopped.
            if (MainTask.CanRecoverTaskInfo && (MainTask.IsStopByBlock == true || MainTask.IsErrorStop == true || (!stopAnalyze && MainTask.IsRollOver == true)))
            {
                TaskInfo.FileName = filePath;
                if (TaskInfoSeri == null || IsCheckLimit_Simu == false) return;//rcp启动时this数据结构还未恢复
                var taskInSft = serializer.Deserialize<TaskInfo[]>(TaskInfoSeri);
                // The serialized array holds the main task at index 0 and the assist task at index
                // 1; with fewer than two entries nothing beyond the file name is restored.
                if (taskInSft == null || taskInSft.Length < 2) return;
                MainTask.TaskInfo.Formats = taskInSft[0].Formats;
                MainTask.TaskInfo.Fileui = taskInSft[0].Fileui;
                MainTask.TaskInfo.Linenum = taskInSft[0].Linenum;
                AssistTask.TaskInfo.Formats = taskInSft[1].Formats;
                AssistTask.TaskInfo.Fileui = taskInSft[1].Fileui;
                AssistTask.TaskInfo.Linenum = taskInSft[1].Linenum;
            }
        }

        private List<LoadedFileRecord> recentLoadedFileRecordList;

        [Dyn]
        public string LoadedFilesSeri { get; set; }

        /// <summary>
        /// Timestamps the record with the local time and appends it as the newest entry.
        /// </summary>
        private void AddLoadedFileRecord(string filePath)
        {
            var record = new LoadedFileRecord
            {
                StartTime = DateTime.Now,
                FilePath = filePath,
            };
            AddAndMergeFileRecord(record);
        }

        /// <summary>
        /// 合并到文件记录列表，并保证最大文件记录数量为10。
        /// </summary>
        private void AddAndMergeFileRecord(LoadedFileRecord record, bool forceTop = false)
        {
            if (this.LoadedFileRecordList == null)
            {
                this.LoadedFileRecordList = new List<LoadedFileRecord>();
            }

            while (this.LoadedFileRecordList.Count >= 10)
            {
                if (forceTop)
                {
                    this.LoadedFileRecordList.RemoveAt(this.LoadedFileRecordList.Count - 1);
                }
                else
                {
                    this.LoadedFileRecordList.RemoveAt(0);
                }
            }

            if (forceTop)
            {
                this.LoadedFileRecordList.Insert(0, record);
            }
            else
            {
                this.LoadedFileRecordList.Add(record);
            }
        }

        public List<LoadedFileRecord> LoadedFileRecordList
        {
            get { return recentLoadedFileRecordList; }
            set { recentLoadedFileRecordList = value; }
        }

        public bool ClearLoadedFileRecords
        {
            set
            {
                // Empties the in-memory list, keeping the same instance, and clears its serialized
                // copy.
                if (value == true)
                {
                    if (this.LoadedFileRecordList != null)
                    {
                        this.LoadedFileRecordList.Clear();
                    }
                    this.LoadedFilesSeri = null;
                }
            }
        }


        public bool RaiseAnalysised
        {
            set
            {
                // Only a true write raises Analysised with Auto as the sender, so the false write
                // in the unload handler has no effect.
                if (!value) return;
                var handler = Analysised;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }

        public bool UpdateAnalysisInfo
        {
            set
            {
                // Any write reports the time between the two analysis slots filled by
                // MainTask_Analysised. Example: Minutes {3, 5} and Seconds[1] = 12 give 2 minutes
                // and 12 seconds. Progress is then forced to 100.
                var min = MainTask.StatisticManagerRef.Minutes[1] - MainTask.StatisticManagerRef.Minutes[0];
                analysisHandle.AnalysisInfo = $"(耗时 {min} 分 {MainTask.StatisticManagerRef.Seconds[1]} 秒)";
                analysisHandle.Analysis = 100;
                analysisHandle.CombinationInfo = String.Empty;
            }
        }

        private void MainTask_StateChanged(object sender, TaskStateChangedArgs e)
        {
            RaiseTaskStateChanged(e.OldValue, e.NewValue, e.IsReversePause);
        }

        private void ResetSelective()
        {
            // Restores the selective defaults. The single-block and simulation setters take effect
            // only while the main task is NotStarted.
            IsG00Frp100 = true;
            IsSingleBlock = false;
            IsSimulation = false;
            SimuLimitCheckEnable = OwnerChannel is ISoftPlate softPlate
                && softPlate.HW is HWStarter
                && AppSwitch.Verify(SwitchKind.RunScope);

            hForm = null;
            ResetDir();
            Modal.SelectiveReset();
            // Accurate resume is disabled only when the door flag is false and the automatic door
            // flag is true; every other combination enables it.
            IsAccuResume = !(!OwnerChannel.QueryDataSource().ProtectPlate.Door && OwnerChannel.QueryDataSource().ProtectPlate.AutoDoor);
            analysisHandle.Percent = 0;
            analysisHandle.Analysis = 0;
            analysisHandle.AnalysisInfo = string.Empty;
            analysisHandle.CombinationInfo = String.Empty;
            if (MainState == TaskState.NotStarted)
            {
                // The serialized loaded-file list survives the reset while a task is active.
                LoadedFilesSeri = null;
            }
            needRaisedPause = false;
            Code = null;
        }

        /// <summary>
        /// 程序保存时根据AppSwitch决定是否模拟
        /// </summary>
        private void CheckSimulateScope()
        {
            // Simulation is forced either by IsSimulation or by the SimuScope switch on HWStarter
            // hardware.
            this.EnableSimuProg = IsSimulation
                || (AppSwitch.Verify(SwitchKind.SimuScope) == true
                    && OwnerChannel is ISoftPlate soft
                    && soft.HW is HWStarter);
        }


        private void TaskPause()
        {
            CodeGate.Close(OwnerChannel);
        }

        private void AssistTask_StateChanged(object sender, TaskStateChangedArgs e)
        {
            // Assist-task changes are merged only while Auto is Paused, Running or Reversed.
            if (State != TaskState.Paused && State != TaskState.Running && State != TaskState.Reversed) return;
            RaiseTaskStateChanged(e.OldValue, e.NewValue, e.IsReversePause);
        }

        private void RaiseTaskStateChanged(TaskState oldValue, TaskState newValue, bool isReversePause)
        {
            // 确定auto，assist的状态是否一致
            var state1HasNotStarted = (MainTask.State
                                      | AssistTask.State) == TaskState.NotStarted;
            var state2HasRunning = ((MainTask.State
                                   | AssistTask.State) & TaskState.Running) != 0;
            var state2HasEnding = ((MainTask.State
                                  | AssistTask.State) & TaskState.Ending) != 0;
            var state2HasReversed = ((MainTask.State
                                    | AssistTask.State) & TaskState.Reversed) != 0;
            var state2HasPausing = ((MainTask.State
                                   | AssistTask.State) & TaskState.Pausing) != 0;
            var state2HasPaused = ((MainTask.State
                                  | AssistTask.State) & TaskState.Paused) != 0;

            TaskState state;
            if (state1HasNotStarted)
                state = TaskState.NotStarted;
            else//主辅任务属于不同运行状态造成TaskState.Starting无法退出
                state = state2HasEnding ? TaskState.Ending :
                        state2HasReversed ? TaskState.Reversed :
                        state2HasRunning ? TaskState.Running :
                        state2HasPausing ? TaskState.Pausing :
                        state2HasPaused ? TaskState.Paused : MainTask.State;

            // An event is raised only on a real change or on a reverse pause; the event carries
            // the caller's oldValue, not the previous merged State.
            if (state != State || isReversePause)
            {
                Logger.Debug("Task '{0}' status changed from '{1}' to '{2}', isReversePause({3})", Name, State, state, isReversePause);
                State = state;

                // During a Pause command the merged State is still updated, but the channel-level
                // pause replaces the StateChanged notification.
                if (needRaisedPause && state == TaskState.Paused)
                {
                    OwnerChannel.Pause = true;
                    return;
                }

                if (StateChanged != null)
                    StateChanged(this, new TaskStateChangedArgs
                    {
                        IsReversePause = isReversePause,
                        OldValue = oldValue,
                        NewValue = state
                    });
            }
        }

        private void Task_NccmdDispatch(IntPtr ptr)
        {
            RaiseNccmdDispatch(ptr, true);
        }

        private void AssistTask_NccmdDispatch(IntPtr ptr)
        {
            RaiseNccmdDispatch(ptr, false);
        }

        private void RaiseNccmdDispatch(CodeReadArgs codeReadArgs)
        {
            // forAssist is inverted into isMain before the pointer-based notifications run, and
            // the args-based NcCmdDispatch event fires after them.
            RaiseNccmdDispatch((IntPtr)codeReadArgs.operateCmdPtr, !codeReadArgs.forAssist);
            var handler = NcCmdDispatch;
            if (handler != null)
                handler(this, codeReadArgs);
        }

        private void RaiseNccmdDispatch(IntPtr ptr, bool isMain)
        {
#pragma warning disable 0618
            // The legacy pointer-only delegate is invoked before the extended one, which also
            // receives the main/assist flag.
            var handler = NccmdDispatch;
            if (handler != null)
                handler(ptr);
#pragma warning restore 0618
            if (NccmdDispatchEx != null)
                NccmdDispatchEx(ptr, isMain);
        }

        private void MainTask_TaskStarting(bool isSimulation)
        {
            var handler = TaskStarting;
            if (handler != null)
                handler(isSimulation);
        }

        private void MainTask_TaskStarted(bool isSimulation)
        {
            var handler = TaskStarted;
            if (handler != null)
                handler(isSimulation);
        }

        private void MainTask_TaskPausing()
        {
            var handler = TaskPausing;
            if (handler != null)
                handler();
        }

        private void MainTask_TaskPaused()
        {
            var handler = TaskPaused;
            if (handler != null)
                handler();
        }

        private void MainTask_TaskContinuing()
        {
            var handler = TaskContinuing;
            if (handler != null)
                handler();
        }

        private void MainTask_TaskContinued()
        {
            var handler = TaskContinued;
            if (handler != null)
                handler();
        }

        private void RaiseTaskEnded(bool isSimulation)
        {
            var handler = TaskEnded;
            if (handler != null)
                handler(isSimulation);
        }

        private void RaiseTaskEndedEx(AutoType autoType)
        {
            // Master maps to TaskEnded(false) and Simulation to TaskEnded(true); any other type,
            // such as Normal, raises only TaskEndedEx, which every type raises.
            switch (autoType)
            {
                case AutoType.Master:
                    RaiseTaskEnded(false);
                    break;
                case AutoType.Simulation:
                    RaiseTaskEnded(true);
                    break;
                default:
                    break;
            }
            var handler = TaskEndedEx;
            if (handler != null)
                handler(autoType);
        }

        private void MainTask_TaskResuming()
        {
            var handler = TaskResuming;
            if (handler != null)
                handler();
        }

        private void MainTask_TaskResumed()
        {
            var handler = TaskResumed;
            if (handler != null)
                handler();
        }

        public IssuerState StopIssuerState
        {
            get { return stopIssuerState; }
            private set { stopIssuerState = value; }
        }

        private void RaiseTaskStoped()
        {
            // Counts as an interrupt when the pre-merge State is anything other than NotStarted,
            // Running or Paused, e.g. Pausing or Reversed.
            var asInterrupt = (State != TaskState.NotStarted && State != TaskState.Running && State != TaskState.Paused);
            if (TaskStoped != null)
                TaskStoped(this, new TaskStopedArgs(MainTask.TaskInfo, AssistTask.TaskInfo,
                    StopIssuerState?.principalNcMachPosition?.Data ?? Area.Zero,
                    MainState == TaskState.NotStarted ? stopTickCount : 0,
                    asInterrupt));

            // Both stop values are cleared after each notification, so a later stop without a
            // capture reports a zero position and tick.
            stopTickCount = 0;
            StopIssuerState = null;
        }

        private void MainTask_FileLoaded(object sender, FileEventArgs e)
        {
            // Takes the path the task actually loaded, then applies the GCode switch, raises
            // Analysised and records the file before forwarding the event.
            filePath = MainTask.FilePath;
            MainTask.GCodeSwitch = AppSwitch.Verify(SwitchKind.GCode);
            RaiseAnalysised = true;

            AddLoadedFileRecord(this.FilePath);

            isFileLoaded = true;
            sendLuaFileAction = true;

            var handler = FileLoaded;
            if (handler != null)
                handler(sender, e);
        }

        private void MainTask_SubfileLoaded(object sender, FileEventArgs e)
        {
            // Falls back to the task's loaded subfile path when the event carries no path.
            AddLoadedFileRecord(e.FilePath == null ? MainTask.LoadedSubFilePath : e.FilePath);

            var handler = SubfileLoaded;
            if (handler != null)
                handler(sender, e);
        }

        private void MainTask_Analysised(object sender, System.EventArgs e)
        {
            // Elapsed time since loadTime is stored in alternating slots chosen by the parity of
            // analysedTimes: the first analysis writes slot 0, the second slot 1, the third slot 0
            // again. UpdateAnalysisInfo reads these slots.
            var elpased = (DateTime.Now - loadTime);
            MainTask.StatisticManagerRef.Minutes[analysedTimes % 2] = (int)elpased.TotalMinutes;
            MainTask.StatisticManagerRef.Seconds[analysedTimes % 2] = elpased.Seconds;
            ++analysedTimes;
            Logger.Trace("Analyzed file: {0}, elapsed {1}.", (sender as ITask)?.FilePath, elpased);
            if (Analysised != null)
                Analysised(sender, e);

            //解决G00问题，前提条件：进入手轮拔齿期间文件由加载变为非加载
            if (isHWEntered && (!FilePath.NullOrEmpty()))
                hForm?.LoadCode(OwnerChannel, MainTask, MainDiagnosis, MainTask.CodeLength);
            else
                Code = FilePath;

            // The recent-task display is refreshed after every analysis, whichever branch ran.
            AutoModel.Instance.DisplayRecent();
        }

        private void RaiseLuaStringPosting(double time, double distance, double refvalue)
        {
            if (LuaStringPosting != null)
                LuaStringPosting(time, distance, refvalue);
        }

        private void MainTask_FileUnloaded(object sender, FileEventArgs e)
        {
            // Clears the stop capture, so a stop raised after an unload reports no position.
            isSelfUnload = true;
            StopIssuerState = null;
            RecentTaskStatistic tasks = RecentTasks;
            // An empty TaskInfo is pushed to the front only when the first history slot is
            // occupied; the list is then written back through the property.
            if (tasks != null && tasks.Tasks != null && tasks.Tasks[0] != null)
            {
                tasks.AddFirst(new TaskInfo()); 
                RecentTasks = tasks;
            }

            // The false write does not raise Analysised; after it the path, the code form and the
            // serialized history are cleared before FileUnloaded is forwarded.
            RaiseAnalysised = false;
            isFileLoaded = false;
            TaskFilePath = string.Empty;
            Code = null;
            RecentTasksSeri = null;

            var handler = FileUnloaded;
            if (handler != null)
                handler(sender, e);
        }

        public event EventHandler<TaskStateChangedArgs> StateChanged;

        public event EventHandler<TaskStopedArgs> TaskStoped;
        public event EventHandler FileLoaded;
        public event EventHandler FileUnloaded;
        public event EventHandler Analysised;
        public event EventHandler RawEnd;
        public event EventHandler RawBegin;
        public event EventHandler Stopping;

        public event Action<bool> TaskStarting;
        public event Action<bool> TaskStarted;
        public event Action TaskPausing;
        public event Action TaskPaused;
        public event Action TaskContinuing;
        public event Action TaskContinued;
        public event Action TaskResuming;
        public event Action TaskResumed;

        public event Action<bool> TaskEnding;
        public event Action<AutoType> TaskEndingEx;
        public event Action<bool> TaskEnded;
        public event Action<AutoType> TaskEndedEx;

        [Obsolete("过期接口，请改用公开事件：EventHandler<CodeReadArgs> NcCmdDispatch")]
        public Action<IntPtr> NccmdDispatch;
        /// <summary>
        /// Both dispatch delegates are public fields rather than events; RaiseNccmdDispatch invokes
        /// them in the order they are declared.
        /// </summary>
        public Action<IntPtr, bool> NccmdDispatchEx;

        public event Action<double, double, double> LuaStringPosting;

        public event EventHandler Disposed;

        public event System.EventHandler<CodeReadArgs> NcCmdDispatch;

        public event EventHandler SubfileLoaded;
    }
}
