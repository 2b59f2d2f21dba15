/*
 * Two publication messages: MonitoredPubMessage carries a list of MonitoredItem changes under Id
 * "Monitor", and LogPubMessage carries one LogNode under Id "Log".
 */
using System.Collections.Generic;

using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Messages
{
    #region MonitoredPub

    [Message]
    public class MonitoredPubMessage : PubMessage
    {
        public MonitoredPubMessage()
        {
            this.MonitoredCollection = new List<MonitoredItem>();
            base.Id = "Monitor";
        }

        public List<MonitoredItem> MonitoredCollection { get; set; }
    }

    #endregion //MonitoredPub
    #region LogPub
    [Message]
    public class LogPubMessage : PubMessage
    {
        public LogPubMessage()
        {
            // Log starts as an empty LogNode rather than null, so its fields can be set directly
            // after construction.
            this.Log = new LogNode();
            base.Id = "Log";
        }
        public LogNode Log
        {
            get;
            set;
        }
    }
    #endregion LogPub
}
