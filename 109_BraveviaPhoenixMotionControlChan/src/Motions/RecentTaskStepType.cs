/*
 * Kinds of recent task step: Move, Line, and Unknown as 2.
 */
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public enum RecentTaskStepType
	{
		Move = 0,
		Line = 1,
		Unknown = 2
	}
}
