/*
 * Tracks the named sources that are currently requesting an emergency stop. EstopChanged is raised
 * only on edges: true when the first source is added, and false when the last one is removed. One
 * lock guards the source list, but each decision is made inside the lock and the event is raised
 * after the lock is released, so handlers run outside it.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 急停管理
    /// </summary>
    public class EstopManager
    {
        /// <summary>
        /// 锁
        /// </summary>
        private readonly object locker = new object();

        /// <summary>
        /// 源列表
        /// </summary>
        private readonly List<string> estopList = new List<string>();

        private event EventHandler<EsotpChangedEventArgs> estopChanged_;

        /// <summary>
        /// 添加源
        /// </summary>
        /// <param name="source"></param>
        public void Add(string source)
        {
            // Set inside the lock but acted on after it, so the event is never raised while locker
            // is held.
            bool first;
            lock (locker)
            {
                // A duplicate is ignored and raises nothing, so adding "A" twice still needs only
                // one Remove("A") to clear it.
                if (estopList.Contains(source))
                    return;
                estopList.Add(source);
                // Only the step from zero sources to one counts. With "A" already active, adding
                // "B" makes Count 2 and no event fires.
                first = estopList.Count == 1;
            }
            if (first)
                RaiseEstopChanged(true);
        }

        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="source"></param>
        public void Remove(string source)
        {
            bool last;
            lock (locker)
            {
                // Removing a source that is not in the list does nothing.
                if (!estopList.Remove(source))
                    return;
                // Example: with A and B active, removing A leaves a count of 1 and stays silent;
                // removing B then leaves 0 and raises false.
                last = estopList.Count == 0;
            }
            if (last)
                RaiseEstopChanged(false);
        }

        public bool Contains(string source)
        {
            lock (locker)
                return estopList.Contains(source);
        }

        /// <summary>
        /// 状态发生变化的事件
        /// </summary>
        public event EventHandler<EsotpChangedEventArgs> EstopChanged
        {
            add
            {
                estopChanged_ += value;
            }
            remove
            {
                estopChanged_ -= value;
            }
        }

        public bool HasEstop
        {
            get
            {
                lock (locker)
                    return estopList.Count > 0;
            }
        }

        /// <summary>
        /// Returns the source names joined by commas in the order they were added, or an empty
        /// string when there are none.
        /// </summary>
        public override string ToString()
        {
            lock (locker)
                return string.Join(",", estopList);
        }

        /// <summary>
        /// 报告状态变化
        /// </summary>
        /// <param name="newValue"></param>
        private void RaiseEstopChanged(bool newValue)
        {
            // OldValue is derived by negating the new value. For example, RaiseEstopChanged(true)
            // produces OldValue false and NewValue true.
            estopChanged_?.Invoke(this, new EsotpChangedEventArgs(!newValue, newValue));
        }
    }

    /// <summary>
    /// 急停状态发生变化
    /// </summary>
    public class EsotpChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The fields have public setters through their properties, so a handler can change the
        /// arguments that later handlers see.
        /// </summary>
        private bool oldValue;

        private bool newValue;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="oldValue">原状态</param>
        /// <param name="newValue">新状态</param>
        public EsotpChangedEventArgs(bool oldValue, bool newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        /// <summary>
        /// 获取或设置老值
        /// </summary>
        public bool OldValue
        {
            get { return oldValue; }
            set
            {
                oldValue = value;
            }
        }

        /// <summary>
        /// 获取或设置新值
        /// </summary>
        public bool NewValue
        {
            get { return newValue; }
            set
            {
                newValue = value;
            }
        }
    }
}
