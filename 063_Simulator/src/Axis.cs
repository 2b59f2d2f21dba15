/*
 * Models one servo axis. Command pulses accumulate in units of 1/128 pulse, and encoder feedback
 * is derived from that total by scaling from CommandPPR to EncoderPPR. A zero-mark signal is
 * computed from the encoder position. The controller and drive flags are plain fields set by the
 * board simulator. Reading Zero changes state, because it starts and checks a hold timer, so each
 * read counts as one sample.
 */
using System;
using System.Diagnostics;

namespace Simulator
{
    public class Axis
    {
        /// <summary>
        /// m_Zero is the raw window test. m_ZeroOldValue stays true from entry into the zero window
        /// until the hold time runs out.
        /// </summary>
        private bool m_Zero, m_ZeroOldValue;
        private Stopwatch m_ZeroWatch = new Stopwatch();

        public int CommandPPR = 10000;                      //  1轴命令脉冲
        public int EncoderPPR = 65536;                      //  1圈编码器
        public int ZeroWidth = 100;                         //  1圈编码器脉冲中,过零脉冲个数
        public int MaxPulse128 = 1280000;                   //  最高运行脉冲CommandPPR*128
        public bool Enable;                                 //  伺服激活,来自控制器
        public bool HoldEnable { get; set; }                //  Hold有效,来自控制器
        public bool Alarm;                                  //  伺服报警, 来自驱动器
        public bool ServoOn;                                //  伺服ON,来自控制器
        public bool AlarmReset;                             //  报警清除,来自控制器
        public int EncoderDir                               //  方向,来自控制器
        {
            get { return encoderDir; }
            // Any value above 0 becomes 1; everything else, including 0, becomes -1.
            set { encoderDir = value > 0 ? 1 : -1; }
        }
        private int encoderDir = 1;
        public int ZeroOffset = 0;
        public bool HoldState { get; set; }                 //  来自驱动器
        private long m_CommandPulse128;
        public long CommandPulse
        {
            get { return m_CommandPulse128 / 128; } 
        }
        public long EncoderPulse                            //  反馈编码器脉冲
        {
            // Multiplies before dividing to keep precision. For example, 1280000 (one turn of
            // 10000 command pulses ×128) gives 1280000×65536/10000/128 = 65536.
            get { return m_CommandPulse128 * EncoderPPR / CommandPPR / 128 * EncoderDir; }
        }
        public bool Zero                                    //  过零脉冲，反馈
        {
            get
            {
                // The remainder is folded into 0..EncoderPPR-1, so testing near 0 and near
                // EncoderPPR covers both sides of the mark.
                long v = (EncoderPulse - ZeroOffset) % EncoderPPR;
                if (v < 0)
                    v += EncoderPPR;

                m_Zero = (Math.Abs(v) <= ZeroWidth || Math.Abs(v - EncoderPPR) <= ZeroWidth);
                if (m_Zero)
                {
                    if (m_ZeroOldValue == false)
                    {
                        m_ZeroOldValue = m_Zero;
                        m_ZeroWatch.Restart();
                    }
                    return m_Zero;
                }

                // Outside the window, the old true value is kept until 100 ms after the stopwatch
                // restarted on entry, so a fast pass over the mark still shows.
                if (m_ZeroOldValue)
                {
                    if (m_ZeroWatch.ElapsedMilliseconds <= 100)
                        return m_ZeroOldValue;

                    m_ZeroOldValue = false;
                }
                return m_Zero;

            }
        }

        public EncoderLatch Latcher { get; set; }

        public void SetCommandPulse128(int pulse128)
        {
            // Adds to the running total rather than replacing it.
            m_CommandPulse128 += pulse128;
        }
    }
}
