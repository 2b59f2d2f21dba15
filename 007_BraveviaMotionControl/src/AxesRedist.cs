/*
 * Represents one redistribution entry: a source index, a list of destination indexes and a ratio,
 * tied to an RTMCC instance. Only the enable state is pushed to the owner, through SetShuntEnable
 * keyed by the source index. Ratio and the destination list are only stored here.
 */
using System.Collections.Generic;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// 合轴类。
    /// </summary>
    public class AxesRedist
    {
        private readonly RTMCC owner;
        private bool enable;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="mcc">RTMCC 实例。</param>
        /// <param name="srcIndex">分合成源的索引。</param>
        /// <param name="destAxisSet">分合到目标彼此的索引集合。</param>
        /// <param name="ratio">合轴比例。</param>
        /// <param name="enable">使能。</param>
        public AxesRedist(RTMCC mcc, int srcIndex, List<int> destAxisSet, double ratio, bool enable)
        {
            this.owner = mcc;
            this.SrcIndex = srcIndex;
            // The list is stored by reference, so later changes the caller makes to it show
            // through DestIndexSet.
            this.DestIndexSet = destAxisSet;
            this.Ratio = ratio;
            // Assigned last because the Enable setter calls the owner with SrcIndex, so owner and
            // SrcIndex must already be set.
            this.Enable = enable;
        }

        public bool Enable
        {
            get
            {
                return this.enable;
            }

            set
            {
                this.enable = value;
                this.owner.SetShuntEnable(this.SrcIndex, this.enable);
            }
        }

        /// <summary>
        /// 合轴比率。
        /// </summary>
        internal double Ratio { get; set; }

        /// <summary>
        /// 分合成源。
        /// </summary>
        internal int SrcIndex { get; set; }

        internal List<int> DestIndexSet { get; set; }
    }
}
