/*
 * Keeps one client's set of monitored paths and builds the message that publishes their refreshed
 * values. Each path has a MonitorEntity with its own interval. The MonitoredDataCache behind each
 * entity is shared through a static table across all instances, so clients watching the same path
 * read through one cache. Update, polled with a tick count, refills the single reused message with
 * the entities that are due and returns true if any were due. GetMessage then returns that same
 * message object.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Messages;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    public class MonitorPublishProcessor : IPublishProcessor
    {
        public const string TAG = "MonitorPublishProcessor";
        /// <summary>
        /// Static and keyed by path. A cache, once created, is reused by later entities of that
        /// path, including after RemoveItem.
        /// </summary>
        private static readonly Dictionary<string, MonitoredDataCache> globalCaches = new Dictionary<string, MonitoredDataCache>();
        private readonly Dictionary<string, MonitorEntity> monitoredItems;
        /// <summary>
        /// One message object serves every publication, and its item list is changed under
        /// lock(message).
        /// </summary>
        private readonly MonitoredPubMessage message;

        public MonitorPublishProcessor()
        {
            this.monitoredItems = new Dictionary<string, MonitorEntity>();
            this.message = new MonitoredPubMessage();
        }

        public string Name
        {
            get { return "MonitoredItems"; }
        }

        /// <summary>
        /// Adding a path that already exists only changes its interval. A new path joins the
        /// message at once, carrying the value read when its entity was made.
        /// </summary>
        public void AddItem(string path, int interval)
        {
            MonitorEntity entity;
            if (!this.monitoredItems.TryGetValue(path, out entity))
            {
                MonitoredDataCache stateAccessor = null;
                if (!globalCaches.TryGetValue(path, out stateAccessor))
                {
                    stateAccessor = new MonitoredDataCache(path);
                    globalCaches.Add(path, stateAccessor);
                }
                entity = new MonitorEntity(path, interval, stateAccessor);
                monitoredItems.Add(path, entity);
                lock (this.message)
                {
                    this.message.MonitoredItems.Add(entity.MonitoredItem);
                }
            }
            else
            {
                entity.UpdateInterval(interval);
            }
        }

        /// <summary>
        /// Works like the other overload, except that a new cache is built from accessor. If the
        /// path already has a global cache, accessor is not used.
        /// </summary>
        public void AddItem(string path, int interval, MemberAccessor accessor)
        {
            MonitorEntity entity;
            if (!this.monitoredItems.TryGetValue(path, out entity))
            {
                MonitoredDataCache stateAccessor = null;
                if (!globalCaches.TryGetValue(path, out stateAccessor))
                {
                    stateAccessor = new MonitoredDataCache(accessor);
                    globalCaches.Add(path, stateAccessor);
                }
                entity = new MonitorEntity(path, interval, stateAccessor);
                monitoredItems.Add(path, entity);
                lock (this.message)
                {
                    this.message.MonitoredItems.Add(entity.MonitoredItem);
                }
            }
            else
            {
                entity.UpdateInterval(interval);
            }
        }

        /// <summary>
        /// Unknown paths are ignored, and the path's global cache stays in place.
        /// </summary>
        public void RemoveItem(string path)
        {
            MonitorEntity entity;
            if (this.monitoredItems.TryGetValue(path, out entity))
            {
                lock (this.message)
                {
                    this.message.MonitoredItems.Remove(entity.MonitoredItem);
                }
                this.monitoredItems.Remove(path);
            }
        }
        public void RemoveAllItem()
        {
            lock (this.message)
            {
                this.message.MonitoredItems.Clear();
            }
            this.monitoredItems.Clear();
        }
        public bool Update(int curTick)
        {
            lock(this.message)
            {
                // The list is emptied first, so the message holds only items refreshed on this
                // poll. For example, with intervals 100 and 1000 set at tick 0, a poll at tick 150
                // lists only the first path, and a poll at tick 1000 lists both.
                this.message.MonitoredItems.Clear();
            }

            bool ret = false;
            foreach (MonitorEntity entity in monitoredItems.Values)
            {
                if (entity.UpdateMoniteredData(curTick))
                {
                    lock(this.message)
                    {
                        this.message.MonitoredItems.Add(entity.MonitoredItem);
                    }
                    ret = true;
                }
            }
            return ret;
        }

        #region IPublishProcessor 成员

        /// <summary>
        /// Returns the shared instance, so its contents change on the next Update.
        /// </summary>
        public PubMessage GetMessage()
        {
            return this.message;
        }
        #endregion
    }
}
