/*
 * Simulates a multi-axis motion controller that talks to a host through packages.
 * ProcessDownPackage queues pulse command packages, and OnControlPeriod applies one of them per
 * period and then writes an input map and an encoder feedback package to UpPort. Output map
 * packages set the axis enable, servo-on and alarm-reset bits and the output ports. Each output
 * map is kept, along with the last input map sent, so that CheckLatch can watch the port edges set
 * up by latch APPINFO commands. Encoder read requests are answered with packages that are queued
 * and sent at the end of a period. ProcessConfigAxeInfo loads axis settings from XML and must run
 * before ProcessRecordAxeInfo can save them.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AxisConfigLibrary;

namespace Simulator
{
    class LD5E_08 : ControllerSimulator
    {
        public bool[] InPorts;
        public bool[] OutPorts;
        public Axis[] Axes;
        public HandWheel[] HandWheels;
        public int[] AVCs;
        /// <summary>
        /// Filled by ProcessDownPackage and drained by OnControlPeriod at one package per control
        /// period, so a backlog grows if the host sends faster than the period rate.
        /// </summary>
        public Queue<PulsePackage> m_PulseQueue;
        /// <summary>
        /// Counts failed UpPort writes of the periodic input map and feedback packages only; failed
        /// latch and encoder response writes are not counted here.
        /// </summary>
        public uint NumofLosingMessage;
        /// <summary>
        /// The input map most recently sent upward and the output map most recently received; the
        /// latch logic reads port levels from these bytes, so latch state follows exactly what the
        /// host last saw and sent.
        /// </summary>
        private byte[] lastInMapPackage;
        private byte[] lastOutMapPackage;
        private AxisConfigXML axisConfigXML;
        /// <summary>
        /// Created on the first encoder read request; holds finished response packages until the
        /// end of the next control period.
        /// </summary>
        private Queue<byte[]> readEncoderPackages;

        /// <summary>
        /// Incremented once per control period and reported in every feedback package.
        /// </summary>
        private uint m_PeriodCount;
        /// <summary>
        /// Serial number put in the last feedback package; it is repeated in periods that consume
        /// no pulse package.
        /// </summary>
        private uint LastSendedSN;
        /// <summary>
        /// History of consumed pulse package serial numbers, capped at 1000 entries by SaveSN.
        /// </summary>
        public List<uint> m_ListSN;

        public LD5E_08(int numofAxes, int numofInPorts, int numofOutPorts, int numofHandWheels, int numofAVCs)
        {
            // The maps the host's LD5E_08 driver (055) declares.
            m_strInMap = "..2#114###........\0";
            m_strOutMap = "..2#112#....\0";
            InPorts = new bool[numofInPorts];
            OutPorts = new bool[numofOutPorts];
            Axes = new Axis[numofAxes];
            for (int i = 0; i < numofAxes; i++)
                Axes[i] = new Axis();
            // Static, so it is sized by the most recently built simulator and shared by every
            // PulsePackage.
            PulsePackage.m_ZeroPulses = new int[numofAxes];
            HandWheels = new HandWheel[numofHandWheels];
            AVCs = new int[numofAVCs];
            m_PulseQueue = new Queue<PulsePackage>();
            m_ListSN = new List<uint>();
            m_baseInfo.nNumofAxis = (byte)numofAxes;
            m_baseInfo.nControlPeroid = 1000;
            SetName("LD5E-08");
        }
        public void ProcessConfigAxeInfo(ref string typeName)
        {
            // Kept in a field because ProcessRecordAxeInfo writes through the same object and does
            // nothing while it is null.
            axisConfigXML = new AxisConfigXML(typeName, "./SimulatorAxeConfig.xml");
            List<AxeConfig> listAxeConfig;
            List<string> listAxePmtFileName;
            //read axeconfig xml
            if (axisConfigXML.Read(out listAxeConfig))
            {
                for (int i = 0; i < listAxeConfig.Count(); i++)
                {
                    Axes[i].CommandPulse128 = listAxeConfig[i].LastTotaPulses;
                    Axes[i].CommandPPR = (int)listAxeConfig[i].CommandPPR;
                    Axes[i].EncoderPPR = (int)listAxeConfig[i].EncoderPPR;
                    Axes[i].EncoderDirection = (int)listAxeConfig[i].EncoderDirection;
                    Axes[i].RotateMode = (int)listAxeConfig[i].RotateMode;
                    Axes[i].AxisDirection = (int)listAxeConfig[i].AxisDirection;
                }
            }
            else
            {
                // With no readable file, the current axis settings are written with a zero pulse
                // total, so the next run has a file to read.
                List<AxeConfig> axeConfigList = new List<AxeConfig>();
                for (int i = 0; i < Axes.Count(); i++)
                {
                    axeConfigList.Add(new AxeConfig(0, Axes[i].CommandPPR, Axes[i].EncoderPPR, Axes[i].EncoderDirection, Axes[i].RotateMode, Axes[i].AxisDirection));
                }
                axisConfigXML.Write(ref axeConfigList);
            }

            listAxePmtFileName = new List<string>();
            if (File.Exists(SimulatorSettings.CoreToc))
            {
                string[] lines = File.ReadAllLines(SimulatorSettings.CoreToc, System.Text.Encoding.Default);
                foreach (string line in lines)
                {
                    // ToUpper makes the match case-insensitive. The file name is taken from the
                    // second comma-separated field, so a matching line must contain at least one
                    // comma.
                    if (line.ToUpper().Contains("G[\"AXES\"]["))
                    {
                        List<string> tokens = new List<string>(line.Split(new char[] { ',' }));
                        //find in string "Config\MachineTypeName00AConfig.pmtx"
                        string pmtFile = tokens[1].Replace("\\", "").Replace("\"", "");
                        listAxePmtFileName.Add(pmtFile);
                        // Stops after one file per configured axis; the files are then given to
                        // axes in the order they appear.
                        if (listAxePmtFileName.Count >= m_baseInfo.nNumofAxis)
                        {
                            break;
                        }
                    }
                }

                for (int i = 0; i < listAxePmtFileName.Count; i++)
                {
                    Axes[i].GetEncoderData(SimulatorSettings.Pmtx(listAxePmtFileName[i]));
                }
            }
        }

        public void ProcessRecordAxeInfo()
        {
            if (axisConfigXML == null)
            {
                return;
            }

            // Unlike the default written by ProcessConfigAxeInfo, this saves the live
            // CommandPulse128 of each axis. The next ProcessConfigAxeInfo reads it back as
            // LastTotaPulses, which carries the commanded position across runs.
            List<AxeConfig> axeConfigList = new List<AxeConfig>();
            for (int i = 0; i < Axes.Count(); i++)
            {
                axeConfigList.Add(new AxeConfig(Axes[i].CommandPulse128, Axes[i].CommandPPR, Axes[i].EncoderPPR, Axes[i].EncoderDirection, Axes[i].RotateMode, Axes[i].AxisDirection));
            }
            axisConfigXML.Write(ref axeConfigList);
        }

        protected override unsafe void FillDynInfo(CONTROLLER_DYN_INFO_V1 *p1)
        {
            // The L suffix forces 64-bit arithmetic so the product does not overflow int.
            p1->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000L;
            p1->nErrorCode = 0;

            int remainedNccmdCount = m_PulseQueue.Count;
            // Clamped to fit the byte field: a backlog of 300 queued pulse packages is reported as
            // 255.
            p1->nRemainedNccmdCount = (byte)(remainedNccmdCount > 255 ? 255 : remainedNccmdCount);

            int nErrorCount = UpPort.m_nNumofError;
            // Clamped the same way to fit the ushort field.
            p1->nErrorCount = (ushort)(nErrorCount > 65535 ? 65535 : nErrorCount);
        }

        protected override bool ProcessDownPackage(byte[] package)
        {
            // The base class gets first chance at every package; only the packages it declines are
            // checked for pulse commands here.
            if (base.ProcessDownPackage(package))
            {
                return true;
            }

            DCMD dcmd = (DCMD)package[0];
            switch (dcmd)
            {
                case DCMD.DCMD_ZEROPULSE:
                case DCMD.DCMD_PULSE:
                case DCMD.DCMD_PULSE128:
                    try
                    {
                        // A package that cannot be parsed is still reported as handled. It sets
                        // IsError, which clears the no-error bit in the following input maps.
                        m_PulseQueue.Enqueue(new PulsePackage(Axes.Length, package));
                    }
                    catch (Exception e)
                    {
                        Program.ErrorHandler(e.Message);
                        IsError = true;
                    }
                    return true;
            }

            return false;
        }


        protected override unsafe bool OnReceive_DCMD_APPINFO(byte[] package)
        {
            // Only packages the base class accepts are dispatched. The command word is the ushort
            // at bytes 2 and 3, read in native byte order.
            if (!base.OnReceive_DCMD_APPINFO(package))
            {
                return false;
            }

            CMD_APPINFO cmd;
            fixed (byte* p = package)
            {
                cmd = (CMD_APPINFO)(*(ushort*)(p + 2));
            }

            bool isHandle = false;
            switch (cmd)
            {
                case CMD_APPINFO.Pnn_Latch_All:
                case CMD_APPINFO.Pnn_Latch_Axis0:
                case CMD_APPINFO.Pnn_Latch_Axis1:
                case CMD_APPINFO.Pnn_Latch_Axis2:
                case CMD_APPINFO.Pnn_Latch_Axis3:
                case CMD_APPINFO.Pnn_Latch_Axis4:
                case CMD_APPINFO.Pnn_Latch_Axis5:
                case CMD_APPINFO.Pnn_Latch_Axis6:
                case CMD_APPINFO.Pnn_Latch_Axis7:
                    isHandle = ProcessLatchPackage(package);
                    break;
                case CMD_APPINFO.Pnn_ReadEncoder_All:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis0:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis1:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis2:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis3:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis4:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis5:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis6:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis7:
                    isHandle = ProcessReadEncoderPackage(package);
                    break;
            }

            // Commands other than latch and encoder reads return false.
            return isHandle;
        }

        protected virtual bool ProcessLatchPackage(byte[] package)
        {
            //config latch
            if (package[2] == 0x11)
            {
                // When byte 2 is 0x11, the package holds one enable/latch port pair per axis
                // starting at byte 4. With 8 axes the minimum length is 21; a length of exactly 22
                // means a mode byte is present at index 20.
                if (package.Length < 4 + Axes.Length * 2 + 1)
                {
                    return false;
                }

                bool isModeByte = (package.Length == 4 + Axes.Length * 2 + 1 + 1);
                byte modeByte = 0;
                if (isModeByte)
                {
                    modeByte = package[4 + Axes.Length * 2];
                }

                for (int axisIndex = 0; axisIndex < Axes.Length; axisIndex++)
                {
                    byte enablePort = package[4 + axisIndex * 2];
                    byte latchPort = package[4 + axisIndex * 2 + 1];
                    ConfigLatch(axisIndex, enablePort, latchPort, modeByte);
                }
            }
            else
            {
                // Per-axis form: the axis index is byte 2, the enable and latch ports are bytes 4
                // and 5, and a length of exactly 8 puts a mode byte at index 6.
                if (package.Length < 7)
                {
                    return false;
                }

                bool isModeByte = (package.Length == 8);
                byte modeByte = 0;
                if (isModeByte)
                {
                    modeByte = package[6];
                }

                byte enablePort = package[4];
                byte latchPort = package[5];
                byte axisIndex = package[2];

                //check range
                if (axisIndex >= Axes.Length)
                {
                    // An out-of-range axis is consumed without configuring anything.
                    return true;
                }

                ConfigLatch(axisIndex, enablePort, latchPort, modeByte);
            }

            return true;
        }

        protected virtual unsafe bool ProcessReadEncoderPackage(byte[] package)
        {
            if (readEncoderPackages == null)
            {
                readEncoderPackages = new Queue<byte[]>((int)m_baseInfo.nNumofAxis);
            }

            // Byte 2 is 0x10 for a read of all axes; any other value is taken as a single axis
            // index.
            byte nAxis = package[2];
            if (nAxis == 0x10)
            {
                // 4 header bytes, then 7 bytes per axis (status 0x01, short revolutions, int pulse
                // remainder), then one trailing zero byte. For 8 axes this gives 61 bytes.
                int len = 4 + 7 * m_baseInfo.nNumofAxis + 1;
                byte[] responsePackage = new byte[len];
                fixed (byte* p = responsePackage)
                {
                    *p = (byte)UCMD.UCMD_COMMON_INFO;
                    p[1] = (byte)len;
                    p[2] = (byte)CMD_APPINFO.Pnn_ReadEncoderResponse_Base;
                    p[3] = 0;

                    for (int axisIndex = 0; axisIndex < m_baseInfo.nNumofAxis; axisIndex++)
                    {
                        byte* p1 = p + (4 + 7 * axisIndex);
                        *p1 = 0x01;
                        short* pRevolution = (short*)(p1 + 1);
                        int* pPulse = (int*)(pRevolution + 1);
                        // A positive RotateMode reports revolutions and remainder directly. With
                        // EncoderPulse 25000, EncoderPPR 10000, RotateMode 1 and EncoderDirection
                        // 1, this is 2 revolutions and 5000 pulses. Otherwise revolutions count
                        // down from MaxCircleNum and the remainder is taken from EncoderPPR.
                        // EncoderPPR must be nonzero.
                        if (Axes[axisIndex].RotateMode > 0)
                        {
                            *pRevolution = (short)(Axes[axisIndex].EncoderPulse / Axes[axisIndex].EncoderPPR);
                            *pPulse = (int)(Axes[axisIndex].EncoderPulse % Axes[axisIndex].EncoderPPR) * (Axes[axisIndex].RotateMode) * (Axes[axisIndex].EncoderDirection);
                        }
                        else
                        {
                            *pRevolution = (short)(Axes[axisIndex].MaxCircleNum - Axes[axisIndex].EncoderPulse / Axes[axisIndex].EncoderPPR);
                            *pPulse = (int)(Axes[axisIndex].EncoderPPR - Axes[axisIndex].EncoderPulse % Axes[axisIndex].EncoderPPR) * (Axes[axisIndex].RotateMode) * (Axes[axisIndex].EncoderDirection);
                        }
                    }
                }
                // The response is not sent here; OnControlPeriod flushes it after that period's
                // feedback.
                readEncoderPackages.Enqueue(responsePackage);
            }
            else
            {
                //check range
                if (nAxis >= m_baseInfo.nNumofAxis)
                {
                    // An out-of-range axis is acknowledged but gets no response.
                    return true;
                }

                // A single-axis response is 12 bytes. Its header puts the axis index in byte 2 and
                // the response code in byte 3, whereas the all-axes form has the response code in
                // byte 2 and zero in byte 3.
                int len = 4 + 7 + 1;
                byte[] responsePackage = new byte[len];
                fixed (byte* p = responsePackage)
                {
                    *p = (byte)UCMD.UCMD_COMMON_INFO;
                    p[1] = (byte)len;
                    p[2] = nAxis;
                    p[3] = (byte)CMD_APPINFO.Pnn_ReadEncoderResponse_Base;
                    p[4] = 0x01;
                    short* pRevolution = (short*)(p + 4 + 1);
                    int* pPulse = (int*)(pRevolution + 1);
                    if (Axes[nAxis].RotateMode > 0)
                    {
                        *pRevolution = (short)(Axes[nAxis].EncoderPulse / Axes[nAxis].EncoderPPR);
                        *pPulse = (int)(Axes[nAxis].EncoderPulse % Axes[nAxis].EncoderPPR) * (Axes[nAxis].RotateMode) * (Axes[nAxis].EncoderDirection); ;
                    }
                    else
                    {
                        *pRevolution = (short)(Axes[nAxis].MaxCircleNum - Axes[nAxis].EncoderPulse / Axes[nAxis].EncoderPPR);
                        *pPulse = (int)(Axes[nAxis].EncoderPPR - Axes[nAxis].EncoderPulse % Axes[nAxis].EncoderPPR) * (Axes[nAxis].RotateMode) * (Axes[nAxis].EncoderDirection);
                    }
                    readEncoderPackages.Enqueue(responsePackage);
                }
            }

            return true;
        }

        private void ConfigLatch(int axisIndex, byte enablePort, byte latchPort, byte latchMode)
        {
            EncoderLatch latcher = new EncoderLatch();
            // The low 7 bits select the port and bit 7 gives the active level. For the latch port,
            // bit 7 also chooses a rising edge instead of a trailing edge.
            latcher.EnablePort = LatchPortInfo.CreateLatchPortInfo((byte)(enablePort & 0x7F));
            latcher.EnableValue = false;
            if ((enablePort & 0x80) != 0)
            {
                latcher.EnableValue = true;
            }
            latcher.LatchPort = LatchPortInfo.CreateLatchPortInfo((byte)(latchPort & 0x7F));
            latcher.LatchValue = false;
            latcher.LatchMode = LatchMode.TrailingEdge;
            if ((latchPort & 0x80) != 0)
            {
                latcher.LatchValue = true;
                latcher.LatchMode = LatchMode.RisingEdge;
            }

            // The last values are seeded from the current maps so that the first CheckLatch does
            // not treat an already-present level as a new edge.
            if (latcher.EnablePort.Type == PortType.Input)
            {
                latcher.EnablePortLastValue = latcher.EnablePort.GetPortValue(lastInMapPackage);
            }
            else
            {
                latcher.EnablePortLastValue = latcher.EnablePort.GetPortValue(lastOutMapPackage);
            }

            if (latcher.LatchPort.Type == PortType.Input)
            {
                latcher.LatchPortLastValue = latcher.LatchPort.GetPortValue(lastInMapPackage);
            }
            else
            {
                latcher.LatchPortLastValue = latcher.LatchPort.GetPortValue(lastOutMapPackage);
            }

            // Each bit of the mode byte switches the matching axis to both edges, overriding the
            // edge chosen above. For example, a mode of 0x05 does this for axes 0 and 2.
            if ((latchMode & ((byte)Math.Pow(2, axisIndex))) != 0)
            {
                latcher.LatchMode = LatchMode.AllEdge;
            }

            Axes[axisIndex].Latcher = latcher;
        }
        #region Dinc
        protected override unsafe bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            // The base result is ignored and the package is always reported as handled. It is
            // stored before parsing so the latch logic sees these output levels.
            base.OnReceive_DCMD_OUTMAP(package);
            lastOutMapPackage = package;

            fixed (byte* p = package)
            {
                // The first AVC value is the short at byte offset 8. The parsing below reads up to
                // byte 13, so the package must be at least 14 bytes long.
                short* pAVC = (short*)(p + 2 * 4);
                AVCs[0] = *pAVC;
            }

            int val = 0;
            // Bytes 10, 11 and 12 carry one bit per axis, with bit i for axis i.
            val = package[8 + 2];
            for (int axisIndex = 0; axisIndex < Axes.Length; axisIndex++)
            {
                Axes[axisIndex].Enable = ((val >> axisIndex) & 0x1) != 0;
            }

            val = package[8 + 3];
            for (int axisIndex = 0; axisIndex < Axes.Length; axisIndex++)
            {
                Axes[axisIndex].ServoOn = ((val >> axisIndex) & 0x1) != 0;
            }

            val = package[8 + 4];
            for (int axisIndex = 0; axisIndex < Axes.Length; axisIndex++)
            {
                Axes[axisIndex].AlarmReset = ((val >> axisIndex) & 0x1) != 0;
            }

            // Only one byte holds output bits, so ports from index 8 upward always read false.
            val = package[8 + 5];
            for (int portIndex = 0; portIndex < OutPorts.Length; portIndex++)
            {
                OutPorts[portIndex] = ((val >> portIndex) & 0x1) != 0;
            }
            return true;
        }

        private unsafe byte[] Transmit_UCMD_FEEDBACK(uint sn)
        {
            // Layout: command, length, period count (uint at 2), serial number (uint at 6), one
            // int encoder pulse per axis from offset 10, and one trailing zero byte. For 8 axes
            // this is 43 bytes.
            byte[] package = new byte[2 + 4 + 4 + 4 * Axes.Length + 1];

            fixed (byte* p = package)
            {
                *(p) = (byte)UCMD.UCMD_FEEDBACK;
                *(p + 1) = (byte)package.Length;

                uint* pCount = (uint*)(p + 2);
                *(pCount) = m_PeriodCount;

                uint* pSerial = pCount + 1;
                *(pSerial) = sn;

                int* pPulse = (int*)(p + 2 + 4 + 4);
                for (int axisIndex = 0; axisIndex < Axes.Length; axisIndex++)
                {
                    pPulse[axisIndex] = (int)Axes[axisIndex].EncoderPulse;
                }
            }
            return package;
        }

        private unsafe byte[] Transmit_UCMD_INMAP()
        {
            // The length follows the input map string. The fields written below reach byte 19, so
            // that string must be at least 18 characters long.
            byte[] package = new byte[2 + m_strInMap.Length];

            fixed (byte* p = package)
            {
                *p = (byte)UCMD.UCMD_INMAP;
                *(p + 1) = (byte)package.Length;

                *(p + 2) |= (byte)(DownPort.IsConnected ? 1 : 0);
                *(p + 2) |= (byte)(IsError ? 0 : 2); // 2 = no error; 0 = error

                // Hand wheel counter (int at 8), ratio (byte 12) and axis number (byte 13) come
                // only from the first hand wheel.
                int* pManual = (int*)(p + 8);
                *pManual = HandWheels[0].Counter;

                byte* PRatio = p + 12;
                *PRatio = (byte)HandWheels[0].Ratio;

                byte* pManualInt = p + 13;
                *pManualInt = (byte)HandWheels[0].AxisNo;

                // Bit i of the uint at offset 16 is input port i.
                UInt32* pPort = (UInt32*)(p + 16);
                *pPort = 0;
                for (int i = 0; i < InPorts.Length; i++)
                {
                    if (InPorts[i])
                    {
                        (*pPort) |= (UInt32)(1 << i);
                    }
                }

                // Byte 14 holds the alarm bits and byte 15 the zero bits, with bit i for axis i.
                byte* pAlarm = p + 14;
                *pAlarm = 0;
                for (int i = 0; i < Axes.Length; i++)
                {
                    if (Axes[i].Alarm)
                    {
                        (*pAlarm) |= (byte)(1 << i);
                    }
                }

                byte* pZero = pAlarm + 1;
                *pZero = 0;
                for (int i = 0; i < Axes.Length; i++)
                {
                    if (Axes[i].Zero)
                    {
                        (*pZero) |= (byte)(1 << i);
                    }
                }
            }
            return package;
        }
        #endregion
        protected override void OnControlPeriod()
        {
            // Order within a period: apply at most one pulse package, send the input map and then
            // the feedback, check latches against the map just sent, and finally flush encoder
            // responses.
            m_PeriodCount++;

            // MaxValue marks a period in which no pulse package was consumed.
            UInt32 curSN = UInt32.MaxValue;
            if (m_PulseQueue.Count > 0)
            {
                try
                {
                    PulsePackage package = m_PulseQueue.Dequeue();
                    // A package without 128-bit pulses leaves the axes unchanged, but its serial
                    // number is still recorded and reported.
                    if (package.Pulses128 != null)
                        for (int i = 0; i < Axes.Length; i++)
                        {
                            Axes[i].SetCommandPulse128(package.Pulses128[i]);
                        }
                    curSN = package.SerialNo;
                    SaveSN(curSN);
                }
                catch (Exception)
                {
                    IsError = true;
                }
            }
            // Nothing is sent and lastInMapPackage is not refreshed while the write pipe is down,
            // so latch checks keep using the older input map.
            if (UpPort.m_WritePipe != null && UpPort.m_WritePipe.IsConnected)
            {
                byte[] package = Transmit_UCMD_INMAP();
                lastInMapPackage = package;
                if (!UpPort.Write(package))
                {
                    NumofLosingMessage++;
                }

                // With no new package, the previous serial number is repeated, so the host always
                // sees the serial of the last pulse package consumed.
                if (curSN == UInt32.MaxValue)
                {
                    curSN = LastSendedSN;
                }
                else
                {
                    LastSendedSN = curSN;
                }

                byte[] package1 = Transmit_UCMD_FEEDBACK(curSN);
                if (!UpPort.Write(package1))
                {
                    NumofLosingMessage++;
                }
            }

            // Runs after lastInMapPackage is refreshed so that edges are judged on the bytes just
            // reported.
            CheckLatch();

            // Stops at the first failed write, and the remaining responses wait for a later
            // period. The package whose write failed has already been dequeued.
            while (readEncoderPackages != null && readEncoderPackages.Count > 0)
            {
                byte[] package = readEncoderPackages.Dequeue();
                if (!EnsureUpWrite(package))
                {
                    break;
                }
            }
        }

        private void SaveSN(UInt32 curSN)
        {
            m_ListSN.Add(curSN);
            // Keeps only the newest 1000 serial numbers by dropping the oldest.
            if (m_ListSN.Count > 1000)
            {
                m_ListSN.RemoveAt(0);
            }
        }

        /// <summary>
        /// For each axis with a latch, a change of the enable port into its active level arms the
        /// latch. At that moment the latch port level is captured, so a level that was already
        /// present is not reported. While the latch stays enabled, each change of the latch port is
        /// reported if the latch uses all edges or the new level equals LatchValue. For example, a
        /// rising-edge latch reports false to true but ignores true to false.
        /// </summary>
        private void CheckLatch()
        {
            for (int axisIndex = 0; axisIndex < Axes.Length; axisIndex++)
            {
                Axis axis = Axes[axisIndex];
                if (axis.Latcher != null)
                {
                    //check enable port is trigged
                    bool enablePort = false;
                    bool enablePortValue = false;
                    if (axis.Latcher.EnablePort.Type == PortType.Input)
                    {
                        enablePortValue = axis.Latcher.EnablePort.GetPortValue(lastInMapPackage);
                        enablePort = enablePortValue == axis.Latcher.EnableValue;
                    }
                    else
                    {
                        enablePortValue = axis.Latcher.EnablePort.GetPortValue(lastOutMapPackage);
                        enablePort = enablePortValue == axis.Latcher.EnableValue;
                    }

                    if (!(enablePortValue == axis.Latcher.EnablePortLastValue) && enablePort)
                    {
                        //get now value in map
                        if (axis.Latcher.LatchPort.Type == PortType.Input)
                        {
                            axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                        }
                        else
                        {
                            axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                        }
                        axis.Latcher.EnablePortLastValue = enablePortValue;
                    }
                    else
                    {
                        axis.Latcher.EnablePortLastValue = enablePortValue;
                        if (enablePort)
                        {
                            //check latch port
                            bool latchPort = false;
                            if (axis.Latcher.LatchPort.Type == PortType.Input)
                            {
                                latchPort = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                            }
                            else
                            {
                                latchPort = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                            }

                            if (latchPort != axis.Latcher.LatchPortLastValue)
                            {
                                axis.Latcher.LatchPortLastValue = latchPort;
                                if (axis.Latcher.LatchMode == LatchMode.AllEdge || latchPort == axis.Latcher.LatchValue)
                                {
                                    byte[] latchPackage = GetLatchPackage(latchPort, axisIndex);
                                    // The write result is not checked, so an unsent latch report
                                    // is not retried.
                                    EnsureUpWrite(latchPackage);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a 10-byte latch response: command and length, the per-axis response code as a
        /// ushort at 2, the encoder pulse as an int at 4, and an edge byte at 8 with the axis bit
        /// set when the new level is high. For example, a high level on axis 2 gives an edge byte
        /// of 0x04.
        /// </summary>
        public unsafe byte[] GetLatchPackage(bool edge, int axisIndex)
        {
            byte[] latchPackage = new byte[10];
            fixed (byte* pLatch = latchPackage)
            {
                *pLatch = (byte)UCMD.UCMD_COMMON_INFO;
                *(pLatch + 1) = (byte)latchPackage.Length;

                ushort* pCommand = (ushort*)(pLatch + 2);
                switch (axisIndex)
                {
                    case 0:
                        *pCommand = (ushort)CMD_APPINFO.Pnn_LatchResponse_Axis0;
                        break;
                    case 1:
                        *pCommand = (ushort)CMD_APPINFO.Pnn_LatchResponse_Axis1;
                        break;
                    case 2:
                        *pCommand = (ushort)CMD_APPINFO.Pnn_LatchResponse_Axis2;
                        break;
                    case 3:
                        *pCommand = (ushort)CMD_APPINFO.Pnn_LatchResponse_Axis3;
                        break;
                    case 4:
                        *pCommand = (ushort)CMD_APPINFO.Pnn_LatchResponse_Axis4;
                        break;
                }

                int* pPulse = (int*)(pLatch + 4);
                *pPulse = (int)Axes[axisIndex].EncoderPulse;
                if (edge)
                {
                    *(pLatch + 8) = (byte)Math.Pow(2, axisIndex);
                }
            }
            return latchPackage;
        }
    }
}
