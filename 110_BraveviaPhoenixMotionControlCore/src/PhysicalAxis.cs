using System;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 物理轴类
    /// </summary>
    public class PhysicalAxis : Axis
    {
        #region 构造器 Constructors

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="index">在挂载卡上的位置</param>
        public PhysicalAxis(string name, int index)
            : base(name, index)
        {
            // Tags this axis as physical so code that switches on AxisType treats it as a linear,
            // non-rotary axis.
            Type = AxisType.Physical;
        }

        #endregion 构造器 Constructors
    }
}
