/*
 * Event data for a change at an integer index, carrying the old and new double values; the
 * constructor sets all three, and they stay writable afterwards.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    public class OffsetChangedArgs : EventArgs
    {
        public OffsetChangedArgs(int index,double oldValue,double newValue)
        {
            this.Index = index;

            this.OldValue = oldValue;

            this.NewValue = newValue;
        }

        /// <summary>
        /// The constructor stores any int given, with no range check.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 旧值
        /// </summary>
        public double OldValue { get; set; }
        /// <summary>
        /// 新值
        /// </summary>
        public double NewValue { get; set; }
    }
}
