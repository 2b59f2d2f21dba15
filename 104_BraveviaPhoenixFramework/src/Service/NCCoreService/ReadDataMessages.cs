/*
 * Request and reply message types for reading data, writing data and calling methods, plus a
 * request for subscribing to events. Each class carries only an Items list of the matching item
 * type. The classes never create the lists, so Items is null until a caller assigns it.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework.Service.NCCoreService
{
    [MessageAttribute]
    public class ReadDataReqMessage : ReqMessage
    {
        private List<KeyItem> items;
        public List<KeyItem> Items { get { return items; } set { items=value; } }
    }
    /// <summary>
    /// The read reply returns KeyValueDetailsItemResult entries, while the write reply below
    /// returns KeyItemResult entries.
    /// </summary>
    [MessageAttribute]
    public class ReadDataRepMessage : RepMessage
    {
        private List<KeyValueDetailsItemResult> items;
        public List<KeyValueDetailsItemResult> Items { get { return items; } set { items=value; } }
    }
    [MessageAttribute]
    public class WriteDataReqMessage : ReqMessage
    {
        private List<KeyValueItem> items;
        public List<KeyValueItem> Items { get { return items; } set { items=value; } }
    }
    [MessageAttribute]
    public class WriteDataRepMessage : RepMessage
    {
        private List<KeyItemResult> items;
        public List<KeyItemResult> Items { get { return items; } set { items=value; } }
    }
    [MessageAttribute]
    public class CallMethodReqMessage : ReqMessage
    {
        private List<MethodItem> items;
        public List<MethodItem> Items { get { return items; } set { items=value; } }
    }
    [MessageAttribute]
    public class CallMethodRepMessage : RepMessage
    {
        private List<MethodItemResult> items;
        public List<MethodItemResult> Items { get { return items; } set { items=value; } }
    }
    /// <summary>
    /// Event subscription has a request class only; no reply class is declared alongside it.
    /// </summary>
    [MessageAttribute]
    public class SubEventReqMessage : ReqMessage
    {
        private List<EventItem> items;
        public List<EventItem> Items { get { return items; } set { items=value; } }
    }
}
