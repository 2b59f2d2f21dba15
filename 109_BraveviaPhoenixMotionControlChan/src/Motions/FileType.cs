/*
 * Kinds of file, with Invalid as -1 ahead of the three valid kinds.
 */
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public enum FileType
	{
		Invalid = -1,
		MainFile = 0,
		SubFile = 1,
		CrossSubFile = 2
	}
}
