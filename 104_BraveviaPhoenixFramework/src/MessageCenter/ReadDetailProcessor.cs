/*
 * Answers ReadDetailReqMessage requests with the detailed state of the executor at the requested
 * path. ExecutableLoader supplies the executor, and its GetDetailState result fills the reply's
 * StateDetail and Status. An unknown path yields Status invaild. An exception yields Status other
 * after a debug log entry.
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
    /// 读取状态机详细
    /// </summary>
    public class ReadDetailProcessor : IProcessor
    {
        private readonly IList<Type> types;
        public ReadDetailProcessor()
        {
            types = new List<Type>
            {
                typeof(ReadDetailReqMessage)
            };
        }

        #region IProcessor 成员

        public IList<Type> Types
        {
            get {return this.types;}
        }

        public string Indentity
        {
            get { return "ReadDetail"; }
        }

        public RepMessage Process(MessageBase reqMessage, IMonitoredMQServer mqServer)
        {
            ReadDetailReqMessage request = reqMessage as ReadDetailReqMessage;
            ReadDetailRepMessage rsp = new ReadDetailRepMessage();

            IExecutor executor = ExecutableLoader.GetStateExecutor(request.Path);

            if (executor != null)
            {
                try
                {
                    var rlt = executor.GetDetailState();
                    // The as cast leaves StateDetail null when the data is of another type, while
                    // Status still takes the result code.
                    rsp.StateDetail = rlt.Data as ExecMessage;
                    rsp.Status = (byte)rlt.Result;
                    return rsp;
                }
                catch (Exception ex)
                {
                    Logger.Instance.Debug("[Exception 3]", ex.ToString());
                    rsp.Status = (byte)ExecResult.other;
                    return rsp;
                }
            }
            rsp.Status = (byte)ExecResult.invaild;
            return rsp;
        }
        #endregion
    }
}
