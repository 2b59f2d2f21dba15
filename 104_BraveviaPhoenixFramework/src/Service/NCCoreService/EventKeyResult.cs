/*
 * A message-serialized event key with an integer item status, which starts at zero.
 */
using System.Reflection.Emit;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework.Service.NCCoreService
{
    [Message]
    public class EventKeyResult : EventKey
    {
        
        private int itemStatus;
        
        public int ItemStatus
        {
            get { return itemStatus; }
            set { itemStatus = value; }
        }
    }
}
