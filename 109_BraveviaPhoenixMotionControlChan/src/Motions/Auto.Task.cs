using System;
using Bravevia.Phoenix.MotionControl.Protocol;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// The auto motion of a channel as the other parts use it: a program file or memory code run by the
    /// channel's task engine (MCAuto's task). Motions/Auto.cs is written against an executor generation
    /// that is not in the checkout and stays out of the build.
    /// </summary>
    public class Auto : MCAuto
    {
        public Auto()
        {
            Statistics = new Statistics(this);
        }

        public Auto(string name) : this()
        {
            Name = name;
        }

        public Statistics Statistics { get; }

        /// <summary>Lines of the program loaded (or of the memory code started last).</summary>
        public uint TotalLineCount { get; private set; }

        public event Action<bool> TaskStarting;

        public event Action TaskResuming;

        /// <summary>A run ended (true: a simulation).</summary>
        public event Action<bool> TaskEnded;

        /// <summary>A run ended: its AutoType as a number (Auto = a program file, MDI = the memory code).</summary>
        public event Action<int> TaskEndedEx;

        /// <summary>A sub-program file called by the run was loaded (FileEventArgs). The task engine
        /// in the checkout runs no sub-program calls, so nothing raises it yet.</summary>
        public event EventHandler SubfileLoaded;

        public override void BindIssuer(int channelId, int numOfAxis)
        {
            base.BindIssuer(channelId, numOfAxis);
            bool isSimulation = false;
            AutoTask.FileLoaded += (s, e) =>
            {
                FilePath = loadingPath;
                TotalLineCount = (uint)System.IO.File.ReadAllLines(e.FileName).Length;
            };
            // The unloaded program is no longer loaded (a load asked for after the unload names it again when it is loaded).
            AutoTask.FileUnloaded += (s, e) => FilePath = string.Empty;
            AutoTask.TaskStarting += (simulation, isCode) =>
            {
                isSimulation = simulation;
                if (isCode)
                    TotalLineCount = (uint)(AutoTask.Info.Code ?? string.Empty).Split('\n').Length;
                else if (AutoTask.Info.FileName != null)
                    TotalLineCount = (uint)System.IO.File.ReadAllLines(AutoTask.Info.FileName).Length;
                Statistics.Started(simulation, isCode);
                TaskStarting?.Invoke(simulation);
            };
            AutoTask.TaskResuming += () => TaskResuming?.Invoke();
            StateChanged += (s, e) => Statistics.StateChanged(e.NewValue, isSimulation);
            NcCmdDispatch += (s, e) => { if (e.BlockNum > 0) Statistics.CurrentLineNo = (uint)e.BlockNum; };
            AutoTask.TaskEnded += (simulation, isCode) =>
            {
                Statistics.Ended(simulation, IsStoppedNormal);
                TaskEnded?.Invoke(simulation);
                TaskEndedEx?.Invoke((int)(isCode ? AutoType.MDI : AutoType.Auto));
            };
        }

        /// <summary>State of the issuer of the main task.</summary>
        public IssuerState MainIssuerState => IssuerState;

        /// <summary>The file the task runs (e.g. a batch file made from the program); blank: the program itself.</summary>
        public string TaskFilePath
        {
            get { return string.IsNullOrEmpty(taskFilePath) ? FilePath : taskFilePath; }
            set { taskFilePath = value; }
        }

        private string taskFilePath;

        /// <summary>Loads the program (FilePath); the task loads TaskFilePath when one is set. A missing program is refused.</summary>
        public new string LoadFile
        {
            set
            {
                if (!System.IO.File.Exists(value))
                    throw new System.IO.FileNotFoundException("文件不存在", value);
                FilePath = loadingPath = value;
                AutoTask.LoadFile = TaskFilePath;
            }
        }

        private string loadingPath;

        public bool HasPreAnalysis => AutoTask?.HasPreAnalysis ?? false;

        public bool PreAnalyze
        {
            set { if (value) AutoTask.PreAnalyze = true; }
        }

        public bool IsGearEntered
        {
            get { return AutoTask?.IsGearEntered ?? false; }
            set { AutoTask.IsGearEntered = value; }
        }

        public event EventHandler Analysised
        {
            add { AutoTask.Analysised += value; }
            remove { AutoTask.Analysised -= value; }
        }

        public string TargetFilePath { get; set; }

        /// <summary>Runs the program as a simulation; it can change only while the task is idle.</summary>
        public bool IsSimulation
        {
            get { return AutoTask?.IsSimulation ?? false; }
            set
            {
                if (AutoTask != null && State == TaskState.Idle)
                    AutoTask.IsSimulation = value;
            }
        }

        /// <summary>Starts the program, or continues it when it is paused.</summary>
        public bool StartOrContinue
        {
            set
            {
                if (!value) return;
                if (State == TaskState.Paused)
                    Continue = true;
                else
                    Start = true;
            }
        }

        public bool Continue
        {
            set { if (value && State == TaskState.Paused) AutoTask.Continue = true; }
        }

        public bool Pause
        {
            set { if (value && State == TaskState.Running) AutoTask.Pause(); }
        }

        /// <summary>Resumes the program paused by a manual intervention.</summary>
        public bool Resume
        {
            set { if (value && State == TaskState.Paused) AutoTask.Resume = true; }
        }

        [Obsolete]
        public bool SimuSwitch
        {
            set { throw new NotSupportedException("This function obsolete, use IsSimulation instead."); }
        }

        public event EventHandler<FileEventArgs> FileLoaded
        {
            add { AutoTask.FileLoaded += value; }
            remove { AutoTask.FileLoaded -= value; }
        }

        public event EventHandler<FileEventArgs> FileUnloaded
        {
            add { AutoTask.FileUnloaded += value; }
            remove { AutoTask.FileUnloaded -= value; }
        }
    }
}
