using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Infrastructure;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Log;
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
        Estopped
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


    /// <summary>
    /// 刀补
    /// </summary>
    public class CutterCompensations : SerializableObjectBase
    {

        /// <summary>
        /// Count starts at 0 and has a private setter; nothing shown here changes it.
        /// </summary>
        public int Count { get; private set; } = 0;

        /// <summary>
        /// The indexer ignores index and always returns null, whatever Count or Compensations hold.
        /// </summary>
        public CutterCompensation this[int index] => null;

        /// <summary>
        /// Initialization ignores lua and path and always returns true.
        /// </summary>
        public bool Initialization(LuaNet.NLua lua, string path)
        {
            return true;
        }

        /// <summary>
        /// 备份刀长索引
        /// </summary>
        public int LengthIndex { get; set; }                

        /// <summary>
        /// 目前长度
        /// </summary>
        public double CurrentLength { get; }

        /// <summary>
        /// 目前长度磨损
        /// </summary>
        public double CurrentLengthWear { get; }

        /// <summary>
        /// 备份半径索引
        /// </summary>
        public int DiameterIndex { get; set; }                       

        /// <summary>
        /// 目前半径
        /// </summary>
        public double CurrentDiameter { get;}

        /// <summary>
        /// 目前半径磨损
        /// </summary>
        public double CurrentDiameterWear { get;}

        /// <summary>
        /// [可序列化属性]刀补列表
        /// </summary>
        [SerializableCollection]
        public List<CutterCompensation> Compensations{get;set;}
    }
}
