/*
 * A message-serialized event key that also carries the event's input arguments as a list of
 * Variant values. The list starts as null.
 */
using System.Collections.Generic;
using System.Reflection.Emit;
using Bravevia.Phoenix.Messaging;


namespace Bravevia.Phoenix.Framework.Service.NCCoreService
{
    [Message]
    public class EventItem : EventKey
    {
        private List<Variant> inputArguments;

        public List<Variant> InputArguments
        {
            get { return inputArguments; }
            set { inputArguments = value; }
        }
        
    }
}
