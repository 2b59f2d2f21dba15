using System;
using System.Collections.Generic;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Messages
{
    #region Common Base Message

    /// <summary>
    /// Represents a key item for a "Get" operation.
    /// </summary>
    [Message]
    public class KeyItem
    {
        /// <summary>
        /// Key
        /// </summary>
        public string Key { get; set; }
    }

    /// <summary>
    /// Represents a key item for a "Get" operation.
    /// </summary>
    [Message]
    public class KeyItemResult
    {
        /// <summary>
        /// Key.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Status.
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// CanCache.
        /// </summary>
        public bool CanCache { get; set; }

        /// <summary>
        /// Error msg (if any).
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// New results start with Status 0 until the service fills them in.
        /// </summary>
        public KeyItemResult()
        {
            this.Status = 0;
        }
    }

    /// <summary>
    /// Value and its type both travel as strings, so every value crosses the wire as text.
    /// ValueType says how to read Value.
    /// </summary>
    [Message]
    public class Variant
    {
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 值类型
        /// </summary>
        public string ValueType { get; set; }
    }

    /// <summary>
    /// Represents a key/value item for a "Write" operation.
    /// </summary>
    [Message]
    public class KeyValueItem : Variant
    {
        /// <summary>
        /// Key
        /// </summary>
        public string Key { get; set; }
    }

    /// <summary>
    /// Represents a key/value item with result for a "Read" operation.
    /// </summary>
    [Message]
    public class KeyValueResultItem : KeyValueItem
    {
        /// <summary>
        /// Status
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// CanCache
        /// </summary>
        public bool CanCache { get; set; }

        /// <summary>
        /// Status starts at 0, as in KeyItemResult, until the service sets the outcome for this
        /// key.
        /// </summary>
        public KeyValueResultItem()
        {
            this.Status = 0;
        }
    }

    /// <summary>
    /// Represents a key/value/detailed item with result, for a "Read" operation.
    /// </summary>
    [Message]
    public class KeyValueResultDetailItem : KeyValueResultItem
    {
    }

    /// <summary>
    /// Represents a monitor info item.
    /// </summary>
    [Message]
    public class MonitorInfoItem
    {
        /// <summary>
        /// Key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Enable
        /// </summary>
        public bool Enable { get; set; }

        /// <summary>
        /// Interval
        /// </summary>
        public int Interval { get; set; } = 200;
    }

    /// <summary>
    /// Represents a monitored item.
    /// </summary>
    [Message]
    public class MonitoredItem
    {
        /// <summary>
        /// Key/
        /// </summary> 
        public string Key { get; set; }

        /// <summary>
        /// New value.
        /// </summary>
        public string NewValue { get; set; }

        /// <summary>
        /// Old value.
        /// </summary>
        public string OldValue { get; set; }

        /// <summary>
        /// New value type.
        /// </summary>
        public string ValueType { get; set; }
    }

    #endregion

    #region LogMessages

    /// <summary>
    /// Encapsulation of a log event for publishing.
    /// </summary>
    [Message]
    public class LogNode
    {
        /// <summary>
        /// Flag
        /// </summary>
        public string Flag { get; set; }

        /// <summary>
        /// Type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// StateId.
        /// </summary>
        public string StateId { get; set; }

        /// <summary>
        /// Source.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// CreateTime.
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// Is history log or not.
        /// </summary>
        public bool IsHistory { get; set; }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public LogNode()
        {
            //empty
        }

        /// <summary>
        /// Creates a new instance of <see cref="LogNode"/>.
        /// </summary>
        /// <param name="item">A <see cref="LogService.LogItem"/> instance to clone from.</param>
        public LogNode(LogService.LogItem item)
        {
            // item must not be null, because the copy dereferences it directly.
            this.CopyFromLogItem(item);
        }

        /// <summary>
        /// Copies current instance data from a <see cref="LogService.LogItem"/> instance.
        /// </summary>
        /// <param name="item">A <see cref="LogService.LogItem"/> instance to clone from.</param>
        public void CopyFromLogItem(LogService.LogItem item)
        {
            this.Flag = item.Flag;
            // The enum is sent as its name, so ToLogItem can parse it back. An undefined numeric
            // value becomes its digits, which Enum.TryParse also accepts.
            this.Type = item.Type.ToString();
            this.StateId = item.StateId;
            this.Source = item.Source;
            this.Text = item.Text;
            this.CreateTime = item.CreateTime;
            this.IsHistory = item.IsHistory;
        }

        /// <summary>
        /// Converts current instance to a <see cref="LogService.LogItem"/> instance.
        /// </summary>
        /// <returns>The corresponding <see cref="LogService.LogItem"/> instance.</returns>
        public LogService.LogItem ToLogItem()
        {
            LogService.LogItem item = new LogService.LogItem
            {
                Flag = this.Flag,
                StateId = this.StateId,
                Source = this.Source,
                Text = this.Text,
                CreateTime = this.CreateTime,
                IsHistory = this.IsHistory,
            };
            // This starts as the zero value of LogType. TryParse overwrites it in every case.
            LogService.LogType type = new LogService.LogType();

            // The result of TryParse is ignored. On a null, unknown or differently cased Type
            // string, TryParse sets type to the zero value of LogType instead of throwing.
            Enum.TryParse<LogService.LogType>(this.Type, out type);
            item.Type = type;

            return item;
        }

    }

    #endregion

    #region Meta Data

    /// <summary>
    /// Describes the behaviour of property instances.
    /// </summary>
    [Message]
    public enum PhoenixPropertyMode
    {
        /// <summary>
        /// Default mode.
        /// </summary>
        PPM_DEFAULT = 0,
    }

    /// <summary>
    /// Describes a property in a phoenix server.
    /// </summary>
    [Message]
    public class PhoenixProperty : IPhoenixMetaData
    {
        #region IPhoenixMetaData Members

        /// <summary>
        /// Meta data id.
        /// </summary>
        public int? ID { get; }

        /// <summary>
        /// Property mode.
        /// </summary>
        public PhoenixPropertyMode Mode { get { return PhoenixPropertyMode.PPM_DEFAULT; } }

        /// <summary>
        /// Property name.
        /// </summary>
        public string Name { get;}

        /// <summary>
        /// Property description.
        /// </summary>
        public string Description { get;}

        /// <summary>
        /// Property unit.
        /// </summary>
        public string Unit { get;}

        /// <summary>
        /// Check string.
        /// </summary>
        public string Check { get;}

        /// <summary>
        /// Tag string.
        /// </summary>
        public string Tag { get;}

        /// <summary>
        /// Precision value.
        /// </summary>
        public int Precision { get;}

        #endregion
    }

    #endregion

    #region Method Invocation

    /// <summary>
    /// Represents a method item.
    /// </summary>
    [Message]
    public class MethodItem
    {
        /// <summary>
        /// Method name
        /// </summary>
        public string MethodName { get; set; }

        /// <summary>
        /// Input arguments.
        /// </summary>
        public List<Variant> InputArguments { get; set; }

        /// <summary>
        /// InputArguments starts empty, not null, so a new item can take Add calls at once. A
        /// method with no arguments sends an empty list.
        /// </summary>
        public MethodItem()
        {
            this.InputArguments = new List<Variant>();
        }

    }

    /// <summary>
    /// Represents a method invocation result item.
    /// </summary>
    [Message]
    public class MethodItemResult
    {
        /// <summary>
        /// Method name.
        /// </summary>
        public string MethodName { get; set; }

        /// <summary>
        /// Status.
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Output arguments.
        /// </summary>
        public List<Variant> OutputArguments { get; set; }

        /// <summary>
        /// OutputArguments starts empty, not null, so a new result can be filled with Add.
        /// </summary>
        public MethodItemResult()
        {
            this.OutputArguments = new List<Variant>();
        }
    }
    #endregion
}
