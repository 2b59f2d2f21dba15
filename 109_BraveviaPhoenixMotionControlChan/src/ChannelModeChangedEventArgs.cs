/*
 * Carries the channel work mode before and after a change, as two strings, to the handlers of that
 * change. Both values are fixed by the constructor and can only be read from outside the class.
 */
namespace Bravevia.Phoenix.MotionControl.Channel {
    using System;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.MotionControl.ParseEngine;

    /// <summary>
    /// 通道工作模式更改触发的事件参数类。
    /// </summary>
    public class ChannelModeChangedEventArgs : EventArgs {
        #region 变量
        private string _oldValue;
        private string _newValue;
        #endregion

        #region 构造函数
        /// <summary>
        /// Stores both values as given, with no check for null or for the two being equal.
        /// </summary>
        public ChannelModeChangedEventArgs(string oldValue, string newValue) {
            this._oldValue = oldValue;
            this._newValue = newValue;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取修改前的通道工作模式。
        /// </summary>
        public string OldValue {
            get { return _oldValue; }
            private set{
                _oldValue = value;
            }
        }

        /// <summary>
        /// 获取修改后的通道工作模式。
        /// </summary>
        public string NewValue {
            get { return _newValue; }
            private set{
                _newValue = value;
            }
        }
        #endregion
    }
}
