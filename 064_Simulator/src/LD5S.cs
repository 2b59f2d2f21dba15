/*
 * Simulates an LD5S motion controller. ProcessDownPackage queues pulse command packages from the
 * host, and OnControlPeriod applies one per control period before sending an input-map package and
 * an encoder feedback package upstream. Output-map packages set the axis enable, servo-on and
 * alarm-reset bits, the output ports and an AVC value, and are kept so that latch checks can read
 * output ports. APPINFO latch packages configure an EncoderLatch per axis through ConfigLatch, and
 * CheckLatch sends the encoder count each time the configured edge shows up. ProcessConfigAxeInfo
 * and ProcessRecordAxeInfo load and save axis settings in an XML file.
 */
using AxisConfigLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// ControllerSimulator provides transport, timers and base command handling; this class adds
    /// pulse queuing, the in and out maps, feedback and latching.
    /// </summary>
    public class LD5S : ControllerSimulator
    {
        public bool[]   InPorts;
        public bool[]   OutPorts;
        /// <summary>
        /// One Axis per configured axis; every per-axis bit mask in the maps puts axis i at bit i.
        /// </summary>
        public Axis[]   Axes;
        public HandWheel[]  HandWheels;
        public int[]    AVCs;

        /// <summary>
        /// ProcessDownPackage fills this queue, OnControlPeriod drains it one package per period,
        /// and FillDynInfo reports its length.
        /// </summary>
        public Queue<PulsePackage>  m_PulseQueue;

        /// <summary>
        /// Only failed UpPort.Write calls for input-map and feedback packages are counted; latch
        /// packages sent through EnsureUpWrite are not.
        /// </summary>
        public uint NumofLosingMessage = 0;  //the number of lost packages

        /// <summary>
        /// These hold the last input map sent and the last output map received; latch port levels
        /// are read from them, and each is null until the first package of its kind.
        /// </summary>
        private byte[] lastInMapPackage, lastOutMapPackage;

        private AxisConfigXML axisConfigXML = null;

        /// <summary>
        /// Control periods since construction, sent in every feedback package and wrapping after
        /// UInt32.MaxValue.
        /// </summary>
        private uint m_PeriodCount = 0;
        /// <summary>
        /// Serial number last reported in feedback; it is repeated in periods where no package is
        /// dequeued.
        /// </summary>
        private uint LastSendedSN;
        /// <summary>
        /// Serial numbers of applied pulse packages, kept by SaveSN to the latest 1000.
        /// </summary>
        public List<uint> m_ListSN;

        public LD5S(int numofAxes, int numofInPorts, int numofOutPorts, int numofHandWheels, int numofAVCs)
        {
            // The maps the host's LD5S driver (055) declares.
            m_strInMap = "..2#114###.........\0";
            m_strOutMap = "..2#112#.....\0";
            InPorts = new bool[numofInPorts];
            OutPorts = new bool[numofOutPorts];
            Axes = new Axis[numofAxes];
            for (int i = 0; i < numofAxes; i++)
                Axes[i] = new Axis();
            // m_ZeroPulses is static, so this constructor resizes it for every PulsePackage.
            PulsePackage.m_ZeroPulses = new int[numofAxes];
            HandWheels = new HandWheel[numofHandWheels];
            AVCs = new int[numofAVCs];
            m_PulseQueue = new Queue<PulsePackage>();
            m_ListSN = new List<uint>();
            m_baseInfo.nNumofAxis = (byte)numofAxes;
            m_baseInfo.nControlPeroid = 1000;
            SetName("LD5S");
        }

        /// <summary>
        /// Loads saved axis settings for typeName from the XML file, or writes the current ones
        /// with zero pulse totals if reading fails. It then reads encoder data for up to nNumofAxis
        /// axes named in the core TOC file. It also creates axisConfigXML, which
        /// ProcessRecordAxeInfo depends on.
        /// </summary>
        public void ProcessConfigAxeInfo(ref string typeName)
        {
            axisConfigXML = new AxisConfigXML(typeName, "./SimulatorAxeConfig.xml");
            List<AxeConfig> cfgs;
            if (axisConfigXML.Read(out cfgs))
            {
                // Entries map to axes by position, so the file must not hold more entries than
                // Axes; with fewer entries the later axes keep their defaults.
                for (int i = 0; i < cfgs.Count(); i++)
                {
                    // LastTotaPulses restores the command position saved by ProcessRecordAxeInfo.
                    Axes[i].CommandPulse128 = cfgs[i].LastTotaPulses;
                    Axes[i].CommandPPR = (int)cfgs[i].CommandPPR;
                    Axes[i].EncoderPPR = (int)cfgs[i].EncoderPPR;
                    Axes[i].EncoderDirection = (int)cfgs[i].EncoderDirection;
                    Axes[i].RotateMode = (int)cfgs[i].RotateMode;
                    Axes[i].AxisDirection = (int)cfgs[i].AxisDirection;
                }
            }
            else
            {
                List<AxeConfig> lstAxeCfgs = new List<AxeConfig>();
                for (int i = 0; i < Axes.Count(); i++)
                {
                    lstAxeCfgs.Add(new AxeConfig(
                        0,
                        Axes[i].CommandPPR,
                        Axes[i].EncoderPPR,
                        Axes[i].EncoderDirection,
                        Axes[i].RotateMode,
                        Axes[i].AxisDirection
                        ));
                }
                axisConfigXML.Write(ref lstAxeCfgs);
            }

            List<string> pmtxNames = new List<string>();
            // Without the TOC file only the XML settings apply.
            if (!System.IO.File.Exists(SimulatorSettings.CoreToc))
            {
                return;
            }
            string[] tocLines = System.IO.File.ReadAllLines(SimulatorSettings.CoreToc,System.Text.Encoding.Default);
            foreach (string line in tocLines)
            {
                // The match ignores case because the line is upper-cased first; lines count in
                // file order.
                if (line.ToUpper().Contains("G[\"AXES\"]["))
                {
                    List<string> vals = new List<string>(line.Split(new char[] { ',' }));
                    // The second comma-separated field, with backslashes and double quotes
                    // removed, is the axis name; "Y" becomes Y.
                    string name = vals[1].Replace("\\","").Replace("\"","");
                    pmtxNames.Add(name);
                    if (pmtxNames.Count >= m_baseInfo.nNumofAxis)
                    {
                        break;
                    }
                }
            }
            for (int i = 0; i < pmtxNames.Count; i++)
            {
                // The first matching line feeds Axes[0], the next Axes[1], and so on.
                Axes[i].GetEncoderData(SimulatorSettings.Pmtx(pmtxNames[i]));
            }
        }

        /// <summary>
        /// Writes the current pulse totals and settings for the next ProcessConfigAxeInfo; it does
        /// nothing before ProcessConfigAxeInfo has run.
        /// </summary>
        public void ProcessRecordAxeInfo()
        {
            if (axisConfigXML == null)
            {
                return;
            }
            List<AxeConfig> lstAxeCfgs = new List<AxeConfig>();
            for (int i = 0; i < Axes.Count(); i++)
            {
                lstAxeCfgs.Add(new AxeConfig(
                    Axes[i].CommandPulse128,
                    Axes[i].CommandPPR,
                    Axes[i].EncoderPPR,
                    Axes[i].EncoderDirection,
                    Axes[i].RotateMode,
                    Axes[i].AxisDirection
                    ));
            }
            axisConfigXML.Write(ref lstAxeCfgs);
        }

        protected override unsafe void FillDynInfo(CONTROLLER_DYN_INFO_V1* p1)
        {
            p1->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000;
            p1->nErrorCode = 0;
            int length = m_PulseQueue.Count;
            // Values are clamped to their field widths; a queue of 300 reports 255, and 70000
            // errors report 65535.
            p1->nRemainedNccmdCount = (byte)(length > 255 ? 255 : length);

            int nError = UpPort.m_nNumofError;
            p1->nErrorCount = (ushort)(nError > 65535 ? 65535 : nError);
        }

        protected override bool ProcessDownPackage(byte[] package)
        {
            // Commands the base class handles never reach the pulse cases.
            bool bRet = base.ProcessDownPackage(package);
            if (bRet)
            {
                return bRet;
            }
            DCMD command = (DCMD)(package[0]);
            switch (command)
            {
                case DCMD.DCMD_ZEROPULSE:
                case DCMD.DCMD_PULSE:
                case DCMD.DCMD_PULSE128:
                    // An unparsable pulse package is reported and sets IsError, but the command is
                    // still treated as handled.
                    try
                    {
                        m_PulseQueue.Enqueue(new PulsePackage(Axes.Length, package));
                    }
                    catch (Exception ex)
                    {
                        Program.ErrorHandler(ex.Message);
                        IsError = true;
                    }
                    bRet = true;
                    break;
                default:
                    bRet = false;
                    break;
            }
            return bRet;
        }

        protected override unsafe bool OnReceive_DCMD_APPINFO(byte[] package)
        {
            if (!base.OnReceive_DCMD_APPINFO(package))
            {
                return false;
            }
            bool bRet = false;
            fixed (byte* p = package)
            {
                // The id is the 16-bit value at bytes 2-3 in machine byte order.
                CMD_APPINFO nId = (CMD_APPINFO)(*(UInt16*)(p + 2));
                // Non-latch ids return false even after the base class accepted the package.
                if (nId == CMD_APPINFO.Pnn_Latch_All ||
                    (nId >= CMD_APPINFO.Pnn_axis0_Latch && nId <=CMD_APPINFO.Pnn_axis7_Latch))
                {
                    bRet = ProcessLatchPackage(package);
                }
            }
            return bRet;
        }
        /// <summary>
        /// For Pnn_Latch_All, the enable-port and latch-port byte pairs start at byte 4, one pair
        /// per axis, followed by at least one byte, plus a latch-mode byte when the length is
        /// exactly two more than the pairs. With 4 axes the minimum length is 13, and a 14-byte
        /// package has the mode at index 12. Otherwise byte 2 is the axis index, bytes 4-5 are the
        /// ports, and byte 6 is the mode when the length is 8.
        /// </summary>
        protected virtual bool ProcessLatchPackage(byte[] package)
        {
            // Only byte 2, the low byte of the id, is compared.
            if (package[2] == (byte)CMD_APPINFO.Pnn_Latch_All)
            {
                if (package.Length < (4 + 2 * Axes.Length + 1))
                {
                    return false;
                }
                //config latchMode
                bool bHas_latchMode = (package.Length == 4 + 2 * Axes.Length + 1 + 1) ? true : false;
                byte latchMode = 0;
                if (bHas_latchMode)
                {
                    latchMode = package[4 + 2 * Axes.Length];
                }

                for (int index = 0; index < Axes.Length; index++)
                {
                    byte enablePort = package[4 + 2 * index];
                    byte latchPort = package[4 + 2 * index + 1];
                    ConfigLatch(index, enablePort, latchPort, latchMode);
                }
            }
            else
            {
                if (package.Length < 7)
                {
                    return false;
                }
                bool bHas_latchMode = (package.Length == 8) ? true : false;
                byte latchMode = 0;
                if (bHas_latchMode)
                {
                    latchMode = package[6];
                }
                byte enablePort = package[4];
                byte latchPort = package[5];
                byte axisIndex = package[2];

                //check range
                if (axisIndex >= Axes.Length)
                {
                    // Out-of-range axis indexes configure nothing but still count as handled.
                    return true;
                }

                ConfigLatch(axisIndex, enablePort, latchPort, latchMode);
            }
            return true;
        }

        /// <summary>
        /// In each port byte, bit 7 is the active level and the low seven bits the port; 0x82 means
        /// port 2 with a rising edge, and 0x02 means port 2 with a trailing edge. The current
        /// levels become baselines so an existing level does not count as an edge. Any previous
        /// latch for the axis is replaced.
        /// </summary>
        private void ConfigLatch(int axisIndex, byte enablePort, byte latchPort, byte latchMode)
        {
            EncoderLatch latch = new EncoderLatch();

            latch.EnablePort = LatchPortInfo.CreateLatchPortInfo(enablePort & 0x7f);
            latch.EnableValue = false;
            if ((enablePort & 0x80) != 0)
            {
                latch.EnableValue = true;
            }

            latch.LatchPort = LatchPortInfo.CreateLatchPortInfo(latchPort & 0x7f);
            latch.LatchValue = false;
            latch.LatchMode = LatchMode.TrailingEdge;
            if ((latchPort & 0x80) != 0)
            {
                latch.LatchValue = true;
                latch.LatchMode = LatchMode.RisingEdge;
            }

            if(latch.EnablePort.Type== PortType.Input)
            {
                latch.EnablePortLastValue = latch.EnablePort.GetPortValue(lastInMapPackage);
            }
            else
            {
                latch.EnablePortLastValue = latch.EnablePort.GetPortValue(lastOutMapPackage);
            }

            if (latch.LatchPort.Type == PortType.Input)
            {
                latch.LatchPortLastValue = latch.LatchPort.GetPortValue(lastInMapPackage);
            }
            else
            {
                latch.LatchPortLastValue = latch.LatchPort.GetPortValue(lastOutMapPackage);
            }

            // Axis bit i in latchMode selects both edges; latchMode 0x03 gives axes 0 and 1
            // AllEdge.
            if ((latchMode & (byte)Math.Pow(2, axisIndex)) != 0)
            {
                latch.LatchMode = LatchMode.AllEdge;
            }

            Axes[axisIndex].Latcher = latch;
        }

        protected override unsafe bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            // The base handler sees the package before the length check.
            base.OnReceive_DCMD_OUTMAP(package);
            // Byte 13 is the last byte read, so 14 bytes are required.
            if (package == null || package.Length < 14)
            {
                return false;
            }
            this.lastOutMapPackage = package;

            int nTemp;
            fixed (byte* p = package)
            {
                // AVC 0 is the signed 16-bit value at bytes 8-9.
                Int16* p16 = (Int16*)(p + 8);
                AVCs[0] = *p16;
            }

            nTemp = 0;
            // Bytes 10, 11 and 12 are the enable, servo-on and alarm-reset masks; 0x03 in byte 11
            // turns servo on for axes 0 and 1 and off for the rest.
            nTemp = package[10];
            int i;
            for (i = 0; i < Axes.Length; i++)
            {
                Axes[i].Enable = ((nTemp >> i) & 1) != 0;
            }
            nTemp = package[11];
            for (i = 0; i < Axes.Length; i++)
            {
                Axes[i].ServoOn = ((nTemp >> i) & 1) != 0;
            }
            nTemp = package[12];
            for (i = 0; i < Axes.Length; i++)
            {
                Axes[i].AlarmReset = ((nTemp >> i) & 1) != 0;
            }

            // Byte 13 drives the output ports, bit i to port i.
            nTemp = package[13];
            for (i = 0; i < OutPorts.Length; i++)
            {
                OutPorts[i] = ((nTemp >> i) & 1) != 0;
            }
            return true;
        }

        /// <summary>
        /// Byte 0 is the command, byte 1 the length, bytes 2-5 the period count, bytes 6-9 the
        /// serial number, then one 32-bit encoder count per axis from byte 10 and one trailing zero
        /// byte. Two axes give 10 + 8 + 1 = 19 bytes.
        /// </summary>
        unsafe private byte[] Transmit_UCMD_FEEDBACK(uint sn)
        {
            byte[] package = new byte[10 + Axes.Length * 4 + 1];
            fixed (byte* p = package)
            {
                p[0] = (byte)UCMD.UCMD_FEEDBACK;
                // The length byte holds while the package stays under 256 bytes, which covers up
                // to 61 axes.
                p[1] = (byte)package.Length;
                UInt32* p32 = (UInt32*)(p + 2);
                *p32 = this.m_PeriodCount;
                p32[1] = sn;
                Int32* pPara = (Int32*)(p + 1+1+4+4);
                for (int i = 0; i < Axes.Length; i++)
                {
                    pPara[i] = (int)Axes[i].EncoderPulse;
                }
            }
            return package;
        }
        /// <summary>
        /// Sized from m_strInMap plus two. Byte 2 holds status, bytes 8-11 the hand wheel counter,
        /// 12 its ratio, 13 its axis number, 14 the alarm mask, 15 the zero mask and 16-19 the
        /// input bits; all other bytes stay zero.
        /// </summary>
        unsafe private byte[] Transmit_UCMD_INMAP()
        {
            byte[] package = new byte[m_strInMap.Length + 2];
            fixed (byte* p = package)
            {
                p[0] = (byte)UCMD.UCMD_INMAP;
                p[1] = (byte)package.Length;
                // Bit 0 means the down port is connected and bit 1 means no error, so a connected,
                // error-free simulator sends 3.
                p[2] |= (byte)(DownPort.IsConnected ? 1 : 0);
                p[2] |= (byte)(
                    IsError ? 0x0 : 0x2
                    );
                Int32* p32;
                p32 = (Int32*)(p + 8);
                *p32 = HandWheels[0].Counter;
                p[12] = (byte)HandWheels[0].Ratio;
                p[13] = (byte)HandWheels[0].AxisNo;
                // Input port i sets bit i of the 32-bit word at bytes 16-19; with ports 1 and 2
                // on, the word is 0x06.
                p32 = (Int32*)(p + 16);
                *p32 = 0;
                int i;
                for (i = 0; i < InPorts.Length; i++)
                {
                    if (InPorts[i])
                    {
                        *p32 = *p32 | (1 << i);
                    }
                }
                byte *pB;
                pB = p + 14;
                *pB = 0;
                // Alarm and zero masks put axis i at bit i, eight axes per byte.
                for (i = 0; i < Axes.Length; i++)
                {
                    if (Axes[i].Alarm)
                    {
                        *pB = (byte)(*pB | (1 << i));
                    }
                }
                pB++;
                *pB = 0;
                for (i = 0; i < Axes.Length; i++)
                {
                    if (Axes[i].Zero)
                    {
                        *pB = (byte)(*pB | (1 << i));
                    }
                }
            }
            return package;
        }

        /// <summary>
        /// Applies at most one queued pulse package per period, sends the input map and then
        /// feedback while the up pipe is connected, and checks latches last. UInt32.MaxValue in sn
        /// marks a period with nothing dequeued.
        /// </summary>
        protected override void OnControlPeriod()
        {
            m_PeriodCount++;
            uint sn = UInt32.MaxValue;
            if (m_PulseQueue.Count > 0)
            {
                try
                {
                    PulsePackage pulse = m_PulseQueue.Dequeue();
                    // A null Pulses128 leaves the command positions unchanged, but the serial
                    // number is still saved.
                    if (pulse.Pulses128!=null)
                    {
                        for (int i = 0; i < Axes.Length; i++)
                        {
                            Axes[i].SetCommandPulse128(pulse.Pulses128[i]);
                        }
                    }
                    sn = pulse.SerialNo;
                    SaveSN(sn);
                }
                catch (Exception)
                {

                    // The failed package is already dequeued; only IsError records the failure.
                    IsError = true;
                }
            }
            if (UpPort.m_WritePipe != null)
            {
                if (UpPort.m_WritePipe.IsConnected)
                {
                    //send all Point Bit
                    byte[] inPackage = Transmit_UCMD_INMAP();
                    // Kept before sending so that CheckLatch in this period sees the same input
                    // levels as the host.
                    lastInMapPackage = inPackage;
                    if (!UpPort.Write(inPackage))
                    {
                        NumofLosingMessage++;
                    }

                    // With no new package, the last reported serial number is sent again; it only
                    // changes while connected.
                    if (sn == UInt32.MaxValue)
                    {
                        sn = LastSendedSN;
                    }
                    else
                    {
                        LastSendedSN = sn;
                    }
                    byte[] fbPackage = Transmit_UCMD_FEEDBACK(sn);
                    if (!UpPort.Write(fbPackage))
                    {
                        NumofLosingMessage++;
                    }
                }
            }
            // Latches are checked every period, even when not connected.
            CheckLatch();          
        }

        /// <summary>
        /// Drops the oldest entry past 1000, keeping the latest 1000 serial numbers.
        /// </summary>
        private void SaveSN(uint curSN)
        {
            m_ListSN.Add(curSN);
            if (m_ListSN.Count > 1000)
            {
                m_ListSN.RemoveAt(0);
            }
        }

        /// <summary>
        /// For each axis with a latch, checking happens only while the enable port is at its active
        /// level. In the period it turns active, the latch port level becomes the baseline and
        /// nothing is sent. After that, each change of the latch port updates the baseline and
        /// sends a latch package if the mode is AllEdge or the new level equals LatchValue. With
        /// LatchValue false, true to false sends with edge false, and false to true sends only
        /// under AllEdge.
        /// </summary>
        private void CheckLatch()
        {

            for (int i = 0; i < Axes.Length; i++)
            {
                Axis axe = Axes[i];
                if (axe.Latcher != null)
                {
                    bool enableCond = false;
                    bool curValue = true;
                    if (axe.Latcher.EnablePort.Type == PortType.Input)
                    {
                        curValue = axe.Latcher.EnablePort.GetPortValue(lastInMapPackage);
                        enableCond = curValue == axe.Latcher.EnableValue ? true : false;
                    }
                    else
                    {
                        curValue = axe.Latcher.EnablePort.GetPortValue(lastOutMapPackage);
                        enableCond = curValue == axe.Latcher.EnableValue ? true : false;
                    }
                    if (curValue != axe.Latcher.EnablePortLastValue && enableCond)
                    {
                        if (axe.Latcher.LatchPort.Type == PortType.Input)
                        {
                            axe.Latcher.LatchPortLastValue = axe.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                        }
                        else
                        {
                            axe.Latcher.LatchPortLastValue = axe.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                        }
                        axe.Latcher.EnablePortLastValue = curValue;
                    }
                    else
                    {
                        axe.Latcher.EnablePortLastValue = curValue;
                        if (enableCond)
                        {
                            bool edge = true;
                            if (axe.Latcher.LatchPort.Type == PortType.Input)
                            {
                                edge = axe.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                            }
                            else
                            {
                                edge = axe.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                            }
                            if (edge != axe.Latcher.LatchPortLastValue)
                            {
                                axe.Latcher.LatchPortLastValue = edge;
                                if (axe.Latcher.LatchMode == LatchMode.AllEdge || edge == axe.Latcher.LatchValue)
                                {
                                    byte[] latchPackage = GetLatchPackage(edge, i);
                                    EnsureUpWrite(latchPackage);
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Builds the 10-byte latch package: command, length, the axis latch id in bytes 2-3, the
        /// 32-bit encoder count in bytes 4-7, and in byte 8 the axis bit when the level is high;
        /// byte 9 is zero. For axis 1 at a high level, byte 8 is 2.
        /// </summary>
        unsafe public byte[] GetLatchPackage(bool edge, int axisIndex)
        {
            byte[] package = new byte[10];
            fixed (byte* p = package)
            {
                p[0] = (byte)UCMD.UCMD_LATCH;
                p[1] = (byte)package.Length;
                ushort* p16 = (ushort*)(p + 2);
                switch (axisIndex)
                {
                    case 0:
                        *p16 = (ushort)CMD_APPINFO.Pnn_axis0_Latch;
                        break;
                    case 1:
                        *p16 = (ushort)CMD_APPINFO.Pnn_axis1_Latch;
                        break;
                    case 2:
                        *p16 = (ushort)CMD_APPINFO.Pnn_axis2_Latch;
                        break;
                    case 3:
                        *p16 = (ushort)CMD_APPINFO.Pnn_axis3_Latch;
                        break;
                    case 4:
                        *p16 = (ushort)CMD_APPINFO.Pnn_axis4_Latch;
                        break;
                }
                Int32* p32 = (Int32*)(p + 4);
                *p32 = (Int32)Axes[axisIndex].EncoderPulse;
                if (edge)
                {
                    p[8] = (byte)Math.Pow(2,axisIndex);
                }
            }
            return package;
        }
    }
}
