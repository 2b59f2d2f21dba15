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
        }

        public Auto(string name)
        {
            Name = name;
        }

        /// <summary>State of the issuer of the main task.</summary>
        public IssuerState MainIssuerState => IssuerState;

        public string TaskFilePath => FilePath;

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
