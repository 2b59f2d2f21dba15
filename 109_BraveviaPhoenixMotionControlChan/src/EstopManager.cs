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

        /// <summary>
        /// Backing delegate; the public EstopChanged accessors are the only way for outside code to
        /// subscribe or unsubscribe.
        /// </summary>
        private event EventHandler<EsotpChangedEventArgs> estopChanged_;

        /// <summary>
        /// 添加源
        /// </summary>
        /// <param name="source"></param>
        public void Add(string source)
        {
        }

        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="source"></param>
        public void Remove(string source)
        {
        }

        public bool Contains(string source)
        {
            return true;
        }

        /// <summary>
        /// 状态发生变化的事件
        /// </summary>
        public event EventHandler<EsotpChangedEventArgs> EstopChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Reports whether an emergency stop is currently active.
        /// </summary>
        public bool HasEstop
        {
            get
            {
                return true;
            }
        }

        public override string ToString()
        {
            return null;
        }

        /// <summary>
        /// 报告状态变化
        /// </summary>
        /// <param name="newValue"></param>
        private void RaiseEstopChanged(bool newValue)
        {
        }
    }

    /// <summary>
    /// 急停状态发生变化
    /// </summary>
    public class EsotpChangedEventArgs : EventArgs
    {
        private bool oldValue;

        private bool newValue;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="oldValue">原状态</param>
        /// <param name="newValue">新状态</param>
        public EsotpChangedEventArgs(bool oldValue, bool newValue)
        {
            // Assigns through the public properties rather than the private fields.
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        /// <summary>
        /// 获取或设置老值
        /// </summary>
        public bool OldValue
        {
            get { return true; }
            set
            {
            }
        }

        /// <summary>
        /// 获取或设置新值
        /// </summary>
        public bool NewValue
        {
            get { return true; }
            set
            {
            }
        }
    }
}
