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
            // Lock items are keyed by name, so each name maps to at most one LockItem.
            this.lockItems = new Dictionary<string, LockItem>();
        }

        /// <summary>
        /// 联锁信息
        /// </summary>
        private Dictionary<string, LockItem> lockItems;

        /// <summary>
        /// 设置联锁信息
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="desc">描述信息</param>
        /// <param name="source">锁源头</param>
        public void Register(string name, string desc = "", string source = "")
        {
        }

        /// <summary>
        /// 清空联锁
        /// </summary>
        public bool Reset
        {
            set
            {
            }
        }

        /// <summary>
        /// 是否锁定
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 联锁预警
        /// </summary>
        internal bool IsLockedWarning(string channelName)
        {
            return true;
        }

        /// <summary>
        /// 联锁注册
        /// </summary>
        public string RegisterLock
        {
            set
            {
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
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// 获取迭代器
        /// </summary>
        /// <returns>迭代器</returns>
        public IEnumerator GetEnumerator()
        {
            // Yields the LockItem values and not the key/value pairs. Dictionary order is not
            // guaranteed, and the dictionary must not be modified while an enumeration is in
            // progress.
            foreach (var item in this.lockItems)
            {
                yield return item.Value;
            }
        }

        /// <summary>
        /// 转换为字符串
        /// </summary>
        /// <returns>字符串</returns>
        public override string ToString()
        {
            return null;
        }
    }
}
