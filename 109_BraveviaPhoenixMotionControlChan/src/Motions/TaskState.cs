/*
 * Task lifecycle states, numbered 1 to 9, from Idle through Lock.
 */
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public enum TaskState
	{
		Idle = 1,
		Starting = 2,
		Running = 3,
		Pausing = 4,
		Paused = 5,
		Stopping = 6,
		Busy = 7,
		Aborted = 8,
		Lock = 9
	}
}
