/*
 * Models one simulated axis whose position is a single running total in 1/128-pulse units.
 * SetCommandPulse128 adds to that total and CommandPulse128 replaces it. CommandPulse and
 * EncoderPulse derive from it, and scale it only for addresses 128–143. Zero turns EncoderPulse
 * into a zero-mark signal that stays true for 100 ms after a read first sees it. GetEncoderData
 * reloads CommandPPR and EncoderPPR from an XML file through LoadXMLFile, and clears the position
 * when either value changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Diagnostics;

namespace Simulator
{
    public class Axis
    {
        public int CommandPPR = 10000;
        /// <summary>
        /// Used as the modulus in Zero, so a value of 0 makes Zero throw DivideByZeroException.
        /// </summary>
        public int EncoderPPR = 65536;
        public int ZeroWidth = 500;

        public int MaxPulse128 = 1280000; 
        public int EncoderDirection = 1; 
        public int RotateMode = 1; 
        public int AxisDirection = 1;

        public byte Address;
        public bool Enable;
        public bool Alarm;
        public bool ServoOn;
        public bool AlarmReset;

        public int ZeroOffset = 0;
        private bool m_Zero;
        private bool m_ZeroOldValue;
        private Stopwatch m_ZeroWatch = new Stopwatch();

        private long m_CommandPulse128;

        //新添加
        public uint alarmid;

        public bool HoldEnable { get; set; }
        public bool HoldState { get; set; }

        /// <summary>
        /// For addresses 128–143 the total is divided by 128 with truncation toward zero, e.g. 1280
        /// gives 10 and -130 gives -1; other addresses get the raw total.
        /// </summary>
        public long CommandPulse
        {
            get
            {
                if (Address >= 128 && Address <= 143)
                {
                    return m_CommandPulse128 / 128;
                }
                else
                {
                    return m_CommandPulse128;
                }
            }
        }

        public long EncoderPulse
        {
            get
            {
                if (Address >= 128 && Address <= 143)
                {
                    // Multiplying before dividing keeps precision: 1,280,000 / 128 = 10000 command
                    // pulses, then × 65536 / 10000 = 65536 counts, one revolution.
                    return m_CommandPulse128 / 128 * EncoderPPR / CommandPPR;
                }
                else
                {
                    return m_CommandPulse128;
                }
            }
        }

        public bool Zero
        {
            get
            {
                // C# % keeps the dividend's sign, so r may be negative; the next step moves it
                // into 0..EncoderPPR-1, e.g. -100 becomes 65436 when EncoderPPR is 65536.
                long r = (EncoderPulse - ZeroOffset) % EncoderPPR;
                if (r < 0)
                {
                    r += EncoderPPR;
                }
                // The second test catches positions just short of the next mark: r = 65436 is 100
                // from 65536, which is inside a width of 500.
                m_Zero = (Math.Abs(r) <= ZeroWidth) ||
                             (Math.Abs(r - EncoderPPR) <= ZeroWidth) ;

                if (m_Zero)
                {
                    if (!m_ZeroOldValue)
                    {
                        m_ZeroOldValue = m_Zero;
                        m_ZeroWatch.Restart();
                    }
                    return m_Zero;
                }
                else
                {
                    if (m_ZeroOldValue)
                    {
                        // The stopwatch runs from when the window was entered, so a brief zero
                        // pulse still reads true for 100 ms; the latch only advances when this
                        // getter is read.
                        if (m_ZeroWatch.ElapsedMilliseconds <= 100)
                        {
                            return m_ZeroOldValue;
                        }
                        m_ZeroOldValue = false;
                    }
                    return m_Zero;
                }
            }
        }

        /// <summary>
        /// Every element named itemName is parsed with int.Parse, which throws on non-numeric text.
        /// With duplicates the last one wins, and the result is true if any of them changed data.
        /// </summary>
        public static bool LoadXMLFile(string filePath, string itemName, ref int data)
        {
            bool bHasModify = false;
            XmlReader xmlReader = XmlReader.Create(filePath);
            IEnumerable<XElement> xElements = XDocument.Load(xmlReader).Descendants();
            foreach (XElement element in xElements)
            {
                if (element.Name == itemName)
                {
                    if (data != int.Parse(element.Value))
                    {
                        data = int.Parse(element.Value);
                        bHasModify = true;
                    }
                }
            }
            return bHasModify;
        }

        /// <summary>
        /// Returns false only when the file is missing, and true otherwise even if nothing changed;
        /// both loads always run.
        /// </summary>
        public bool GetEncoderData(string filePath)
        {
            bool bHasModify = false;
            if (!File.Exists(filePath))
                return false;

            bool b = Axis.LoadXMLFile(filePath, "CommandPPR", ref CommandPPR);
            bHasModify |= Axis.LoadXMLFile(filePath, "EncoderPPR", ref EncoderPPR);

            if (b | bHasModify)
            {
                CommandPulse128 = 0;
            }

            return true;
        }

        public EncoderLatch Latcher { get; set; }

        public void SetCommandPulse128(int pulse128)
        {
            m_CommandPulse128 += pulse128;
        }

        public uint ALARMID
        {
            set
            {
                if (value == alarmid)
                {

                }
                else
                {
                    // A differing value is stored shifted left 16 bits, e.g. 3 becomes 0x30000;
                    // setting 3 again compares against 0x30000 and stores 0x30000 again.
                    alarmid = value << 16;
                }
            }
            get
            {
                return alarmid;
            }
        }

        public long CommandPulse128
        {
            set
            {
                m_CommandPulse128 = value;
            }
            get
            {
                return m_CommandPulse128;
            }
        }
    }
}
