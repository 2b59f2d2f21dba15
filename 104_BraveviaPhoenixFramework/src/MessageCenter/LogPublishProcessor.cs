/*
 * Gathers log entries for one client and hands them over in batches. SubLog attaches a handler to
 * the log callback that converts each LogItem into a LogNode and appends it under a lock. Update
 * is polled with a tick count and decides whether to publish. GetMessage then swaps in an empty
 * message and returns the filled one.
 */
using System;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Messages;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    public class LogPublishProcessor : IPublishProcessor
    {
        public const string TAG = "LogPublisherProcessor";


        /// <summary>
        /// Zero means the timer has not started yet. The first Update after subscribing sets it.
        /// </summary>
        private int lastTick;
        private LogPubMessageEx pubMessage;
        private bool subscribed;
        private readonly object sync = new object();

        public string Name
        {
            get { return "SubLogs"; }
        }

        #region IPublishProcessor 成员
        public LogPublishProcessor()
        {
            this.pubMessage = new LogPubMessageEx();
        }

        private void OnLogCallback(LogItem logItem)
        {
            LogNode logNode = new LogNode();
            // Each live entry gets Flag "-1" and IsHistory false.
            logNode.Flag = "-1";
            logNode.Type = logItem.Type.ToString();
            logNode.StateId = logItem.StateID.ToString();
            logNode.Source = logItem.Source;
            logNode.Text = logItem.Text;
            logNode.IsHistory = false;
            logNode.CreateTime = logItem.Monent.ToString();
            lock (this.sync)
                this.pubMessage.Logs.Add(logNode);
        }

        /// <summary>
        /// From now on the product's log entries are published to this client.
        /// </summary>
        public void SubLog()
        {
            // Removing the handler first keeps repeated SubLog calls from attaching it twice,
            // which would add each entry twice.
            Log.LogItemCallBack -= OnLogCallback;
            Log.LogItemCallBack += OnLogCallback;
            this.subscribed = true;
        }

        public void UnSubLog()
        {
            this.subscribed = false;
            Log.LogItemCallBack -= OnLogCallback;
        }

        public bool Update(int tick)
        {
            if (!this.subscribed)
                return false;
            if (this.lastTick == 0)
                this.lastTick = tick;
            // Publishes at once when entries are pending, and otherwise every 100 ticks even with
            // an empty batch. For example, with lastTick 5000 and no logs, tick 5040 gives false
            // and tick 5100 gives true.
            if (tick - this.lastTick < 100 && this.pubMessage.Logs.Count == 0)
                return false;            
            this.lastTick = tick;
            return true;
        }

        /// <summary>
        /// The entries gathered since the last publication; the next ones go into a new message.
        /// </summary>
        public PubMessage GetMessage()
        {
            // Uses the same lock as the callback, so each entry lands either in the returned
            // message or in the new one, never lost between them.
            lock (this.sync)
            {
                var message = pubMessage;
                this.pubMessage = new LogPubMessageEx();
                return message;
            }
        }
        #endregion
    }
}
