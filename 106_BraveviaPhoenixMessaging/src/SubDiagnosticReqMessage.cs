/*
 * An internal request for diagnostic subscriptions whose only added field is a SubType string.
 * Priority, Source and Tag keep the ReqMessage defaults.
 */
namespace Bravevia.Phoenix.Messaging
{
    /// <summary>
    /// 定义诊断信息中订阅信息的请求格式
    /// </summary>
    [Message]
    internal class SubDiagnosticReqMessage : ReqMessage
    {
        #region Constructors

        public SubDiagnosticReqMessage()
        {
        }
        #endregion

        #region Public Properties

        public string SubType { get; set; }
        #endregion
    }
}
