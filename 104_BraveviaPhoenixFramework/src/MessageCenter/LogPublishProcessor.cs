using System;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Messages;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    public class LogPublishProcessor : IPublishProcessor
    {
        public const string TAG = "LogPublisherProcessor";


        private int lastTick;
        private LogPubMessageEx pubMessage;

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
            logNode.Flag = "-1";
            logNode.Type = logItem.Type.ToString();
            logNode.StateId = logItem.StateID.ToString();
            logNode.Source = logItem.Source;
            logNode.Text = logItem.Text;
            logNode.IsHistory = false;
            logNode.CreatTime = logItem.Monent.ToString();
            this.pubMessage.LogNode.Add(logNode);
        }

        public void SubLog()
        {
        }

        public void UnSubLog()
        {
        }

        public bool Update(int tick)
        {
            if (this.lastTick == 0)
                this.lastTick = tick;
            if (tick - this.lastTick < 100 && this.pubMessage.LogNode.Count == 0)
                return false;            
            return true;
        }

        public PubMessage GetMessage()
        {
            return pubMessage;
        }
        #endregion
    }
}
