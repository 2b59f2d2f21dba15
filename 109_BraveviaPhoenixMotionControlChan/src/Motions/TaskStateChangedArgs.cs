/*
 * Event data for a task state transition: the previous and new TaskState, plus an IsReversePause
 * flag. The parameterless constructor leaves all three at their defaults.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public class TaskStateChangedArgs : EventArgs
    {
        public TaskStateChangedArgs()
        {
        }

        public TaskStateChangedArgs(TaskState oldValue, TaskState newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public TaskState OldValue { get; set; }
        public TaskState NewValue { get; set; }
		public bool IsReversePause { get; set; }
    }
}
