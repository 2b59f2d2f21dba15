/*
 * Ring queue of WorkItemInfo whose indexer is re-declared getter-only, so through this type
 * entries can be read by position but not assigned.
 */
using System;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.MotionControl.ParseEngine.Protocol;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    [Serializable]
    public class WorkItemInfos : RingQueue<WorkItemInfo>
    {
        public new WorkItemInfo this[int index]
        {
            get { return base[index]; }
        }
    }
}
