/*
 * Counts how often each unresolved path is reported and logs a warning for it while its count
 * stays within Threshlod. G.TrySetObject decides from Switch whether to call Track: 1 tracks, 2
 * tracks only in DEBUG builds, above 2 makes the set fail, and 0 skips tracking.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 无效字段跟踪
    /// </summary>
    public static class InvalidTracker
    {
        #region Fields
        private static ConcurrentDictionary<string, ulong> trackCache = new ConcurrentDictionary<string, ulong>();
        private static ulong threshlod = 1000;

        private static uint trackSwitch = 1;
        #endregion
        /// <summary>
        /// 缓存无效字段--key为无效字段,value为无效字段出现的次数
        /// </summary>
        public static ConcurrentDictionary<string, ulong> Cache { get => trackCache; private set => trackCache = value; }
        /// <summary>
        /// 无效字段的数量达到多少时输出，取值>=0，无效字段必须为正整数，一个无效字段每次递增1的值，当数量不大于此的时候，
        /// 每当记录最新的无效字段时，会输出当前缓存中无效字段数量的日志
        /// 设置为0时，关闭跟踪的level行为，仅仅执行日志记录行为。
        /// </summary>
        public static ulong Threshlod { get => threshlod; set => threshlod = value; }
        /// <summary>
        /// 开启无效字段日志记录
        /// </summary>
        public static uint Switch { get => trackSwitch; set => trackSwitch=value; }

        #region API
        /// <summary>
        ///  跟踪记录无效字段
        /// </summary>
        /// <param name="inputPath"></param>
        internal static void Track(string inputPath)
        {
            var path = ReplacePrefix(inputPath);

            // Seeding 0 first means the first report increments the count to 1; each repeat adds
            // 1.
            trackCache.TryAdd(path, 0);

            var count = trackCache.AddOrUpdate(path, 1, (key, historyCount) => ++historyCount);

            // Threshlod 0 silences the warnings; at 1000 a path warns on its first 1000 reports,
            // then stops.
            if (Threshlod>0&& count <= Threshlod)
            {
                Logger.Instance?.Warn($"target[{path}] object was not found now is {count}");
            }
        }

        /// <summary>
        /// 前缀优化
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string ReplacePrefix(string key)
        {
            // Puts an underscore before a digit or hyphen that directly follows the leading dots,
            // so "..3a" becomes ".._3a" while ".a.3" is unchanged.
            return Regex.Replace(key, @"(?<=^[\.]{1,})([\d-])", @"_$1");
        }

        /// <summary>
        /// 无效key的跟踪记录
        /// </summary>
        /// <returns></returns>
        public static string[] TrackHistory()
        {
            // Only the keys are returned; the counts stay in Cache.
            return trackCache.Select(item => item.Key).ToArray();
        }
        #endregion
    }
}
