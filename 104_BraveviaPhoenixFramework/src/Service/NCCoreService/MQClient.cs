/*
 * Defines plain data carriers for an MQ client. Some record reflected event hookups and per-key
 * publishing settings. The rest are [Message]-tagged payloads for keys, values, method calls,
 * events and accessor results. Apart from MQClientNode.IsEmpty, the classes only get and set
 * properties, so callers build and check every field. Variant-based types carry values as strings
 * with a type-name label, while AccessorValue keeps an untyped object.
 */
using Bravevia.Phoenix.Messaging;
using LuaNet;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using System.Linq;

namespace Bravevia.Phoenix.Framework.Service.NCCoreService
{
    /// <summary>
    /// Holds the three parts of an event hookup through reflection: the EventInfo, the instance
    /// that raises the event, and the handler delegate, which are the arguments
    /// EventInfo.AddEventHandler and RemoveEventHandler take.
    /// </summary>
    public class MQEventNode
    {
        private EventInfo mqEventInfo;
        private object source;
        private Delegate mqDelegate;
        public EventInfo MQEventInfo
        {
            get { return this.mqEventInfo; }
            set { this.mqEventInfo = value; }
        }
        public object Source
        {
            get { return this.source; }
            set { this.source = value; }
        }
        public Delegate MQDelegate
        {
            get { return this.mqDelegate; }
            set { this.mqDelegate = value; }
        }
    }
    /// <summary>
    /// Publishing settings for a group of keys: an interval, a priority and the KeyItem entries;
    /// nothing here bounds Interval, so zero or negative values are stored as given.
    /// </summary>
    public class MQClientPubDataNode
    {
        private int interval;
        private MessagePriority priorityLevel;
        private List<KeyItem> items;
        public int Interval
        {
            get { return this.interval; }
            set { this.interval = value; }
        }
        public MessagePriority PriorityLevel
        {
            get { return this.priorityLevel; }
            set { this.priorityLevel = value; }
        }
        public List<KeyItem> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
    }
    public class MQClientNode
    {
        /// <summary>
        /// Both maps are keyed by string, and lookups use whatever comparer the assigned dictionary
        /// was built with.
        /// </summary>
        private Dictionary<string, MQEventNode> mqEventDictionary;
        private Dictionary<string, MQClientPubDataNode> items;
        private Delegate mqLogDelegate;
        public Dictionary<string, MQEventNode> MQEventDictionary
        {
            get { return this.mqEventDictionary; }
            set { this.mqEventDictionary = value; }
        }
        public Dictionary<string, MQClientPubDataNode> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
        /// <summary>
        /// True only when both dictionaries are empty, and both must be assigned first or this
        /// throws NullReferenceException; for example, one event and no publish items gives 1 &lt;=
        /// 0, false, so the node is not empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return this.mqEventDictionary.Count <= 0 && this.items.Count <= 0; }
        }
        public Delegate MQLogDelegate
        {
            get { return this.mqLogDelegate; }
            set { this.mqLogDelegate = value; }
        }
    }
    #region  Messages
    /// <summary>
    /// Declares no AttributeUsage, so the defaults apply: any target, one per target, inherited by
    /// subclasses.
    /// </summary>
    public class MessageTypeAttribute : Attribute
    {
        private string messageType;
        public string MessageType
        {
            get { return this.messageType; }
            set { this.messageType = value; }
        }
        /// <summary>
        /// The constructor argument is stored as MessageType, which can also be set by name in the
        /// attribute usage.
        /// </summary>
        public MessageTypeAttribute(string MessageType)
        {
            this.messageType = MessageType;
        }
    }
    [Message]
    public class KeyItem
    {
        private string key;
        public string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }
    }
    /// <summary>
    /// Per-key result with an int status and error text; no link between the two is enforced here.
    /// </summary>
    [Message]
    public class KeyItemResult
    {
        private string key;
        private int itemStatus;
        private string errorMessage;
        public string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }
        public int ItemStatus
        {
            get { return this.itemStatus; }
            set { this.itemStatus = value; }
        }
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }
    }
    /// <summary>
    /// Value and its type name are both strings, so callers convert to and from text; ValueType is
    /// only a label and is never checked against Value.
    /// </summary>
    [Message]
    public class Variant
    {
        private string value;
        private string valueType;
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
        public string ValueType
        {
            get { return this.valueType; }
            set { this.valueType = value; }
        }
    }
    /// <summary>
    /// Adds a key to Variant, so a key, its string value and its type name travel together.
    /// </summary>
    [Message]
    public class KeyValueItem : Variant
    {
        private string key;
        public string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }
    }
    [Message]
    public class KeyValueDetailsItemResult : KeyValueItem
    {
        private int itemStatus;
        public int ItemStatus
        {
            get { return this.itemStatus; }
            set { this.itemStatus = value; }
        }
    }
    /// <summary>
    /// Arguments carry no names, so their meaning rests on list order.
    /// </summary>
    [Message]
    public class MethodItem
    {
        private string methodName;
        private List<Variant> inputArguments;

        public string MethodName
        {
            get { return this.methodName; }
            set { this.methodName = value; }
        }
        public List<Variant> InputArguments
        {
            get { return this.inputArguments; }
            set { this.inputArguments = value; }
        }
    }
    [Message]
    public class MethodItemResult
    {
        private string methodName;
        private int itemStatus;
        private List<Variant> outputArguments;

        public string MethodName
        {
            get { return this.methodName; }
            set { this.methodName = value; }
        }
        public int ItemStatus
        {
            get { return this.itemStatus; }
            set { this.itemStatus = value; }
        }
        public List<Variant> OutputArguments
        {
            get { return this.outputArguments; }
            set { this.outputArguments = value; }
        }
    }
    [Message]
    public class EventKey
    {
        private string eventName;
        public string EventName
        {
            get { return this.eventName; }
            set { this.eventName = value; }
        }
    }
    /// <summary>
    /// Unlike Variant, Value is typed object, so any value can sit beside its ValueType label,
    /// status and error text.
    /// </summary>
    [Message]
    public class AccessorValue
    {
        private object value;
        private string valueType;
        private int itemStatus;
        private string errorMessage;
        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
        public string ValueType
        {
            get { return this.valueType; }
            set { this.valueType = value; }
        }
        public int ItemStatus
        {
            get { return this.itemStatus; }
            set { this.itemStatus = value; }
        }
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }
    }
    #endregion
}
