/*
 * Answers ReadReqMessage requests by reading each listed MemberAccessor and collecting path and
 * value pairs in the reply. Values that are double, bool or string are sent as text, an
 * ExecutableState expands to one nil entry per sub-state name, and anything else is sent as nil.
 * Accessors with a comment add it under a root comment node that is created when first needed. Any
 * unreadable member aborts the whole read with Status other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.Messages;
using LuaNet;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    /// <summary>
    /// 读取状态机属性
    /// </summary>
    public class ReadProcessor:IProcessor
    {
        private readonly IList<Type> types;
        public ReadProcessor()
        {
            types = new List<Type>
            {
                typeof(ReadReqMessage)
            };
        }

        #region IProcessor 成员

        public IList<Type> Types
        {
            get {return this.types;}
        }

        public string Indentity
        {
            get { return "Read"; }
        }

        public RepMessage Process(MessageBase reqMessage, IMonitoredMQServer mqServer)
        {
            ReadReqMessage request = reqMessage as ReadReqMessage;
            ReadRepMessage req = new ReadRepMessage();

            try
            {
                ReadRepMessage.Apex ap = null;
                foreach (MemberAccessor acc in request.ReadItems)
                {
                    Object tmp = acc.Value;
                    // A null value ends the request. The exception is caught below, so entries
                    // added before it stay in the reply but Status becomes other.
                    if (tmp == null)
                        throw new Exception("Can't read property:" + acc.Path);
                    if (!this.CheckMemberType(acc))
                        continue;

                    if (!string.IsNullOrEmpty(acc.Comment))
                    {
                        if (ap == null)
                        {
                            // Created once, on the first commented accessor. Values added before
                            // that point were passed a null node.
                            ap = req.AddComment("root", 1);
                        }
                        req.AddComment(acc.Comment, ap);
                    }
                    // Reads the member a second time for the value that is actually reported.
                    tmp = acc.Value;
                    if (tmp is double || tmp is bool || tmp is string)
                    {
                        req.AddValue(new KeyValue(acc.Path, tmp.ToString()), ap);
                    }
                    else if (tmp is ExecutableState)
                    {
                        foreach (string subState in (tmp as ExecutableState).SubStateNames)
                        {
                            // For example, path "m" with sub-states A and B adds "m.A" and "m.B",
                            // both with the value nil.
                            req.AddValue(new KeyValue(acc.Path + "." + subState, "nil"), ap);
                        }
                    }
                    else
                    {
                        req.AddValue(new KeyValue(acc.Path, "nil"), ap);
                    }
                }

                req.Status = (byte)ExecResult.success;
                return req;
            }
            catch (Exception ex)
            {
                Logger.Instance.Debug("[Exception 5]", ex.ToString());
                req.Status = (byte)ExecResult.other;
                return req;
            }
        }
        #endregion

        private bool CheckMemberType(MemberAccessor accessor)
        {
            try
            {
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
