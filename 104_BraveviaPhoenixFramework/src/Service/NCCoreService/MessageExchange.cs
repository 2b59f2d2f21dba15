/*
 * Declares [Message]-tagged request, reply and publish messages for log and event subscriptions
 * and for PLC value access; each is a property-only subclass of ReqMessage, RepMessage or
 * PubMessage.
 */
using Bravevia.Phoenix.Messaging;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Framework.Service.NCCoreService
{
    #region Messages
    [Message]
    public class SubUnSubLogEventReqMessage : ReqMessage
    {
        /// <summary>
        /// Starts at true, so a request built without setting this property carries true.
        /// </summary>
        private bool publishingLogEnabled = true;
        public bool PublishingLogEnabled
        {
            get { return this.publishingLogEnabled; }
            set { this.publishingLogEnabled = value; }
        }
        public SubUnSubLogEventReqMessage() { }
    }
    [Message]
    public class SubUnSubLogEventRepMessage : RepMessage
    {
        public SubUnSubLogEventRepMessage() { }
    }
    [Message]
    public class SubEventRepMessage : RepMessage
    {
        /// <summary>
        /// Field defaults leave the list null until a caller assigns it, so readers must allow for
        /// null.
        /// </summary>
        private List<EventKeyResult> items;
        public List<EventKeyResult> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
    }
    [Message]
    public class UnSubEventReqMessage : ReqMessage
    {
        private List<EventKey> items;
        public List<EventKey> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
    }
    [Message]
    public class UnSubEventRepMessage : RepMessage
    {
        private List<EventKeyResult> items;
        public List<EventKeyResult> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
    }
    [Message]
    public class EventPubMessage : PubMessage
    {
        private string eventName;
        /// <summary>
        /// Event data takes the same Variant-list form as MethodItemResult's output arguments.
        /// </summary>
        private List<Variant> outputArguments;

        public string EventName
        {
            get { return this.eventName; }
            set { this.eventName = value; }
        }
        public List<Variant> OutputArguments
        {
            get { return this.outputArguments; }
            set { this.outputArguments = value; }
        }
    }
    [Message]
    public class LogPubMessage : PubMessage
    {
        private LogNode log;
        public LogNode Log
        {
            get { return this.log; }
            set { this.log = value; }
        }
    }
    [Message]
    public class PLCMessage : RepMessage
    {
        /// <summary>
        /// Maps each string key to its own AccessorValue, so every key carries its own value,
        /// status and error.
        /// </summary>
        private Dictionary<string, AccessorValue> items;
        public Dictionary<string, AccessorValue> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
    }
    /// <summary>
    /// PLCGetMessage and PLCSetMessage add no members to PLCMessage, so only the runtime type tells
    /// a get from a set.
    /// </summary>
    [Message]
    public class PLCGetMessage : PLCMessage
    { }
    [Message]
    public class PLCSetMessage : PLCMessage
    { }
    #endregion
}
