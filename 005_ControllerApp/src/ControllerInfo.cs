/*
 * Holds the state of one controller: its index, its type, and two lists that start empty, one for
 * axis indices and one for feedback pulse values. The string constructor finds the first entry in
 * the shared static Controllers list whose TypeName matches the given name. It passes that entry's
 * IsBusController flag to the bool constructor. The list must already hold a matching controller,
 * otherwise First throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.MotionControl;

namespace ControllerApp
{
    /// <summary>
    /// 控制器信息
    /// </summary>
    public class ControllerInfo
    {
        /// <summary>
        /// 控制器信息
        /// </summary>
        public ControllerInfo(string ctrlTypeName, int ctrlIndex) : this(Controllers.First(c => c.TypeName == ctrlTypeName).IsBusController, ctrlIndex)
        {
        }

        /// <summary>
        /// 控制器信息构造
        /// </summary>
        /// <param name="isBusController">是否是总线控制器</param>
        /// <param name="ctrlIndex">控制器索引号</param>
        public ControllerInfo(bool isBusController, int ctrlIndex)
        {
            AxisIndex = new List<int>();
            FeedbackPulse = new List<long>();
            // A bus controller gets the type BusMII, and every other controller gets Normal.
            if (isBusController)
            {
                Type = ControllerType.BusMII;
            }
            else
            {
                Type = ControllerType.Normal;
            }
            CtrIndex = ctrlIndex;
        }

        /// <summary>
        /// 控制器索引
        /// </summary>
        public int CtrIndex
        {
            get; set;
        }

        /// <summary>
        /// 坐标轴索引号
        /// </summary>
        public List<int> AxisIndex
        {
            get; set;
        }

        /// <summary>
        /// 坐标轴反馈脉冲值列表
        /// </summary>
        public List<long> FeedbackPulse
        {
            get; set;
        }

        /// <summary>
        /// 控制器类型
        /// </summary>
        public ControllerType Type
        {
            get; set;
        }

        /// <summary>
        /// 控制器列表
        /// </summary>
        internal static List<Controller> Controllers
        {
            // One list is shared by every instance and starts empty, so it must be filled before
            // the string constructor can find anything.
            get;
        } = new List<Controller>();
    }
}
