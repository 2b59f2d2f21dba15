/*
 * A broadcast message whose only added payload is a free-form heartbeat flag string.
 */
namespace Bravevia.Phoenix.Messaging
{
    /// <summary>
    /// 心跳信息
    /// </summary>
    [Message]
    public class HeartBeatPubMessage : PubMessage
    {
        #region Public Properties

        public string HeartBeatFlag { get; set; }

        #endregion
    }
}
