/*
 * Models one simulated servo axis. Commanded pulses are added, in 1/128 units, to a running total
 * through SetCommandPulse128, and CommandPulse, EncoderPulse and Zero compute their values from
 * that total each time they are read. Zero places the encoder position within one revolution
 * relative to ZeroOffset and ZeroWidth, and uses a stopwatch to hold a detected pulse for about
 * 100 ms. Other code reads and writes the remaining flags and parameters directly.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Simulator
{
    public class Axis
    {
        /// <summary>
        /// 零点信号状态
        /// </summary>
        private bool m_Zero;
        private bool m_ZeroOldValue;

        /// <summary>
        /// 参数
        /// </summary>
        public byte Address;
        public Boolean Enable; //使能
        public Boolean Alarm; //报警
        public Boolean ServoOn; //启停信号
        public Boolean AlarmReset; //复位信号
        public Boolean HoldState; //锁位信号
        public Boolean HoldEnable; //锁位使能

        public int ZeroOffset;
        //------------------------------------------------------
        public int CommandPPR = 10000;    //每圈指令脉冲数
        public int EncoderPPR = 65536;    //每圈编码器脉冲数
        public int ZeroWidth = 500;       //零点信号宽度

        public int MaxPulse128 = 10000 * 128;

        //******************************************************
        /// <summary>
        /// 获取指令脉冲数
        /// </summary>
        public Int64 CommandPulse
        {
            get
            {
                // Only addresses 128 to 143 treat the total as 1/128 units, so a total of
                // 1,280,000 gives 10,000 here. Any other address returns the raw total.
                if (Address >= 128 && Address <= 143)
                    return m_CommandPulse128 / 128;
                else
                    return m_CommandPulse128;
            }
        }

        /// <summary>
        /// 获取编码器脉冲数
        /// </summary>
        public Int64 EncoderPulse
        {
            get
            {
                // The total is divided by 128 before scaling, so fractions of a command pulse are
                // dropped. With the defaults, 1,280,000 gives 10,000 command pulses, and 10,000 ×
                // 65,536 / 10,000 = 65,536 counts.
                if (Address >= 128 && Address <= 143)
                    return (m_CommandPulse128 / 128 *EncoderPPR / CommandPPR);
                else
                    return m_CommandPulse128;
            }
        }

        /// <summary>
        /// 获取零点信号
        /// </summary>
        public Boolean Zero
        {
            get
            {
                // C# % keeps the sign of the dividend, so a negative remainder is shifted into
                // 0..EncoderPPR-1. For example, EncoderPulse -100 with offset 0 gives -100, which
                // becomes 65,436; that is within 500 of 65,536, so it reads as zero.
                var mod = (EncoderPulse - ZeroOffset) % EncoderPPR;
                if (mod < 0)
                    mod += EncoderPPR;

                m_Zero = Math.Abs(mod) <= ZeroWidth
                         || Math.Abs(mod - EncoderPPR) <= ZeroWidth;

                                // On a rising edge the stopwatch restarts. After the position
                                // leaves the window, true is still returned until 100 ms have
                                // passed since that edge.
                                if (m_Zero)
                {
                    if (!m_ZeroOldValue)
                    {
                        m_ZeroOldValue = m_Zero;
                        m_ZeroWatch.Restart();
                    }
                    return m_Zero;
                }
                else if (m_ZeroOldValue)
                {
                    if (m_ZeroWatch.ElapsedMilliseconds <= 100)
                    {

                        return m_ZeroOldValue;
                    }
                    m_ZeroOldValue = false;
                }
                return m_Zero;
            }
        }

        //------------------------------------------------------
        public EncoderLatch Latcher { get; set; } //锁存器

        //------------------------------------------------------
        public void SetCommandPulse128(int pulse128)
        {
            // This adds to the running total instead of replacing it. The total is a long.
            m_CommandPulse128 += pulse128;
        }

        //------------------------------------------------------
        private long m_CommandPulse128 = 0; //累计指令脉冲数
        private Stopwatch m_ZeroWatch = new Stopwatch();
        public uint alarmid;
        public uint ALARMID
        {
            get
            {
                return alarmid;
            }
            set
            {
                if (value == alarmid)
                    return;

                // The setter stores the value shifted into the upper 16 bits. The early-return
                // test compares the unshifted incoming value with the stored field.
                alarmid = value<<16;
            }
        }

    }
}
