using System;
using System.Runtime.ExceptionServices;
using Bravevia.Phoenix.Core;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.MotionControl.Channel.CommAddress;
using Bravevia.Phoenix.MotionControl.Channel.Config;
using Bravevia.Phoenix.MotionControl.Channel.Parser.Cmd;
using Bravevia.Phoenix.MotionControl.Channel.Queue;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Core.Clrs;
using Bravevia.Phoenix.MotionControl.Core.FileStorage;
using Bravevia.Phoenix.MotionControl.Core.MotionValue;
using Bravevia.Phoenix.MotionControl.Core.Variable;
using Bravevia.Phoenix.MotionControl.Parser.Objects.Cmd;
using Bravevia.Phoenix.MotionControl.Parser.Objects.Expr;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.MotionControl.Protocol.CommStru;
using Bravevia.Phoenix.MotionControl.Protocol.IoStru;
using Bravevia.Phoenix.MotionControl.Protocol.WSFile;
using PhoenixLog = Bravevia.Phoenix.Log.Log;
using FCmd = Bravevia.Phoenix.MotionControl.Parser.Objects.Cmd.FutureCmd;
using System.Timers;
using Bravevia.Phoenix.MotionControl.Channel.ConstVariable;
using T = System.Timers;
using NC = Bravevia.Phoenix.MotionControl.Channel.Log.UICommands.NoTargetCmds;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 任务停止参数
    /// </summary>
    public class TaskStopedArgs : EventArgs
    {
        /// <summary>
        /// Holds the default IssuerState until the sender assigns it; the setter accepts any value
        /// without checks.
        /// </summary>
        private IssuerState stopState;
        public IssuerState StopState { get { return stopState; } set { stopState = value; } }
    }
    /// <summary>
    /// Reports a task state change. CurrentValue is the state the task is in now, and UpcomingValue
    /// is the state it is about to enter.
    /// </summary>
    public class TaskStateChangingArgs : EventArgs
    {
        /// <summary>
        /// Both values start at the TaskState default. Nothing requires the current and upcoming
        /// states to differ.
        /// </summary>
        private TaskState currentValue;
        private TaskState upcomingValue;

        /// <summary>
        /// Both setters are public, so any handler that receives these arguments can overwrite
        /// them.
        /// </summary>
        public TaskState CurrentValue { get { return currentValue; } set { currentValue = value; } }
        public TaskState UpcomingValue { get { return upcomingValue; } set { upcomingValue = value; } }
    }
}
