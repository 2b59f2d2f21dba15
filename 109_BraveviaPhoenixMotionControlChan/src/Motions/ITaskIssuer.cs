/*
 * A task that can be bound to a channel id and an axis count.
 */
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
	public interface ITaskIssuer : ITask
	{
		void BindIssuer(int channelId, int numOfAxis);
	}
}
