/*
 * Defines two event-argument classes: one carries the issuer state a task stopped with, the other
 * carries a task state transition.
 */
using System;
using System.Runtime.ExceptionServices;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;
using System.Timers;
using T = System.Timers;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 任务停止参数
    /// </summary>
    public class TaskStopedArgs : EventArgs
    {
        /// <summary>
        /// Backing field with no validation, so any IssuerState value can be set.
        /// </summary>
        private IssuerState stopState;
        public IssuerState StopState { get { return stopState; } set { stopState = value; } }
    }
    public class TaskStateChangingArgs : EventArgs
    {
        private TaskState currentValue;
        /// <summary>
        /// Target state, which together with currentValue describes one transition.
        /// </summary>
        private TaskState upcomingValue;

        public TaskState CurrentValue { get { return currentValue; } set { currentValue = value; } }
        public TaskState UpcomingValue { get { return upcomingValue; } set { upcomingValue = value; } }
    }
}
