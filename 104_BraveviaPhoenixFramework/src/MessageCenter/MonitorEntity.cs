/*
 * Tracks one monitored path for one client. It holds the MonitoredItem that goes into published
 * messages and refreshes that item's value from a shared MonitoredDataCache. The value is read
 * once at construction, and later UpdateMoniteredData calls re-read it only after the interval has
 * passed.
 */
using System;
using Bravevia.Phoenix.Messages;
using Bravevia.Phoenix.Framework.MessageCenter;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    internal class MonitorEntity
    {
        private readonly MonitoredDataCache cache;
        private int Interval;
        private int LastAccessTime;
        public MonitoredItem MonitoredItem;

        public MonitorEntity(string path, int interval, MonitoredDataCache cache)
        {
            this.Interval = interval;
            LastAccessTime = Environment.TickCount;

            this.MonitoredItem = new MonitoredItem();
            this.MonitoredItem.Path = path;
            this.MonitoredItem.Value = "nil";
            try
            {
                MonitoredItem.ValueType = cache.ValueType;
            }
            catch { }
            
            this.cache = cache;
            this.MonitoredItem.Value = this.cache.GetValue(Environment.TickCount);
        }

        public void UpdateInterval(int interval)
        {
            this.Interval = interval;
        }

        public bool UpdateMoniteredData(int curTick)
        {
            // For example, with interval 500 and last access at tick 1000, tick 1400 keeps the old
            // value, while tick 1500 refreshes it and moves the mark to 1500. An interval of 0
            // refreshes on every call.
            if (curTick - this.LastAccessTime >= this.Interval)
            {
                this.MonitoredItem.Value = this.cache.GetValue(curTick);
                this.LastAccessTime = curTick;
                return true;
            }
            return false;
        }
    }
}
