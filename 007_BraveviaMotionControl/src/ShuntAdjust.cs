/*
 * Keeps a registry of AxesRedist entries for one RTMCC, keyed by name. AddShuntMap builds an entry
 * from a source axis index, a set of destination axes, a ratio and an enable flag, and the indexer
 * looks entries up by name.
 */
using System.Collections.Generic;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// 主副轴对（自动分配效果器）
    /// </summary>
    public class ShuntAdjust
    {
        readonly RTMCC owner;
        Dictionary<string, AxesRedist> shuntMap;

        /// <summary>
        /// 添加分流效果器
        /// </summary>
        /// <param name="name"></param>
        /// <param name="srcIndex"></param>
        /// <param name="destAxisSet"></param>
        /// <param name="ratio"></param>
        /// <param name="enable"></param>
        public void AddShuntMap(string name, int srcIndex, List<int> destAxisSet, double ratio, bool enable)
        {
            // Rejected input is dropped silently: a null or empty name, a negative srcIndex or an
            // empty destAxisSet adds nothing, and a null destAxisSet throws only once the first
            // two checks pass.
            if (string.IsNullOrEmpty(name) == false && srcIndex >= 0 && destAxisSet.Count > 0)
            {
                AxesRedist map = new AxesRedist(owner, srcIndex, destAxisSet, ratio, enable);
                // Dictionary.Add throws ArgumentException if the name is already registered.
                shuntMap.Add(name, map);
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        internal ShuntAdjust(RTMCC mcc)
        {
            owner = mcc;
            shuntMap = new Dictionary<string, AxesRedist>();
        }
        /// <summary>
        /// 访问主副轴对
        /// </summary>
        public AxesRedist this[string name]
        {
            // A name that was never added throws KeyNotFoundException, and a null name throws
            // ArgumentNullException.
            get { return shuntMap == null ? null : shuntMap[name]; }
        }
    }
}
