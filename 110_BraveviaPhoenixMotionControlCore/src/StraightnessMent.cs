/*
 * One compensation table: the moving axis index, the compensated axis index, a coefficient and its
 * check points, whose list stays null until something assigns one.
 */
using System.Collections.Generic;

namespace Bravevia.Phoenix.MotionControl.Core
{
    public class StraightnessMent
    {
        public List<MeasureMent> StraightnessMeasureMent;

        /// <summary>
        /// 移动轴
        /// </summary>
        public int MoveAxis { get; set; }

        /// <summary>
        /// 补偿轴
        /// </summary>
        public int CompenAxis { get; set; }

        /// <summary>
        /// 系数
        /// </summary>
        public double Coefficient { get; set; }
    }
}
