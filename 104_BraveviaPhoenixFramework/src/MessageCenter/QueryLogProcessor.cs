/*
 * Answers QueryLogReqMessage requests with a QueryLogRepMessage that carries only the request's
 * Id. No log data is looked up or added to the reply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.Messages;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    /// <summary>
    /// 查询日志
    /// </summary>
    public class QueryLogProcessor : IProcessor
    {
        private readonly IList<Type> types;
        public QueryLogProcessor()
        {
            types = new List<Type>
            {
                typeof(QueryLogReqMessage)
            };
        }

        #region IProcessor 成员

        public IList<Type> Types
        {
            get {return this.types;}
        }

        public string Indentity
        {
            get { return "QueryLog"; }
        }

        public RepMessage Process(MessageBase reqMessage, IMonitoredMQServer mqServer)
        {
            var req = reqMessage as QueryLogReqMessage;
            var rsp = new QueryLogRepMessage();
            // The Id is the only field copied from the request, and no Status or Error is set.
            rsp.Id = req.Id;
            return rsp;
        }
        #endregion
    }
}
