/*
 * Kinds of automatic task: main file, subfile and chunk, numbered 0 to 2.
 */
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public enum AutoTaskType
	{
		MainFile = 0,
		SubFile = 1,
		Chunk = 2
	}
}
