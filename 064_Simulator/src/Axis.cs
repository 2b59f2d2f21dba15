/*
 * Simulates one servo axis: commanded motion is accumulated in units of 1/128 pulse and converted
 * to command and encoder counts. It also produces a zero signal that is true within ZeroWidth
 * counts of each encoder revolution boundary and is held for up to 100 ms. GetEncoderData reloads
 * the scaling fields from XML through LoadXMLFile and clears the accumulated position when any of
 * them changes. The Zero getter updates its hold state on every read, so the hold only works while
 * it is polled.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Simulator
{
    public class Axis
    {
        public Int32 CommandPPR = 10000;
        public Int32 EncoderPPR = 65536;
        public Int32 ZeroWidth = 100;
        public Int32 MaxPulse128 = 1280000;
        public Int32 EncoderDirection = 1; // Inverse encoder pulse or not.
        public Int32 RotateMode = 1;/* 0 for rotary, 1 for linear*/
        public Int32 AxisDirection = 1; // Inverse encoder pulse or not.
        public Int32 MaxCircleNum = 65535;
        bool m_Zero = false;
        bool m_ZeroOldValue = false;

        private Stopwatch m_ZeroWatch = new Stopwatch();

        public bool Enable;
        public bool Alarm;
        public bool ServoOn;
        public bool AlarmReset;

        public Int32 ZeroOffset;
        // Members of 063's copy of this class, for the LD21L-04 and EX37 boards.
        public bool HoldEnable { get; set; }
        public bool HoldState { get; set; }
        /// <summary>Sign of the encoder count, +1 or -1 (AxisDirection).</summary>
        public Int32 EncoderDir
        {
            get { return AxisDirection; }
            set { AxisDirection = value > 0 ? 1 : -1; }
        }
        /// <summary>
        /// Running position in 1/128 pulse units; SetCommandPulse128 adds a delta to it, while the
        /// CommandPulse128 setter replaces it outright.
        /// </summary>
        private Int64 m_CommandPulse128 = 0;

        public Int64 CommandPulse
        {
            get { return m_CommandPulse128 / 128; }
        }

        public Int64 EncoderPulse
        {
            // Computed in Int64, with truncating integer division at each step; with the defaults,
            // 1280000 (10000 command pulses) gives 1280000*65536/10000/128 = 65536, one full
            // encoder revolution.
            get { return m_CommandPulse128 * EncoderPPR / CommandPPR / 128 * AxisDirection; }
        }

        public bool Zero
        {
            get
            {
                // C# % keeps the sign of the dividend, so negative remainders are lifted into
                // 0..EncoderPPR-1; with EncoderPPR 65536 and ZeroWidth 100, a remainder of 65450
                // counts as zero because it is 86 below the boundary.
                Int64 pulses = (EncoderPulse - ZeroOffset) % EncoderPPR;
                if (pulses < 0)
                {
                    pulses += EncoderPPR;
                }
                m_Zero = Math.Abs(pulses) <= ZeroWidth || Math.Abs(pulses - EncoderPPR) <= ZeroWidth;
                if (m_Zero)
                {
                    // First detected zero.
                    if (!m_ZeroOldValue)
                    {
                        // The watch restarts only on entry into the window, so the 100 ms hold is
                        // measured from first detection, not from leaving.
                        m_ZeroOldValue = m_Zero;
                        m_ZeroWatch.Restart();
                    }
                    return m_Zero;
                }
                // Now not in zero area.
                else
                {
                    if (m_ZeroOldValue)
                    {
                        // After leaving the window, true is still reported until 100 ms have
                        // passed since entry; a window that lasted longer than that gives false at
                        // once.
                        if (m_ZeroWatch.ElapsedMilliseconds > 100)
                        {
                            m_ZeroOldValue = false;
                        }
                        else
                        {
                            return m_ZeroOldValue;
                        }
                    }
                }
                return m_Zero;
            }
        }

        public static bool LoadXMLFile(string filePath,  string itemName, ref int data)
        {
            // Reads the whole file on every call; every element at any depth with this name is
            // compared, the last one wins, and Int32.Parse throws on a value that is not an
            // integer.
            XDocument document = XDocument.Load(XmlReader.Create(filePath));
            var descendants = document.Descendants();
            bool bRet = false;
            foreach (var descendant in descendants)
            {
                if (descendant.Name == itemName)
                {

                    if (data != Int32.Parse(descendant.Value))
                    {
                        data = Int32.Parse(descendant.Value);
                        bRet = true;
                    }
                }
            }

            return bRet;
        }

        public bool GetEncoderData(string filePath)
        {
            // Returns false only when the file is absent; otherwise true, whether or not anything
            // changed.
            if (!File.Exists(filePath)) { return false; }

            bool bEncoderDirectionChanged = false;
            bool bCommandPPRChanged = false;
            bool bEncoderPPRChanged = false;
            bool bRotateModeChanged = false;
            bool bAxisDirectionChanged = false;

            bEncoderDirectionChanged = LoadXMLFile(filePath, "EncoderDirection", ref EncoderDirection);

            bCommandPPRChanged = LoadXMLFile(filePath, "CommandPPR", ref CommandPPR);

            bEncoderPPRChanged = LoadXMLFile(filePath, "EncoderPPR", ref EncoderPPR);

            bRotateModeChanged = LoadXMLFile(filePath, "RotateMode", ref RotateMode);

            bAxisDirectionChanged = LoadXMLFile(filePath, "AxisDirection", ref AxisDirection);

            if (bEncoderDirectionChanged | bCommandPPRChanged | bEncoderPPRChanged | bRotateModeChanged | bAxisDirectionChanged)
            {
                // Any changed ratio or direction resets the position, so the old count is not
                // reinterpreted under the new scaling.
                CommandPulse128 = 0;
            }

            return true;
        }

        public EncoderLatch Latcher
        {
            get;
            set;
        }


        public void SetCommandPulse128(Int32 pulse128)
        {
            m_CommandPulse128 = m_CommandPulse128 + pulse128;
        }


        public Int64 CommandPulse128
        {
            get
            {
                return m_CommandPulse128;
            }
            set
            {
                m_CommandPulse128 = value;
            }
        }
    }
}
