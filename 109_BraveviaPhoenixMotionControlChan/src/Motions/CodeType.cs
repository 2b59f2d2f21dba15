/*
 * Two kinds of code, with NcCode as 0 and Track as 1.
 */
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public enum CodeType
	{
		NcCode = 0,
		Track = 1
	}
}
