/*
 * Answers MonitorUnMonitorReqMessage requests that start or stop monitoring paths for a client.
 * Process gets the client node for the request's topic from the publisher and takes its
 * MonitorPublishProcessor, replying with a subscribe error if either is missing. Otherwise each
 * item is added to or removed from that processor. Every added path gets its current value in the
 * reply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.Messages;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    /// <summary>
    /// 监控/取消监控状态机属性
    /// </summary>
    public class MonitorProcessor : IProcessor
    {
        private readonly IPublisher publisher;
        private readonly IList<Type> types;
        public MonitorProcessor(IPublisher server)
        {
            this.publisher = server;
            types = new List<Type>
            {
                typeof(MonitorUnMonitorReqMessage)
            };
        }

        #region IProcessor 成员

        public IList<Type> Types
        {
            get {return this.types;}
        }

        public string Indentity
        {
            get { return "Monitor"; }
        }

        public RepMessage Process(MessageBase reqMessage, IMonitoredMQServer mqServer)
        {
            var req = reqMessage as MonitorUnMonitorReqMessage;
            var rsp = new MonitorUnMonitorRepMessage();
            // The reply carries the request's MsgID.
            rsp.MsgID = req.MsgID;

            ClientNode client;
            MonitorPublishProcessor monitorPublisher = null;
            if (this.publisher.TryGetClientNode(req.Topic, out client, true))
            {
                monitorPublisher = client.GetPublishNode(MonitorPublishProcessor.TAG) as MonitorPublishProcessor;
            }
            // Covers both a missing client node and a node without a monitor processor.
            if (monitorPublisher == null)
            {
                rsp.Error = new MethodError()
                {
                    ErrorType = ErrorType.SubcribeFailed,
                    Message = "订阅 监控 话题失败！",
                };
                return rsp;
            }

            this.MonitorOrUnMonitor(req.Items, rsp, monitorPublisher);
            return rsp;
        }
        #endregion

        private void MonitorOrUnMonitor(List<MonitorInfoItem> items, MonitorUnMonitorRepMessage response, MonitorPublishProcessor monitorPublisher)
        {
            foreach (var item in items)
            {
                if (item.IsMonitor)
                {
                    monitorPublisher.AddItem(item.Path, item.Interval);
                    // Only monitor items produce a result entry. Removals add nothing to the
                    // reply.
                    response.Results.Add(this.GetResultItem(item.Path));
                }
                else
                {
                    monitorPublisher.RemoveItem(item.Path);
                }
            }
        }

        private KeyValueResultItem GetResultItem(string path)
        {
            // Reads through a fresh cache rather than the shared one, so the reply holds the value
            // read at request time.
            var cache = new MonitoredDataCache(path);
            return new KeyValueResultItem
            {
                Key = path,
                Value = cache.GetValue(Environment.TickCount),
            };
        }
    }
}
