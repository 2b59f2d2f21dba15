/*
 * Caches the attribute dictionary that AttrService.GetAttrs computes for a path in a MemoryCache,
 * reached through the one static Instance, since the constructor is private. An entry is dropped
 * after five minutes without a read.
 */
using Bravevia.Phoenix.Framework;
using System.Collections.Generic;
using System.Runtime.Caching;
using Bravevia.Phoenix.LogService;

namespace SystemFunction
{
    public class GObjectAttrReader
    {
        protected virtual MemoryCache Cache { get; } = new MemoryCache("GObjectAttrsCache");

        private GObjectAttrReader() { }

        public virtual Dictionary<string, object> this[string path]
        {
            get
            {
                try
                {
                    if (this.Cache.Contains(path))
                        // 从缓存中获取属性列表
                        return this.Cache[path] as Dictionary<string, object>;
                    else
                    {
                        // 计算属性列表
                        var attrs = AttrService.GetAttrs(path);

                        // 将计算出来的属性列表加入到缓存中
                        this.Cache.Add(path, attrs, new CacheItemPolicy()
                        {
                            SlidingExpiration = new System.TimeSpan(0, 5, 0),// 五分钟没有访问则从缓存中删除。
                        });

                        return attrs;
                    }
                }
                catch
                {
                    // A failure in GetAttrs or in adding to the cache returns null and leaves
                    // nothing cached, so the next read for that path computes again.
                    return null;
                }
            }
        }


        public static GObjectAttrReader Instance { get; } = new GObjectAttrReader();
    }
}
