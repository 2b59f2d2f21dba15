/*
 * Defines requests. ReqMessage sets priority Normal, Source "MQClient" and a Tag, and orders
 * requests by priority. MethodReqMessage names an instance, an interface and a method, with
 * parameters as SingleValue strings and generic arguments as type names.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Messaging
{
    [Message]
    public class MethodReqMessage : ReqMessage
    {
        #region Constructors

        public MethodReqMessage()
        {
            // The base constructor has already set Tag to "ReqMessage", so this assignment leaves
            // it as "MethodReqMessage".
            Tag = "MethodReqMessage";
            InstanceID = string.Empty;
            InterfaceName = string.Empty;
            MethodName = string.Empty;
            Params = new List<SingleValue>();
            GenericType = new List<string>();
        }
        #endregion

        #region Public Properties

        public string InstanceID { get; set; }

        public string InterfaceName { get; set; }

        public string MethodName { get; set; }

        /// <summary>
        /// Params and GenericType are get-only lists created in the constructor, so callers add
        /// items instead of assigning new lists.
        /// </summary>
        public List<SingleValue> Params { get; }

        public List<string> GenericType { get; }
        #endregion
    }

    /// <summary>
    /// 请求消息基类
    /// </summary>
    [Message]
    public abstract class ReqMessage : MessageBase, IComparable<ReqMessage>
    {
        #region Constructors

        protected ReqMessage()
        {
            Priority = MessagePriority.Normal;
            Source = "MQClient";
            Tag = "ReqMessage";
        }
        #endregion

        #region Public Properties

        public string Tag { get; protected set; }

        /// <summary>
        /// 消息的优先级
        /// </summary>
        public MessagePriority Priority { get; set; }

        /// <summary>
        /// 消息的超时时间
        /// </summary>
        internal int TimeOut { get; set; }
        #endregion

        #region Methods

        public int CompareTo(ReqMessage other)
        {
            // Compares by priority alone, so two requests of equal priority compare as 0. Which
            // one sorts first follows the numeric order of MessagePriority's values.
            return Priority.CompareTo(other.Priority);
        }
        #endregion
    }
}
