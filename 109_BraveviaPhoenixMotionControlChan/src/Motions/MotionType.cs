/*
 * Kinds of motion, numbered 1 to 6, from Auto through Handwheel.
 */
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public enum MotionType
	{
		Auto = 1,
		Manual = 2,
		Track = 3,
		Jog = 4,
		Increase = 5,
		Handwheel = 6
	}
}
