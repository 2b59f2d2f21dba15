/*
 * Task contract with a readable TaskState, write-only Stop and Abort flags, and a state-change
 * event.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public interface ITask
	{
		TaskState State { get; }

		bool Stop { set; }

		bool Abort { set; }

		event EventHandler<TaskStateChangedArgs> StateChanged;
	}
}
