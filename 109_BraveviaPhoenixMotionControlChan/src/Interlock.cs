/*
 * Keeps a named set of interlock items, each with an on/off state, and reports the whole interlock
 * as locked while any item is on. Items are created on demand: Register adds a name only once, and
 * the indexer setter registers the name first, so assigning an unknown name creates it. Changes
 * made through the indexer or Reset raise Changed after the dictionary lock is released;
 * registration alone raises nothing. The dictionary itself is the lock object.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 联络锁
    /// </summary>
    public class Interlock : IEnumerable
    {
        public Interlock()
        {
            // The dictionary is created here and not reassigned in the class, so every
            // lock(lockItems) uses the same monitor.
            this.lockItems = new Dictionary<string, LockItem>();
        }

        /// <summary>
        /// 联锁信息
        /// </summary>
        private Dictionary<string, LockItem> lockItems;

        /// <summary>
        /// Raised when a lock is set or released (the channels sharing the interlock update their state).
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// 设置联锁信息
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="desc">描述信息</param>
        /// <param name="source">锁源头</param>
        public void Register(string name, string desc = "", string source = "")
        {
            lock (lockItems)
            {
                // Registering a name that already exists keeps that item's original description,
                // source and state.
                if (!lockItems.ContainsKey(name))
                    lockItems.Add(name, new LockItem(name, desc, source));
            }
        }

        /// <summary>
        /// 清空联锁
        /// </summary>
        public bool Reset
        {
            set
            {
                // Assigning false does nothing. Only true clears the items, and Changed fires even
                // if no item was on.
                if (!value)
                    return;
                lock (lockItems)
                {
                    // Items stay registered; only their state is cleared.
                    foreach (var item in lockItems.Values)
                        item.State = false;
                }
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 是否锁定
        /// </summary>
        public bool IsLocked
        {
            get
            {
                lock (lockItems)
                {
                    foreach (var item in lockItems.Values)
                    {
                        // Returns as soon as the first item that is on is found.
                        if (item.State)
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 联锁预警
        /// </summary>
        internal bool IsLockedWarning(string channelName)
        {
            // Reads IsLocked once. If it is locked, logs the channel name followed by the names of
            // the locked items, for example "Ch1: Door,Vacuum".
            bool locked = IsLocked;
            if (locked)
                LogService.Log.Warning(channelName + ": " + ToString());
            return locked;
        }

        /// <summary>
        /// 联锁注册
        /// </summary>
        public string RegisterLock
        {
            set
            {
                // Registers the name with an empty description and an empty source.
                Register(value);
            }
        }

        /// <summary>
        /// 获取或设置 联锁项
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>值</returns>
        public bool this[string name]
        {
            get
            {
                // An unknown name reads as unlocked instead of throwing.
                lock (lockItems)
                    return lockItems.TryGetValue(name, out var item) && item.State;
            }
            set
            {
                // Register takes and releases the lock itself, and the state is then set under a
                // second, separate lock.
                Register(name);
                lock (lockItems)
                    lockItems[name].State = value;
                // Raised on every assignment, even when the new value equals the old one.
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 获取迭代器
        /// </summary>
        /// <returns>迭代器</returns>
        public IEnumerator GetEnumerator()
        {
            foreach (var item in this.lockItems)
            {
                // Yields the LockItem objects themselves, not key/value pairs.
                yield return item.Value;
            }
        }

        /// <summary>
        /// 转换为字符串
        /// </summary>
        /// <returns>字符串</returns>
        public override string ToString()
        {
            lock (lockItems)
            {
                var locked = new List<string>();
                foreach (var item in lockItems.Values)
                {
                    if (item.State)
                        locked.Add(item.Name);
                }
                // Returns the names of the items that are on, joined by commas, or an empty string
                // when nothing is locked.
                return string.Join(",", locked);
            }
        }
    }
}
