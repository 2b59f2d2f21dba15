/*
 * Automatic run modes, with Auto as 0 and MDI as 1.
 */
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public enum AutoType
	{
		Auto = 0,
		MDI = 1
	}
}
