/*
 * Answers SubUnSubLogReqMessage requests that start or stop log publishing for one client.
 * Depending on PublishingLogEnabled, it finds the client node for the request's topic, takes its
 * LogPublishProcessor, and calls SubLog or UnSubLog on it. Subscribing passes true to
 * TryGetClientNode and stopping passes false. A failed subscribe sets Status -1 and an error text,
 * while a failed unsubscribe still gets a reply without an error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.Messages;

using Bravevia.Phoenix.Framework.MessageCenter;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    /// <summary>
    /// 订阅/取消订阅日志
    /// </summary>
    public class SubUnSubLogProcessor : IProcessor
    {
        private readonly IPublisher publisher;
        private readonly IList<Type> types;
        public SubUnSubLogProcessor(IPublisher server)
        {
            this.publisher = server;
            types = new List<Type>
            {
                typeof(SubUnSubLogReqMessage)
            };
        }

        #region IProcessor 成员

        public IList<Type> Types
        {
            get {return this.types;}
        }

        public string Indentity
        {
            get { return "SubUnSubLog"; }
        }

        public RepMessage Process(MessageBase reqMessage, IMonitoredMQServer mqServer)
        {
            var req = reqMessage as SubUnSubLogReqMessage;
            var rsp = new SubUnSubLogRepMessage();
            // The reply always carries the request's Id, whichever branch runs.
            rsp.Id = req.Id;

            if(req.PublishingLogEnabled)
            {
                if (!this.AddLogSubscribe(this.publisher, req.Topic))
                {
                    rsp.Status = -1;
                    rsp.Error = "订阅 日志 话题失败！";
                }
            }
            else
            {
                this.RemoveLogSubscribe(this.publisher, req.Topic);
            }
            return rsp;
        }
        #endregion

        /// <summary>
        /// The client node of topic publishes the log from now on (its LogPublishProcessor).
        /// </summary>
        private bool AddLogSubscribe(IPublisher publisher, string topic)
        {
            ClientNode node;
            // A missing node and a node without a log processor both give null, and SubLog is then
            // skipped.
            var logPublisher = publisher.TryGetClientNode(topic, out node, true) ? node.GetPublishNode(LogPublishProcessor.TAG) as LogPublishProcessor : null;
            logPublisher?.SubLog();
            return logPublisher != null;
        }

        private bool RemoveLogSubscribe(IPublisher publisher, string topic)
        {
            ClientNode node;
            // Same lookup as for subscribing, but with false passed to TryGetClientNode. The
            // caller ignores the result.
            var logPublisher = publisher.TryGetClientNode(topic, out node, false) ? node.GetPublishNode(LogPublishProcessor.TAG) as LogPublishProcessor : null;
            logPublisher?.UnSubLog();
            return logPublisher != null;
        }
    }
}
