/*
 * Defines replies. RepMessage adds Status, zero by default, and an Error text to the message base.
 * SingleValue carries one value as a string together with its type name, and MethodRepMessage
 * pairs a key and a value with a RepType.
 */
namespace Bravevia.Phoenix.Messaging
{
    [Message]
    public class SingleValue
    {
        public string Value { get; set; } = string.Empty;

        public string ValueType { get; set; } = string.Empty;
    }

    [Message]
    public class MethodRepMessage : RepMessage
    {
        #region Public Properties


        public RepType RepType { get; set; }

        public SingleValue Key { get; } = new SingleValue();

        public SingleValue Value { get; } = new SingleValue();
        #endregion
    }

    /// <summary>
    /// 定义返回消息的基类
    /// </summary>
    [Message]
    public abstract class RepMessage : MessageBase
    {
        #region Constructors

        protected RepMessage()
        {
            Source = "MQServer";
            // Status stays 0 unless changed; the error-reply helper in MessageExtensions sets it
            // to -1.
            Status = 0;
        }
        #endregion
        public int Status { get; set; }

        public string Error { get; set; }
    }

    /// <summary>
    /// 返回的错误信息格式
    /// </summary>
    public class ErrorRepMessage : RepMessage
    {
    }
}
