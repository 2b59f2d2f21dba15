/*
 * Simulates a multi-axis motion controller board that answers a host over pipe packets. Host
 * packets come in through ProcessDownPackage and the DCMD overrides: pulse packets are queued,
 * OUTMAP packets set axis enable, servo-on and alarm-reset bits, outputs, holds and the analog
 * value, and latch or encoder-read requests are stored. Each control period OnControlPeriod
 * applies at most one queued pulse package to the axes. It then writes an INMAP status packet and
 * a feedback packet upward, checks latches and flushes pending encoder replies. Latch detection
 * compares port values taken from the last sent INMAP and the last received OUTMAP byte arrays.
 * Axis settings are loaded from and saved to an XML file.
 */
using AxisConfigLibrary;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Simulator
{
    class LD5E_04 : ControllerSimulator
    { // 轴数 通道数 in out hold 4 16 16 8
        public bool[] InPorts; // 输入 16
        public bool[] OutPorts; // 输出 16
        /// <summary>
        /// Always eight entries, whatever the constructor arguments; filled from a single OUTMAP
        /// byte and packed back into INMAP byte 22.
        /// </summary>
        public bool[] HoldPorts; // hold 8

        /// <summary>
        /// The length of this array sets the loop counts in the pulse, latch, encoder and feedback
        /// packet layouts.
        /// </summary>
        public Axis[] Axes; // 4
        public HandWheel[] HandWheels; // 4
        /// <summary>
        /// Only element 0 is used; it holds the signed 16-bit value taken from OUTMAP bytes 8–9.
        /// </summary>
        public int[] AVCs; // 1

        /// <summary>
        /// FIFO filled by ProcessDownPackage and drained one package per control period by
        /// OnControlPeriod; FillDynInfo reports its count, capped at 255.
        /// </summary>
        public Queue<PulsePackage> m_PulseQueue; // 存储脉冲数据

        /// <summary>
        /// Incremented whenever UpPort.Write refuses the INMAP or the feedback packet.
        /// </summary>
        public uint NumofLosingMessage; // 设备应下发脉冲却没有下发的数

        /// <summary>
        /// The INMAP built and sent in the last connected control period; ConfigLatch and
        /// CheckLatch read input-type port values from it.
        /// </summary>
        private byte[] lastInMapPackage; // 上次收到的InMap
        /// <summary>
        /// The last OUTMAP that passed the length check; output-type latch ports are read from it.
        /// </summary>
        private byte[] lastOutMapPackage; // 上次收到的OutMap

        private AxisConfigXML axisConfigXML;

        /// <summary>
        /// Created on the first encoder-read request; replies wait here until the end of the next
        /// control period.
        /// </summary>
        Queue<byte[]> readEncoderPackages;

        /// <summary>
        /// Count of control periods, written into bytes 2–5 of every feedback packet.
        /// </summary>
        uint m_PeriodCount;
        /// <summary>
        /// Serial number of the last pulse package reported; it is reused in feedback for periods
        /// with no new package.
        /// </summary>
        uint LastSendedSN;
        /// <summary>
        /// History of applied pulse-package serial numbers, trimmed to the newest 1000 by SaveSN.
        /// </summary>
        public List<uint> m_ListSN;

        public LD5E_04(int numofAxes, int numofInPorts, int numofOutPorts, int numofHandWheels, int numofAVCs)
        {
            // The maps the host's LD5E_04 driver (055) declares.
            m_strInMap = "..2#114###........2#.\0";
            m_strOutMap = "..2#112#....2#2#..\0";
            InPorts = new bool[numofInPorts];
            OutPorts = new bool[numofOutPorts];
            HoldPorts = new bool[8];
            Axes = new Axis[numofAxes];
            for (int i = 0; i < numofAxes; i++)
                Axes[i] = new Axis();
            // This is a static field, so its length follows the axis count of the most recently
            // constructed simulator and is shared by every PulsePackage.
            PulsePackage.m_ZeroPulses = new int[numofAxes];
            HandWheels = new HandWheel[numofHandWheels];
            AVCs = new int[numofAVCs];
            m_PulseQueue = new Queue<PulsePackage>();
            m_ListSN = new List<uint>();
            m_baseInfo.nNumofAxis = (byte)numofAxes;
            m_baseInfo.nControlPeroid = 1000;
            SetName("LD5E-04");
        }

        #region 配置轴参数
        /// <summary>
        /// 读轴配置参数
        /// </summary>
        /// <param name="typeName"></param>
        public void ProcessConfigAxeInfo(ref string typeName)
        {
            // The XML file is looked up relative to the working directory and is keyed by the
            // controller type name.
            axisConfigXML = new AxisConfigXML(typeName, "./SimulatorAxeConfig.xml");
            List<AxeConfig> configAxeInfos;
            // When a saved config is found, its entries are copied onto the axes in order.
            // Otherwise the current axis defaults are written, so the file exists on the next
            // start.
            if (axisConfigXML.Read(out configAxeInfos))
            {
                for (int i = 0; i < configAxeInfos.Select(p => p).Count(); i++)
                {
                    Axes[i].CommandPulse128 = configAxeInfos[i].LastTotaPulses;
                    Axes[i].CommandPPR = (int)configAxeInfos[i].CommandPPR;
                    Axes[i].EncoderPPR = (int)configAxeInfos[i].EncoderPPR;
                    Axes[i].EncoderDirection = (int)configAxeInfos[i].EncoderDirection;
                    Axes[i].RotateMode = (int)configAxeInfos[i].RotateMode;
                    Axes[i].AxisDirection = (int)configAxeInfos[i].AxisDirection;
                }
            }
            else
            {
                // The default record stores 0 as the last total pulses, unlike
                // ProcessRecordAxeInfo, which saves the live command position.
                List<AxeConfig> infos = new List<AxeConfig>();
                for (int i = 0; i < Axes.Select(p => p).Count(); i++)
                {
                    infos.Add(new AxeConfig(0, Axes[i].CommandPPR, Axes[i].EncoderPPR, Axes[i].EncoderDirection,
                        Axes[i].RotateMode, Axes[i].AxisDirection));
                }
                axisConfigXML.Write(ref infos);
            }


            List<string> pmtxNames = new List<string>();
            // Without the CoreToc file no encoder data is loaded, but the XML step above has
            // already run.
            if (!File.Exists(SimulatorSettings.CoreToc))
            {
                return;
            }
            var lines = File.ReadAllLines(SimulatorSettings.CoreToc, Encoding.Default);
            foreach (var line in lines)
            {
                // Matches lines containing G["AXES"][ in any case. The second comma-separated
                // field, stripped of backslashes and quotes, becomes the name; for example, a
                // field "abc" yields abc.
                if (line.ToUpper().Contains("G[\"AXES\"]["))
                {
                    List<string> tempLine = new List<string>(line.Split(','));
                    string pmtxName = tempLine[1].Replace(@"\", "").Replace("\"", "");
                    pmtxNames.Add(pmtxName);
                    // Collection stops once there is one name per axis; names are paired with axes
                    // in the order the lines appear.
                    if (pmtxNames.Count >= m_baseInfo.nNumofAxis)
                    {
                        break;
                    }
                }
            }
            for (int i = 0; i < pmtxNames.Count; i++)
            {
                // Each name is turned into a path by SimulatorSettings.Pmtx, and that axis loads
                // its encoder data from it.
                Axes[i].GetEncoderData(SimulatorSettings.Pmtx(pmtxNames[i]));
            }
        }

        /// <summary>
        /// 记录轴参数
        /// </summary>
        public void ProcessRecordAxeInfo()
        {
            // Does nothing when ProcessConfigAxeInfo has not run, because no file name is known
            // yet.
            if (axisConfigXML == null)
            {
                return;
            }
            List<AxeConfig> infos = new List<AxeConfig>();
            for (int i = 0; i < Axes.Select(p => p).Count(); i++)
            {
                // Saves the current CommandPulse128, so the next ProcessConfigAxeInfo restores
                // each axis to where it stopped.
                infos.Add(new AxeConfig(Axes[i].CommandPulse128, Axes[i].CommandPPR, Axes[i].EncoderPPR,
                    Axes[i].EncoderDirection, Axes[i].RotateMode, Axes[i].AxisDirection));
            }
            axisConfigXML.Write(ref infos);
        }
        #endregion

        #region 填充头信息
        protected override unsafe void FillDynInfo(CONTROLLER_DYN_INFO_V1* p1)
        {
            // Elapsed time is the timer interval multiplied by the tick count, scaled by 1000.
            p1->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000L;
            p1->nErrorCode = 0;

            int remainedCount = m_PulseQueue.Count;
            // Saturates at 255 because the field is one byte; for example, 300 queued packages
            // report 255.
            p1->nRemainedNccmdCount = remainedCount > 0xFF ? (byte)0xFF : (byte)remainedCount;

            int errorCount = UpPort.m_nNumofError;
            // Saturates at 65535 to fit the 16-bit field.
            p1->nErrorCount = errorCount > 0xFFFF ? (ushort)0xFFFF : (ushort)errorCount;
        }
        #endregion

        #region 处理下行信息
        protected override bool ProcessDownPackage(byte[] package)
        {
            // The base class gets the first chance; only packets it does not claim reach the
            // switch below.
            bool result = base.ProcessDownPackage(package);
            if (result)
            {
                return result;
            }

            switch ((DCMD)package[0])
            {
                // All three command types are queued in arrival order and parsed by the
                // PulsePackage constructor. A parse exception is reported and sets IsError, but
                // the packet still counts as handled.
                case DCMD.DCMD_ZEROPULSE: // 0最长时间 发脉冲之前需要收到此命令
                case DCMD.DCMD_PULSE: // 0方波脉冲
                case DCMD.DCMD_PULSE128: // 1128为单位数
                    {
                        try
                        {
                            m_PulseQueue.Enqueue(new PulsePackage(Axes.Length, package));
                        }
                        catch (Exception exp)
                        {
                            Program.ErrorHandler(exp.Message);
                            IsError = true;
                        }
                        result = true;
                        break;
                    }


                // Returning false tells the caller that this command type is not handled here.
                default:
                    {
                        result = false;
                        break;
                    }
            }
            return result;
        }

        protected override unsafe bool OnReceive_DCMD_APPINFO(byte[] package)
        {
            if (!base.OnReceive_DCMD_APPINFO(package))
            {
                return false;
            }
            CMD_APPINFO cmd;
            fixed (byte* p = package)
            {
                // Bytes 2–3 are read as one native-order UInt16. On little-endian hardware byte 2
                // is the low byte, and ProcessLatchPackage and ProcessReadEncoderPackage also read
                // it as the axis selector.
                cmd = (CMD_APPINFO)(*((UInt16*)(p + 2)));//高八位,低八位
            }
            bool result = false;

            // Subcommands not listed here return false.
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
                    result = ProcessLatchPackage(package);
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
                    result = ProcessReadEncoderPackage(package);
                    break;
            }

            return result;
        }

        protected virtual bool ProcessLatchPackage(byte[] package)
        {
            // The all-axes form has a 4-byte header, then an enable-port and latch-port byte pair
            // per axis, one trailing byte, and an optional latch-mode byte. With 4 axes the
            // minimum length is 13; length 14 carries the mode at index 12.
            if (package[2] == 0x11)  // ALL
            {
                if (package.Length < 4 + 2 * Axes.Length + 1)
                {
                    return false;
                }
                bool haveLatchMode = package.Length == 4 + 2 * Axes.Length + 1 + 1;
                byte latchMode = 0;
                if (haveLatchMode)
                {
                    latchMode = package[4 + 2 * Axes.Length];
                }
                for (int i = 0; i < Axes.Length; i++)
                {
                    byte enablePort = package[4 + 2 * i];
                    byte latchPort = package[4 + 2 * i + 1];
                    ConfigLatch(i, enablePort, latchPort, latchMode);
                }
            }
            else    //单轴
            {
                // The single-axis form is at least 7 bytes. Length exactly 8 carries the latch
                // mode at index 6, and the axis index is byte 2.
                if (package.Length < 7)
                {
                    return false;
                }
                bool haveLatchMode = package.Length == 8;
                byte latchMode = 0;
                if (haveLatchMode)
                {
                    latchMode = package[6];
                }
                byte enablePort = package[4];
                byte latchPort = package[5];
                int axisIndex = package[2];
                // An axis index past the last axis is rejected without changing any latch.
                if (axisIndex >= Axes.Length)
                {
                    return false;
                }
                ConfigLatch(axisIndex, enablePort, latchPort, latchMode);
            }
            return true;
        }

        protected virtual unsafe bool ProcessReadEncoderPackage(byte[] package)
        {
            if (readEncoderPackages == null)
            {
                readEncoderPackages = new Queue<byte[]>(m_baseInfo.nNumofAxis);
            }

            byte axisIndex = package[2];
            if (axisIndex == 0x10)   //ALL
            {
                // Each axis entry takes 7 bytes: a flag byte of 1, a 16-bit circle count and a
                // 32-bit position within the circle. With 4 axes the reply is 4 + 28 + 1 = 33
                // bytes.
                int length = 4 + 7 * m_baseInfo.nNumofAxis + 1;
                byte[] returnPackage = new byte[length];
                fixed (byte* p = returnPackage)
                {
                    p[0] = 0x06;
                    p[1] = (byte)length;
                    p[2] = 0x10;
                    p[3] = (0);

                    for (int i = 0; i < m_baseInfo.nNumofAxis; i++)
                    {
                        byte* temp = p + (4 + 7 * i);
                        *temp = 1;
                        short* pCircleNum = (short*)(temp + 1);
                        int* pCoor = (int*)(pCircleNum + 1);
                        // With RotateMode above zero, circles = EncoderPulse / EncoderPPR and
                        // position = remainder × RotateMode × EncoderDirection. For example, 2500
                        // pulses, PPR 1000, mode 1 and direction 1 give 2 circles and 500.
                        // Otherwise the circle count runs down from MaxCircleNum, and the position
                        // is PPR minus the remainder times the mode and direction.
                        if (Axes[i].RotateMode > 0)
                        {
                            *pCircleNum = (short)(Axes[i].EncoderPulse / Axes[i].EncoderPPR);
                            *pCoor = (int)(Axes[i].EncoderPulse % Axes[i].EncoderPPR) * Axes[i].RotateMode * Axes[i].EncoderDirection;
                        }
                        else
                        {
                            *pCircleNum = (short)(Axes[i].MaxCircleNum - Axes[i].EncoderPulse / Axes[i].EncoderPPR);
                            *pCoor = (int)(Axes[i].EncoderPPR - Axes[i].EncoderPulse % Axes[i].EncoderPPR) * Axes[i].RotateMode * Axes[i].EncoderDirection;
                        }
                    }
                }
                // Replies are not sent here; OnControlPeriod writes them at the end of the next
                // period.
                readEncoderPackages.Enqueue(returnPackage);
            }
            else
            {
                // An out-of-range axis still counts as handled, but no reply is queued.
                if (axisIndex >= m_baseInfo.nNumofAxis)
                {
                    return true;
                }
                // The single-axis reply has a 4-byte header, one 7-byte axis entry and one
                // trailing byte.
                int length = 12;
                byte[] returnPackage = new byte[length];
                fixed (byte* p = returnPackage)
                {
                    p[0] = 0x06;
                    p[1] = (byte)length;
                    p[2] = axisIndex;
                    p[3] = 0x10;

                    p[4] = 0x01;
                    short* pCircleNum = (short*)(p + (4 + 1));
                    int* pCoor = (int*)(pCircleNum + 1);
                    if (Axes[axisIndex].RotateMode > 0)
                    {
                        *pCircleNum = (short)(Axes[axisIndex].EncoderPulse / Axes[axisIndex].EncoderPPR);
                        *pCoor = (int)(Axes[axisIndex].EncoderPulse % Axes[axisIndex].EncoderPPR) * Axes[axisIndex].RotateMode * Axes[axisIndex].EncoderDirection;
                    }
                    else
                    {
                        *pCircleNum = (short)(Axes[axisIndex].MaxCircleNum - Axes[axisIndex].EncoderPulse / Axes[axisIndex].EncoderPPR);
                        *pCoor = (int)(Axes[axisIndex].EncoderPPR - Axes[axisIndex].EncoderPulse % Axes[axisIndex].EncoderPPR) * Axes[axisIndex].RotateMode * Axes[axisIndex].EncoderDirection;
                    }
                }
                readEncoderPackages.Enqueue(returnPackage);
            }
            return true;
        }

        /// <summary>
        /// In each port byte the low 7 bits select the port and the top bit gives the level. A set
        /// top bit on the latch port also selects rising-edge triggering; a clear one selects
        /// trailing-edge.
        /// </summary>
        private void ConfigLatch(int axisIndex, byte enablePort, byte latchPort, byte latchMode)
        {
            EncoderLatch latchConfigPackage = new EncoderLatch();
            latchConfigPackage.EnablePort = LatchPortInfo.CreateLatchPortInfo((byte)(enablePort & 0x7F));
            latchConfigPackage.EnableValue = false;
            if ((enablePort & 0x80) != 0)
            {
                latchConfigPackage.EnableValue = true;
            }
            latchConfigPackage.LatchPort = LatchPortInfo.CreateLatchPortInfo((byte)(latchPort & 0x7F));
            latchConfigPackage.LatchValue = false;
            latchConfigPackage.LatchMode = LatchMode.TrailingEdge;
            if ((latchPort & 0x80) != 0)
            {
                latchConfigPackage.LatchValue = true;
                latchConfigPackage.LatchMode = LatchMode.RisingEdge;
            }
            // Current port values are stored as the baseline, so CheckLatch reacts only to changes
            // made after this configuration.
            if (latchConfigPackage.EnablePort.Type == PortType.Input)
            {
                latchConfigPackage.EnablePortLastValue = latchConfigPackage.EnablePort.GetPortValue
                    (this.lastInMapPackage);
            }
            else
            {
                latchConfigPackage.EnablePortLastValue = latchConfigPackage.EnablePort.GetPortValue
                    (this.lastOutMapPackage);
            }
            if (latchConfigPackage.LatchPort.Type == PortType.Input)
            {
                latchConfigPackage.LatchPortLastValue = latchConfigPackage.LatchPort.GetPortValue
                    (this.lastInMapPackage);
            }
            else
            {
                latchConfigPackage.LatchPortLastValue = latchConfigPackage.LatchPort.GetPortValue
                    (this.lastOutMapPackage);
            }

            // Bit axisIndex of latchMode switches this axis to report both edges; for example,
            // mode 0x05 does this for axes 0 and 2.
            if (((int)Math.Pow(2, axisIndex) & latchMode) != 0)
            {
                latchConfigPackage.LatchMode = LatchMode.AllEdge;
            }
            // Replaces any latch configured earlier on this axis.
            this.Axes[axisIndex].Latcher = latchConfigPackage;
        }
        #endregion

        #region 填充OutMapPackage
        protected override unsafe bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            // The base result is ignored, and the base runs even for packets rejected below.
            base.OnReceive_DCMD_OUTMAP(package);
            // The minimum is (22 − 4) + 1 + 1 = 20 bytes, because the hold byte sits at index 19.
            if (package == null || package.Length < (22 - 4) + 0x01 + 1)
            {
                return false;
            }
            // Stored before parsing, so latch checks see this packet from now on.
            lastOutMapPackage = package;

            fixed (byte* pcur = package)
            {
                short* p1 = (short*)(pcur + 8);
                AVCs[0] = *p1;
            }

            int portStatus = 0;
            portStatus = package[10];
            for (int i = 0; i < Axes.Length; i++)
            {
                Axes[i].Enable = ((portStatus >> i) & 0x1) != 0;
            }
            portStatus = package[11];
            for (int i = 0; i < Axes.Length; i++)
            {
                Axes[i].ServoOn = ((portStatus >> i) & 0x1) != 0;
            }
            portStatus = package[12];
            for (int i = 0; i < Axes.Length; i++)
            {
                Axes[i].AlarmReset = ((portStatus >> i) & 0x1) != 0;
            }
            // Only one byte of output bits exists, so any OutPorts entries from index 8 onward are
            // always set false.
            portStatus = package[13];
            for (int i = 0; i < OutPorts.Length; i++)
            {
                OutPorts[i] = ((portStatus >> i) & 0x1) != 0;
            }

            portStatus = package[(22 - 4) + 0x01];
            for (int i = 0; i < 8; i++)
            {
                HoldPorts[i] = ((portStatus >> i) & 0x1) != 0;
            }

            return true;
        }
        #endregion

        protected override void OnControlPeriod()
        {
            // Steps run in a fixed order: apply one pulse package, send INMAP and feedback when
            // connected, check latches, then flush encoder replies.
            m_PeriodCount++;

            // uint.MaxValue marks a period in which no package was dequeued.
            uint curSN = uint.MaxValue;
            // 如果队列中有脉冲
            if (m_PulseQueue.Count > 0)
            {
                try
                {
                    var latestPackage = m_PulseQueue.Dequeue();

                    // A package without Pulses128 leaves the axes unchanged, but its serial number
                    // is still recorded.
                    if (latestPackage.Pulses128 != null)
                    {   // 更新轴的脉冲数
                        for (int j = 0; j < Axes.Length; j++)
                        {
                            Axes[j].SetCommandPulse128(latestPackage.Pulses128[j]);
                        }
                    }

                    curSN = latestPackage.SerialNo;
                    SaveSN(curSN);
                }
                catch (Exception)
                {
                    IsError = true;
                }
            }

            // Nothing is sent and lastInMapPackage is not refreshed while the upward write pipe is
            // down.
            if (UpPort.m_WritePipe != null && UpPort.m_WritePipe.IsConnected)
            {	// 向上 转发 轴接口板 状态信息
                byte[] inMapPackage = Transmit_UCMD_INMAP();
                lastInMapPackage = inMapPackage;
                if (!UpPort.Write(inMapPackage))
                {   // 记录丢失数据的数目
                    NumofLosingMessage++;
                }

                // 向上 转发 反馈信息
                if (curSN == uint.MaxValue)
                {
                    curSN = LastSendedSN;
                }
                else
                {
                    LastSendedSN = curSN;
                }
                byte[] fbPackage = Transmit_UCMD_FEEDBACK(curSN);

                if (!UpPort.Write(fbPackage))
                {
                    NumofLosingMessage++;
                }
            }
            CheckLatch();
            // Sending stops when EnsureUpWrite reports false. The package just dequeued is
            // dropped, and the rest wait for the next period.
            while (readEncoderPackages != null && readEncoderPackages.Count > 0)
            {
                byte[] package = readEncoderPackages.Dequeue();
                if (!EnsureUpWrite(package))
                {
                    break;
                }
            }
        }
        private void SaveSN(uint curSN)
        {
            m_ListSN.Add(curSN);
            // Keeps the newest 1000 serial numbers; RemoveAt(0) drops the oldest.
            if (m_ListSN.Count > 1000)
            {
                m_ListSN.RemoveAt(0);
            }
        }

        /// <summary>
        /// Each configured axis reads its enable port from the INMAP or OUTMAP buffer, depending on
        /// the port type, and counts as enabled when the value equals EnableValue.
        /// </summary>
        private void CheckLatch()
        {
            for (int i = 0; i < Axes.Length; i++)
            {
                Axis axis = Axes[i];
                if (axis.Latcher == null)
                {
                    continue;
                }

                bool enable = false;
                bool currEnablePortValue = false;
                if (axis.Latcher.EnablePort.Type == PortType.Input)
                {
                    currEnablePortValue = axis.Latcher.EnablePort.GetPortValue(lastInMapPackage);
                    enable = currEnablePortValue == axis.Latcher.EnableValue;
                }
                else
                {
                    currEnablePortValue = axis.Latcher.EnablePort.GetPortValue(lastOutMapPackage);
                    enable = currEnablePortValue == axis.Latcher.EnableValue;
                }
                // When the enable port has just switched to its active level, the latch port value
                // is taken as a fresh baseline and nothing is reported in this period.
                if (currEnablePortValue != axis.Latcher.EnablePortLastValue &&
                    enable)
                {
                    if (axis.Latcher.LatchPort.Type == PortType.Input)
                    {
                        axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                    }
                    else
                    {
                        axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                    }
                    axis.Latcher.EnablePortLastValue = currEnablePortValue;
                }
                else
                {
                    axis.Latcher.EnablePortLastValue = currEnablePortValue;
                    if (enable)
                    {
                        bool latchCurrValue = false;
                        if (axis.Latcher.LatchPort.Type == PortType.Input)
                        {
                            latchCurrValue = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                        }
                        else
                        {
                            latchCurrValue = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                        }
                        // A change from the baseline is reported when the mode is AllEdge or the
                        // new value equals LatchValue. For a rising-edge latch, false→true
                        // reports, while true→false only updates the baseline.
                        if (latchCurrValue != axis.Latcher.LatchPortLastValue)
                        {
                            axis.Latcher.LatchPortLastValue = latchCurrValue;
                            if (axis.Latcher.LatchMode == LatchMode.AllEdge ||
                                latchCurrValue == axis.Latcher.LatchValue)
                            {
                                byte[] package = GetLatchPackage(latchCurrValue, i);
                                EnsureUpWrite(package);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The 10-byte packet holds the type, the length, a 16-bit code of 0x1100 plus the axis
        /// index, the encoder pulse as an int at bytes 4–7, and the axis bit at byte 8 when edge is
        /// true. Only axes 0–4 get a code; other indexes leave bytes 2–3 zero.
        /// </summary>
        public unsafe byte[] GetLatchPackage(bool edge, int axisIndex)
        {
            byte[] package = new byte[10];
            fixed (byte* pCur = package)
            {
                *pCur = 0x06;
                pCur[1] = (byte)package.Length;

                ushort* pdata = (ushort*)(pCur + 2);
                switch (axisIndex)
                {
                    case 0:
                        *pdata = 0x1100;
                        break;
                    case 1:
                        *pdata = 0x1101;
                        break;
                    case 2:
                        *pdata = 0x1102;
                        break;
                    case 3:
                        *pdata = 0x1103;
                        break;
                    case 4:
                        *pdata = 0x1104;
                        break;
                }

                int* pCoor = (int*)(pCur + 4);
                *pCoor = (int)Axes[axisIndex].EncoderPulse;

                if (edge)
                {
                    pCur[8] = (byte)Math.Pow(2, axisIndex);
                }
            }
            return package;
        }

        #region 发送消息
        private unsafe byte[] Transmit_UCMD_FEEDBACK(uint sn)
        {
            // 反馈时间间隔
            byte[] package = new byte[10 + Axes.Length * 4 + 1];
            fixed (byte* pCur = package)
            {
                *pCur = (byte)(UCMD.UCMD_FEEDBACK);
                pCur[1] = (byte)package.Length;

                UInt32* pCountOfTime = (UInt32*)(pCur + 2);
                *pCountOfTime = m_PeriodCount;

                UInt32* pSN = pCountOfTime + 1;
                *pSN = sn;

                // 轴状态指示
                int* pAleady = (int*)(pCur + 1 + 1 + 4 + 4);
                // One int per axis starting at byte 10, holding the truncated EncoderPulse.
                for (int i = 0; i < Axes.Length; i++)
                {
                    pAleady[i] = (int)Axes[i].EncoderPulse;
                }
            }
            return package;
        }

        private unsafe byte[] Transmit_UCMD_INMAP()
        {
            // The size follows the in-map string length plus two bytes. Bytes 3–7 and 20–21 are
            // never written and stay zero.
            byte[] package = new byte[m_strInMap.Length + 2];

            fixed (byte* pCur = package)
            {
                *pCur = (byte)UCMD.UCMD_INMAP;
                pCur[1] = (byte)package.Length;

                // OR-ing works because a new array starts zeroed. Bit 0 is set when the down port
                // is connected; bit 1 is set when not in error.
                pCur[2] |= (byte)(DownPort.IsConnected ? 0x01 : 0x00);
                pCur[2] |= (byte)(IsError ? 0x00 : 0x02);

                // 电子手轮计数值 pCur + 8 到 pCur + 12 共 4 字节
                int* p1 = (int*)(pCur + 8);
                *p1 = HandWheels[0].Counter;
                pCur[12] = (byte)(HandWheels[0].Ratio);
                pCur[13] = (byte)(HandWheels[0].AxisNo);

                // 输入端口状态
                uint* p3 = (uint*)(pCur + 16);
                *p3 = 0;
                // Input i sets bit i of the 32-bit word at bytes 16–19, so 16 inputs use bits
                // 0–15.
                for (int i = 0; i < InPorts.Length; i++)
                {
                    if (InPorts[i])
                    {
                        (*p3) |= (uint)0x01 << i;
                    }
                }


                // 轴告警状态
                byte* pAlarm = pCur + 14;
                *pAlarm = 0;
                for (int i = 0; i < Axes.Length; i++)
                {
                    if (Axes[i].Alarm)
                    {
                        *pAlarm |= (byte)(0x01 << i);
                    }
                }

                // 轴原点信号
                pAlarm = pCur + 15;
                *pAlarm = 0;
                for (int i = 0; i < Axes.Length; i++)
                {
                    if (Axes[i].Zero)
                    {
                        *pAlarm |= (byte)(0x01 << i);
                    }
                }
                // Hold port i sets bit i of byte 22, matching the OUTMAP hold byte read at index
                // 19.
                byte* temp1 = pCur + 22;
                *temp1 = 0;
                for (int i = 0; i < 8; i++)
                {
                    if (HoldPorts[i])
                    {
                        *temp1 |= (byte)(0x01 << i);
                    }

                }
            }

            return package;
        }
        #endregion
    }
}
