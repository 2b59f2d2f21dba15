/*
 * Reports one axis's negative-limit, positive-limit and origin input states by testing configured
 * bit positions of a monitor slot word, with nullable Test properties that override each hardware
 * reading when set. It also reads two servo parameters holding hex strings, where "--" marks an
 * unavailable value, and turns the latched encoder value into an axis coordinate through Getpos.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;
using System;

namespace SystemFunction
{
    public class UserParm
    {
        /// <summary>
        /// Shared index into LoadFactorMonitor, Servos and Axes, so all three must hold entries for
        /// it.
        /// </summary>
        public int index;
        private int parmNum;
        /// <summary>
        /// Bit positions within MonoitorSlot2 for the positive, negative and origin inputs.
        /// </summary>
        private int limitPBitID;
        private int limitNBitID;
        private int limitOBitID;
        /// <summary>
        /// 初始化
        /// </summary>
        public UserParm(int index, int limitPBitID, int limitNBitID, int limitOBitID)
        {
            this.index = index;
            this.limitPBitID = limitPBitID;
            this.limitNBitID = limitNBitID;
            this.limitOBitID = limitOBitID;
        }


        #region 属性

        /// <summary>
        /// 负限位
        /// </summary>
        public bool LimitN
        {
            get
            {
                // A non-null LimitNTest wins over the hardware bit; set it back to null to return
                // to reading MonoitorSlot2.
                if (LimitNTest != null)
                    return (bool)LimitNTest;
                return LimitNTestNull;
            }
        }

        public bool? LimitNTest { get; set; }

        public bool LimitNTestNull
        {
            get
            {
                // Masks the chosen bit, shifts it down to position 0 and compares it with 1; for
                // example, word 0x08 with bit ID 3 gives 8 >> 3 = 1, so true.
                if (((((int)Phoenix.G.LoadFactorMonitor[index].MonoitorSlot2 & (1 << limitNBitID))) >> limitNBitID) != 1)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// 正限位
        /// </summary>
        public bool LimitP
        {
            get
            {
                if (LimitPTest != null)
                    return (bool)LimitPTest;
                return LimitPTestNull;
            }
        }

        public bool? LimitPTest { get; set; }

        public bool LimitPTestNull
        {
            get
            {
                if (((((int)Phoenix.G.LoadFactorMonitor[index].MonoitorSlot2 & (1 << limitPBitID))) >> limitPBitID) != 1)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// 原点
        /// </summary>
        public bool Origin
        {
            get
            {
                if (OriginTest != null)
                    return (bool)OriginTest;
                return OriginTestNull;
            }
        }

        public bool OriginTestNull
        {
            get
            {
                if (((((int)Phoenix.G.LoadFactorMonitor[index].MonoitorSlot2 & (1 << limitOBitID))) >> limitOBitID) != 1)
                    return false;
                return true;
            }
        }

        public bool? OriginTest { get; set; }

        /// <summary>
        /// 原点
        /// </summary>
        public bool SetOrigin
        {
            set
            {
                // The assigned value is not used; the setter only logs the raw word, the extracted
                // origin bit and the resulting bool.
                int reg1 = Phoenix.G.LoadFactorMonitor[index].MonoitorSlot2;
                Log.Information("寻址值：" + reg1);
                int reg2 = (reg1 & (1 << limitOBitID)) >> limitOBitID;
                Log.Information("取位：" + reg2);
                bool b = reg2 == 0x1;
                Log.Information("结果：" + b);
            }
        }

        /// <summary>
        /// 锁存坐标值
        /// </summary>
        public double LatchPosition
        {
            get
            {
                string reg5 = Phoenix.G.Servos[index].Param[0x60BC];
                // "--" yields 0, which is indistinguishable from a latched coordinate of exactly
                // 0.
                if (!reg5.Equals("--"))
                    return Getpos(Convert.ToInt32(reg5, 16));
                return 0;
            }
        }

        /// <summary>
        /// 锁存计数，不为0时有锁存信号
        /// </summary>
        public int LatchCount
        {
            get
            {
                string reg1 = Phoenix.G.Servos[index].Param[0x60B9];
                if (!reg1.Equals("--"))
                    return Convert.ToUInt16(reg1, 16) >> 14;
                return -1;
            }
        }

        #endregion


        #region 方法

        /// <summary>
        /// 根据轴锁存的编码器值，计算轴相应的实际坐标值
        /// </summary>
        /// <param name="latchpos"></param>
        /// <returns></returns>
        private double Getpos(int latchpos)
        {
            var axis = Phoenix.G.Axes[index] as Axis;
            double XPP = axis.FeedBackPerPulse;//反馈脉冲当量
            long CPos = axis.FeedBackPulse;
            // Low 32 bits of the current feedback count, the width of the latched value.
            int hCPos = (int)(CPos & 0x0ffffffff);//编码器32位有效反馈值

            // Swaps the low 32 bits of the current count for the latched value and then subtracts
            // the base; for example, CPos 5000 with latch 4800 gives 4800 - BaseFeedbackPulse.
            long FeedBackPulse = CPos + (latchpos - hCPos) - axis.BaseFeedbackPulse;//计算出从基准反馈脉冲值到当前时刻的轴编码器脉冲数
            int EncoderDir = (int)axis.EncoderDirection;
            // Direction is applied as a multiplier, then the pulse equivalent scales pulses to
            // distance before reverse compensation.
            double PathFeedback = FeedBackPulse * (EncoderDir) * XPP;

            return axis.GetRevCompensate(PathFeedback);
        }

        #endregion
    }
}
