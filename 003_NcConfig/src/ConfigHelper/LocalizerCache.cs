/*
 * Keeps an in-memory list of string cache entries of four kinds, "Func", "LS", "Tag" and "Debug",
 * told apart by CacheType, key and, for all but "LS", a normalized path. Each setter adds an entry
 * only when the value is non-empty and no matching entry exists, so the first value stored wins
 * and is never overwritten. Each getter returns the earliest match or an empty string. Paths go
 * through RemoveGPathPrefix on both set and get, so a prefixed and an unprefixed path reach the
 * same entry.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;

namespace NcConfig.ConfigHelper
{
    public class ChannelModel
    {
        /// <summary>
        /// 通道号
        /// </summary>
        public int ChannelIndex { get; set; }
        public int AexsCount { get; set; }
    }

    /// <summary>
    /// Para0 and Para1 are filled only for Func entries; no method of LocalizerCacheItems sets
    /// DefaultValue or Tag.
    /// </summary>
    internal class LocalizerCacheItem
    {
        public string CacheType { get; set; }
        public string Path { get; set; } = string.Empty;
        public string Key { get; set; } = string.Empty;
        public string DefaultValue { get; set; } = string.Empty;
        public string Para0 { get; set; } = string.Empty;
        public string Para1 { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
        public string Tag { get; set; }
    }

    public class LocalizerCacheItems
    {
        /// <summary>
        /// Entries stay in insertion order and List.Find scans them linearly, so every lookup
        /// returns the earliest matching entry.
        /// </summary>
        private readonly List<LocalizerCacheItem> cacheItems = new List<LocalizerCacheItem>();

        /// <summary>
        /// Add appends without the duplicate check the public setters make.
        /// </summary>
        internal void Add(LocalizerCacheItem item)
        {
            cacheItems.Add(item);
        }

        internal void ForEach(Action<LocalizerCacheItem> action)
        {
            cacheItems.ForEach(action);
        }

        internal List<LocalizerCacheItem> FindAll(Predicate<LocalizerCacheItem> match)
        {
            return cacheItems.FindAll(match);
        }
        public string GetFuncCache(string path, string key, string para0,string para1="")
        {
            path = PhoenixPathHelper.RemoveGPathPrefix(path);

            string re = string.Empty;
            // A blank para1 acts as a wildcard: a lookup with para1 "" matches an entry stored
            // with any Para1, such as "x", while a non-blank para1 must match exactly.
            var temp = cacheItems?.Find(o => o.CacheType == "Func" && o.Key == key && o.Para0 == para0 && (o.Para1 == para1 || string.IsNullOrWhiteSpace(para1)) && o.Path == path);
            if (temp != null)
            {
                re = temp.Value;
            }
            return re;
        }
        /// <summary>
        /// 设置Func缓存
        /// </summary>
        /// <param name="path"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="para0"></param>
        /// <param name="para1"></param>
        public void SetFuncCache(string path, string key, string value, string para0, string para1 = "")
        {
            path = PhoenixPathHelper.RemoveGPathPrefix(path);

            // Empty or null values are never stored by the setters, so an empty result from
            // GetFuncCache means no entry.
            if (!string.IsNullOrEmpty(value))
            {
                var temp = cacheItems?.Find(o => o.CacheType == "Func" && o.Key == key && o.Para0 == para0
                && (o.Para1 == para1 || string.IsNullOrWhiteSpace(para1)) && o.Path == path);
                // Because the search also treats a blank para1 as a wildcard, setting with para1
                // "" is skipped whenever a Func entry for the same path, key and para0 exists,
                // whatever its Para1.
                if (temp == null)
                {
                    LocalizerCacheItem item = new LocalizerCacheItem();
                    item.CacheType = "Func";
                    item.Path = path;
                    item.Key = key;
                    item.Para0 = para0;
                    item.Para1 = para1;
                    item.Value = value;
                    cacheItems.Add(item);
                }
            }

        }

        public string GetLSCache(string key)
        {
            string re = string.Empty;
            // LS entries are matched by key alone, with no path.
            var temp = cacheItems?.Find(o => o.CacheType == "LS" && o.Key == key);
            if (temp != null)
            {
                re = temp.Value;
            }
            return re;
        }
        /// <summary>
        /// 设置LS缓存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetLSCache(string key, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var temp = cacheItems?.Find(o => o.CacheType == "LS" && o.Key == key);
                if (temp == null)
                {
                    LocalizerCacheItem item = new LocalizerCacheItem();
                    item.CacheType = "LS";
                    item.Key = key;
                    item.Value = value;
                    cacheItems.Add(item);
                }
            }
        }
        public string GetTagCache(string path, string key)
        {
            path = PhoenixPathHelper.RemoveGPathPrefix(path);

            string re = string.Empty;
            // This lookup does not check CacheType, so a Func, LS or Debug entry with the same key
            // and path is returned too, whichever was added first.
            var temp = cacheItems?.Find(o => o.Key == key && o.Path == path);
            if (temp != null)
            {
                re = temp.Value;
            }
            return re;
        }
        public void SetTagCache(string path, string key, string value)
        {
            path = PhoenixPathHelper.RemoveGPathPrefix(path);

            if (!string.IsNullOrEmpty(value))
            {
                // The existence check likewise ignores CacheType, so a Tag value is not stored
                // when any entry with this key and path already exists.
                var temp = cacheItems?.Find(o =>  o.Key == key && o.Path == path);
                if (temp == null)
                {
                    LocalizerCacheItem item = new LocalizerCacheItem();
                    item.CacheType = "Tag";
                    item.Path = path;
                    item.Key = key;
                    item.Value = value;
                    cacheItems.Add(item);
                }
            }
        }
        public void SetDebugCache(string path, string key, string value)
        {
            path = PhoenixPathHelper.RemoveGPathPrefix(path);

            if (!string.IsNullOrEmpty(value))
            {
                // This check is limited to Debug entries, so a Debug value can be stored beside a
                // Func or Tag entry with the same key and path.
                var temp = cacheItems?.Find(o => o.Key == key && o.CacheType == "Debug" && o.Path == path);
                if (temp == null)
                {
                    LocalizerCacheItem item = new LocalizerCacheItem();
                    item.CacheType = "Debug";
                    item.Path = path;
                    item.Key = key;
                    item.Value = value;
                    cacheItems.Add(item);
                }
            }
        }
    }
}
