using System.Collections.Generic;

namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// Entries written but not yet saved; DBHelper.Save takes them all at once.
    /// </summary>
    class LogQueue
    {
        readonly Queue<LogItem> queue = new Queue<LogItem>();

        internal int Count
        {
            get { lock (queue) return queue.Count; }
        }

        internal void Enqueue(LogItem item)
        {
            lock (queue) queue.Enqueue(item);
        }

        internal List<LogItem> DequeueAll()
        {
            lock (queue)
            {
                var items = new List<LogItem>(queue);
                queue.Clear();
                return items;
            }
        }
    }
}
