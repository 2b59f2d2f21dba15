/*
 * Request messages, each a ReqMessage subclass whose constructor writes its own class name as a
 * string literal into base.Tag. List properties start empty, and numeric fields default to 0
 * unless a caller sets them. Both the monitor and the log subscription requests default Topic to
 * the same literal.
 */
using System;
using System.Collections.Generic;

using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Messages
{
    #region Generic

    [Message]
    public class CallMethodReqMessage : ReqMessage
    {
        public CallMethodReqMessage()
        {
            // Tag is a hand-written literal, so renaming the class does not update it.
            base.Tag = "CallMethodReqMessage";
        }

        public List<MethodItem> Items { get; set; } = new List<MethodItem> { };
    }

    [Message]
    public class GetMetaDataReqMessage : ReqMessage
    {
        public GetMetaDataReqMessage()
        {
            base.Tag = "GetMetaDataReqMessage";
        }

        /// <summary>
        /// BeginIndex and QueryCount both default to 0, so a caller must set QueryCount explicitly.
        /// </summary>
        public int BeginIndex { get; set; }

        public int QueryCount { get; set; }
    }

    [Message]
    public class MonitorUnMonitorReqMessage : ReqMessage
    {
        public MonitorUnMonitorReqMessage()
        {
            base.Tag = "MonitorUnMonitorReqMessage";
        }

        public List<MonitorInfoItem> Items { get; set; } = new List<MonitorInfoItem> { };

        /// <summary>
        /// Option is a bare int with no named values defined here; it defaults to 0.
        /// </summary>
        public int Option { get; set; }

        /// <summary>
        /// Same default literal as SubUnSubLogReqMessage.Topic; changing one leaves the other as it
        /// is.
        /// </summary>
        public String Topic { get; set; } = "MELRORIXSVC";
    }

    [Message]
    public class QueryLogReqMessage : ReqMessage
    {
        public QueryLogReqMessage()
        {
            base.Tag = "QueryLogReqMessage";
        }

        public int Count { get; set; }
    }

    [Message]
    public class ReadReqMessage : ReqMessage
    {
        public ReadReqMessage()
        {
            base.Tag = "ReadReqMessage";
        }

        public List<KeyItem> Items { get; set; } = new List<KeyItem> { };
    }

    [Message]
    public class SubUnSubLogReqMessage : ReqMessage
    {
        public SubUnSubLogReqMessage()
        {
            base.Tag = "SubUnSubLogReqMessage";
        }

        /// <summary>
        /// Defaults to true, so a request that should disable publishing must set it to false.
        /// </summary>
        public bool PublishingLogEnabled { get; set; } = true;

        public String Topic { get; set; } = "MELRORIXSVC";
    }

    [Message]
    public class WriteReqMessage : ReqMessage
    {
        public WriteReqMessage()
        {
            base.Tag = "WriteReqMessage";
        }

        /// <summary>
        /// KeyValueItem inherits Value and ValueType from Variant and adds Key.
        /// </summary>
        public List<KeyValueItem> Items { get; set; } = new List<KeyValueItem> { };
    }
    #endregion
}
