/*
 * Defines the observer broadcasts: a log message wrapping a LogEntity, a single-value data
 * message, and a notify message with error and completion flags. Each one is tied to an instance
 * through InstanceId and is given a fixed Id in its constructor. LogEntity is a plain record of
 * strings whose fields all default to empty.
 */
namespace Bravevia.Phoenix.Messaging
{
    /// <summary>
    /// 日志消息包装格式
    /// </summary>
    [Message]
    public class LogEntity
    {
        #region Public Properties

        /// <summary>
        /// 级别
        /// </summary>
        public string Flag { get; set; } = string.Empty;

        /// <summary>
        /// 来源
        /// </summary>
        public string Source { get; set; } = string.Empty;
        /// <summary>
        /// 日志内容
        /// </summary>
        public string Text { get; set; } = string.Empty;

        /// <summary>
        /// 时间
        /// </summary>
        public string CreateTime { get; set; } = string.Empty;
        #endregion
    }


    [Message]
    public class ObserverLogMessage : PubMessage
    {
        #region Public Properties
        public string InstanceId { get; set; } = string.Empty;
        /// <summary>
        /// The private setter means callers fill in the LogEntity already created here instead of
        /// assigning a new one.
        /// </summary>
        public LogEntity LogEntity { get; private set; } = new LogEntity();
        #endregion

        #region Constructors

        public ObserverLogMessage()
        {
            // The Id names the kind of message, not a single message, so every ObserverLogMessage
            // carries the same Id.
            Id = "ObserveLogPubMessage";
        }
        #endregion
    }

    [Message]
    public class ObserverSimpleDataMessage : PubMessage
    {
        #region Public Properties
        public string InstanceId { get; set; } = string.Empty;



        /// <summary>
        /// Value is get-only. Callers fill its Value and ValueType strings, which
        /// MessageHelper.TryChangeType can turn back into a typed object.
        /// </summary>
        public SingleValue Value { get; } = new SingleValue();
        #endregion

    #region Constructors

        public ObserverSimpleDataMessage()
        {
            this.Id = "ObserverSimpleDataMessage";
        }

        #endregion
    }

    [Message]
    public class ObserveNotifyMessage : PubMessage
    {
        #region Public Properties
        public string InstanceId { get; set; } = string.Empty;
        #endregion

        #region Constructors

        public ObserveNotifyMessage()
        {
            Id = "ObserveNotifyMessage";
        }

        #endregion

        /// <summary>
        /// 是否发生错误
        /// </summary>
        public bool IsError { get; set; }

        /// <summary>
        /// 是否该实例的监控完成
        /// </summary>
        public bool IsComplete { get; set; }
    }
}
