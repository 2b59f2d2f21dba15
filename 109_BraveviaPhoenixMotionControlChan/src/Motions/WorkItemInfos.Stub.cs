using System;
using Bravevia.Phoenix.MotionControl.ParseEngine.Protocol;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 工作项信息集合
    /// </summary>
    [Serializable]
    public class WorkItemInfos: RingQueue<WorkItemInfo>
    {
        /// <summary>
        /// 获取指定位置的项
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public new WorkItemInfo this[int index]
        { get { return null; } }
    }
}
