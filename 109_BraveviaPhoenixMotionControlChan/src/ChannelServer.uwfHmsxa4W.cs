using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Plc;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 线程状态
    /// </summary>
    public enum ChannelState
    {
        /// <summary>
        /// 未知
        /// </summary>
        Invalid,
        /// <summary>
        /// 线程空闲
        /// </summary>
        Idle,
        /// <summary>
        /// 线程开始
        /// </summary>
        Starting,
        /// <summary>
        /// 线程运行
        /// </summary>
        Running,
        /// <summary>
        /// 线程暂停中
        /// </summary>
        Pausing,
        /// <summary>
        /// 线程暂停
        /// </summary>
        Paused,
        /// <summary>
        /// 线程停止中
        /// </summary>
        Stopping,
        /// <summary>
        /// 紧急停止中
        /// </summary>
        Estopping,
        /// <summary>
        /// 线程紧急停止
        /// </summary>
        Estopped,
        /// <summary>
        /// 互锁（通道被锁定）
        /// </summary>
        Lock,
        /// <summary>
        /// 手轮点动
        /// </summary>
        JoggingHWG
    }
    /// <summary>
    /// Steps of an emergency stop, separate from ChannelState.Estopping and Estopped.
    /// </summary>
    public enum EstopStep
    {
        /// <summary>
        /// Invalid is -1, so Estopping is 0 and EstopHold is 1.
        /// </summary>
        Invalid = -1,
        Estopping,
        EstopHold,
    }

    /// <summary>
    /// 通道偏移常数（注意机床热补偿的值要在这个范围内）
    /// </summary>
    public interface ICoorOffset
    {
        /// <summary>
        /// No range check is shown here; implementations decide what an out-of-range index does.
        /// </summary>
        double GetOffset(int index);
        void SetOffset(int index, double value);
        /// <summary>
        /// Raised by implementations when an offset changes; listeners receive OffsetChangedArgs.
        /// </summary>
        event EventHandler<OffsetChangedArgs> OffsetChanged;
    }

}
