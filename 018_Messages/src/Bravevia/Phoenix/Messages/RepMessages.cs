/*
 * Reply messages, each a RepMessage subclass holding the results for one kind of request. Every
 * list property starts as an empty list, so a reply built without results still has a list to
 * iterate. Only SubUnSubLogRepMessage adds no members to its base.
 */
using System;
using System.Collections.Generic;

using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Messages
{
    #region Generic

    [Message]
    public class CallMethodRepMessage : RepMessage
    {
        public CallMethodRepMessage()
        {
            //empty
        }

        public List<MethodItemResult> Items { get; set; } = new List<MethodItemResult> { };
    }

    [Message]
    public class GetMetaDataRepMessage : RepMessage
    {
        public GetMetaDataRepMessage()
        {
            //empty
        }

        /// <summary>
        /// Index and HasMore are plain values that whoever builds the reply must set; nothing here
        /// derives them from Items, and both default to 0 and false.
        /// </summary>
        public int Index { get; set; }

        public bool HasMore { get; set; }

        public List<PhoenixProperty> Items { get; set; } = new List<PhoenixProperty>();
    }

    [Message]
    public class MonitorUnMonitorRepMessage : RepMessage
    {
        public MonitorUnMonitorRepMessage()
        {
            //empty
        }

        /// <summary>
        /// Uses KeyValueResultItem, the same item type as ReadRepMessage, so each entry carries
        /// Key, Value, ValueType, Status and CanCache.
        /// </summary>
        public List<KeyValueResultItem> Items { get; set; } = new List<KeyValueResultItem> { };
    }

    [Message]
    public class QueryLogRepMessage : RepMessage
    {
        public QueryLogRepMessage()
        {
            //empty
        }

        /// <summary>
        /// Each LogNode can be turned back into a LogService.LogItem with ToLogItem.
        /// </summary>
        public List<LogNode> Logs { get; set; } = new List<LogNode> { };
    }

    [Message]
    public class ReadRepMessage : RepMessage
    {
        public ReadRepMessage()
        {
            //empty
        }

        public List<KeyValueResultItem> Items { get; set; } = new List<KeyValueResultItem> { };
    }

    [Message]
    public class SubUnSubLogRepMessage : RepMessage
    {
        public SubUnSubLogRepMessage()
        {
            //empty
        }
    }

    [Message]
    public class WriteRepMessage : RepMessage
    {
        public WriteRepMessage()
        {
            //empty
        }

        /// <summary>
        /// KeyItemResult holds Key, Status, CanCache and ErrorMessage but no value, unlike the read
        /// reply items.
        /// </summary>
        public List<KeyItemResult> Items { get; set; } = new List<KeyItemResult> { };
    }
    #endregion
}
