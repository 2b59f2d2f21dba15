/*
 * Defines the diagnostics broadcast, which carries a counter snapshot and an array of replies, and
 * the empty reply type used as the element of that array.
 */
namespace Bravevia.Phoenix.Messaging
{
    /// <summary>
    /// 订阅/发布的消息类型
    /// </summary>
    [Message]
    public class DiagnosticsPubMessage : PubMessage
    {
        #region Constructors

        public DiagnosticsPubMessage()
        {
            Source = "MQServer";
        }
        #endregion

        #region Public Properties

        public DiagnosticsCounter Counter { get; set; }

        public DiagnosticRepMessage[] Messages { get; set; }
        #endregion
    }
}

namespace Bravevia.Phoenix.Messaging
{
    public class DiagnosticRepMessage : RepMessage
    {
    }
}
