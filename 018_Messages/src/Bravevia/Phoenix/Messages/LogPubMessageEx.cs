/*
 * Batch form of the log publication: a PubMessage whose Id is "Log", like LogPubMessage, but whose
 * Logs list holds many LogNode entries and starts empty.
 */
using System.Collections.Generic;

using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.Messages
{
    #region LogPubEx

    [Message]
    public class LogPubMessageEx : PubMessage
    {
        public LogPubMessageEx()
        {
            this.Logs = new List<LogNode>();
            base.Id = "Log";
        }

        public List<LogNode> Logs
        {
            get;
            set;
        } = new List<LogNode>();
    }

    #endregion #region LogPubEx
}
