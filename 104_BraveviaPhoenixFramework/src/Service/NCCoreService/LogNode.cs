/*
 * A message-serialized log entry holding flag, type, state id, source, text and creation time as
 * strings, plus a history mark. All text fields start null. IsHistory starts true, so a node
 * counts as history unless its producer sets it to false.
 */
using System;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework.Service.NCCoreService
{
	/// <summary>
	/// 日志节点
	/// </summary>
	[Message]
    public class LogNode
    {
        private string flag;
        private string type;
        private string stateId;
        private string source;
        private string text;
        private string creatTime;
        /// <summary>
        /// Defaults to true, so a live entry has to clear it explicitly.
        /// </summary>
        private bool isHistory = true;

        public string Flag
        {
            get { return flag; }
            set { flag = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string StateId
        {
            get { return stateId; }
            set { stateId = value; }
        }

        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string CreatTime
        {
            get { return creatTime; }
            set { creatTime = value; }
        }

        public bool IsHistory
        {
            get { return isHistory; }
            set { isHistory = value; }
        }
    }
}
