using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.Protocol
{
    /// <summary>State of a parse engine, inferred from the issuer state its up-buffer reports.</summary>
    public enum ParseEngineState
    {
        Idle,
        Invalid,
        Pause,
        Running,
        Disable,
        Error,
        Uninitilized,
        /// <summary>The name the channel's manual motions use for Idle.</summary>
        Stopped = Idle,
    }

    /// <summary>State of the command issuer as the pipeline's notifications report it.</summary>
    public enum IssuerState
    {
        First,
        Ready,
        RunNormal,
        Pausing,
        PausedM00,
        PausedM01,
        PausedSbl,
        PausedNormal,
        PausedStop,
        PausedAbort,
        PauseBackEnd,
        PauseExt1,
        Continue,
        Stoping,
        StopNormal,
        StopException,
        StopInterrupt,
        StopCommand,
        Abort,
        // Names the channel and QEC parts use for the same states.
        NotReady = First,
        Running = RunNormal,
        Hold = PausedNormal,
        Stop = StopNormal,
        Error = StopException,
    }

    /// <summary>Requests a channel's task sends to its engine (asynchronously, in order).</summary>
    public enum AsynchRequestIssuerType
    {
        Ignore,
        LoadFile,
        UnloadFile,
        Run,
        StartTask,
        WriteCode,
        ExecuteMemoryCode,
        Continue,
        ResumeRuningProgram,
        ResumeRuningTask,
        Stop,
        StopTask,
        StopCodeTask,
        StopMoveTask,
        Abort,
        PreAnalyzeCode,
        StopAnalyzeCode,
    }

    /// <summary>Kind of channel an issuer works for.</summary>
    public enum IssuerType
    {
        NC,
        MC,
    }

    /// <summary>What a task pipeline runs for.</summary>
    public enum TaskType
    {
        Normal,
        Machining,
        Simulation,
    }

    /// <summary>Direction of a manual move; the issuers take its value (1, -1) as the direction.</summary>
    public enum MotionDirection
    {
        None = 0,
        Positive = 1,
        Negative = -1,
    }

    /// <summary>Why the issuer is asked to pause (the controller's pause reason).</summary>
    public enum IssuerPauseReason
    {
        Pause = 0,
    }

    /// <summary>State of the controller's NC command issuer (0 idle; then the STATE it was last set to).</summary>
    public enum NcCmdIssuerState
    {
        Idle = 0,
        Running = 1,
        Paused = 2,
        Stopping = 3,
        Aborting = 4,
    }

    /// <summary>Code in the first int of an up-buffer entry.</summary>
    public enum NcCode
    {
        None = 0,
        Notify = 1,
        SynSetting = 2,
    }

    /// <summary>Message of an NcCode.Notify entry.</summary>
    public enum Notify
    {
        Start,
        Pausing,
        Paused,
        PausedM0,
        PausedM1,
        PausedSBL,
        PauseBackEnd,
        PauseExt1,
        ResumeRuning,
        Resumed,
        Stopped,
    }

    /// <summary>Flags of a track node.</summary>
    [Flags]
    public enum GType
    {
        none = 0,
        first = 1,
        step = 2,
        last = 4,
    }

    /// <summary>What a track pipeline's workers do when started.</summary>
    public enum WorkerState
    {
        ws_idle,
        ws_parsing,
        ws_running,
    }

    /// <summary>Positions of a channel's axes as the core passes them (up to 16).</summary>
    public unsafe struct FixedDoubles
    {
        public int NumofAxis;
        private fixed double values[16];

        public double this[int index]
        {
            get { return values[index]; }
            set { values[index] = value; }
        }
    }

    /// <summary>Up-buffer entry of code NcCode.Notify.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NcNotify
    {
        public int Code;
        public int MsgId;
        public int Reason;
    }

    /// <summary>Node of the track look-ahead output.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TrackNode
    {
        public GType Gtype;
        public int LineNumber;
        public double Length;
        public double Velocity;
        /// <summary>Position of the channel's axes at the node.</summary>
        public FixedDoubles Position;
    }
}
