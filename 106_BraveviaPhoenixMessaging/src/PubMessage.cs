/*
 * Base class for broadcasts. Because it derives from RepMessage, every broadcast also carries
 * Status and Error, and Source is set to the same value that RepMessage's constructor already
 * gives it.
 */
namespace Bravevia.Phoenix.Messaging
{
    /// <summary>
    /// 广播消息
    /// </summary>
    [Message]
    public abstract class PubMessage : RepMessage
    {
        #region Constructors

        protected PubMessage()
        {
            Source = "MQServer";
        }
        #endregion
    }
}
