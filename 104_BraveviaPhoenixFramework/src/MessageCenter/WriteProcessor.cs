/*
 * Answers WriteReqMessage requests by writing each item's value through its accessor. Each member
 * is read first, and a null reading stops the request with an exception. Writes made before that
 * point are not undone. Success sets Status success, and any exception is logged at debug level
 * and sets Status other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.Messages;
using Bravevia.Phoenix.Framework.MessageCenter;
using LuaNet;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    /// <summary>
    /// 写入状态机
    /// </summary>
    public class WriteProcessor : IProcessor
    {
        private readonly IList<Type> types;
        public WriteProcessor()
        {
            types = new List<Type>
            {
                typeof(WriteReqMessage)
            };
        }

        #region IProcessor 成员

        public IList<Type> Types
        {
            get {return this.types;}
        }

        public string Indentity
        {
            get { return "Write"; }
        }

        public RepMessage Process(MessageBase reqMessage, IMonitoredMQServer mqServer)
        {
            WriteReqMessage request = reqMessage as WriteReqMessage;
            WriteRepMessage rsp = new WriteRepMessage();

            try
            {
                foreach(var writer in request.WriterItems)
                {
                    var accessor = writer._accessor;
                    // The read checks that the member exists before writing. A member that
                    // currently holds null counts as missing too.
                    var obj = accessor.Value;
                    if (obj == null)
                    {
                        throw new Exception("属性不存在:"+accessor.Path);
                    }
                    accessor.Value = writer.Value;
                }
                rsp.Status = (byte)ExecResult.success;
                return rsp;
            }
            catch (Exception ex)
            {
                Logger.Instance.Debug("[Exception 4]", ex.ToString());
                rsp.Status = (byte)ExecResult.other;
                return rsp;
            }
        }


        #endregion
    }
}
