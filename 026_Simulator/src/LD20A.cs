/*
 * Simulates a motion controller board whose host link runs through UpPort. Packets from the host
 * reach ProcessDownPackage and the OnReceive_ handlers, which queue pulse commands, decode the
 * output map and set up per-axis encoder latches. Each control period OnControlPeriod applies at
 * most one queued pulse package to the axes. It then sends an input-map packet and a feedback
 * packet upward, and CheckLatch emits a latch packet when a configured edge appears. ConfigLatch
 * and CheckLatch read port levels from lastInMapPackage and lastOutMapPackage, the shared byte
 * images of the latest packets in each direction.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// 实现LD20A(PCL6045)的驱动功能的模拟器
    /// </summary>
    internal class LD20A : ControllerSimulator
    {
        #region Public(IO)

        /// <summary>
        /// Input levels packed into the input map eight per byte, starting at byte 16, bit 0 first.
        /// </summary>
        public bool[] InPorts;
        /// <summary>
        /// Filled from bytes 13 to 15 of each output map, so at least 18 entries are written there.
        /// </summary>
        public bool[] OutPorts;
        public Axis[] Axes;
        /// <summary>
        /// Transmit_UCMD_INMAP reports only the first entry.
        /// </summary>
        public HandWheel[] HandWheels;
        /// <summary>
        /// AVCs[0] takes the signed 16-bit value at bytes 8 and 9 of each output map.
        /// </summary>
        public int[] AVCs;

        /// <summary>
        /// Pulse packages waiting to be applied: ProcessDownPackage adds them and OnControlPeriod
        /// takes out one per period.
        /// </summary>
        public Queue<PulsePackage> m_PulseQueue;
        /// <summary>
        /// Counts UpPort.Write calls that returned false, for whatever reason Write refused or
        /// failed.
        /// </summary>
        public uint NumofLosingMessage = 0;
        /// <summary>
        /// Byte images of the last input map sent and the last output map received; latch port
        /// levels are read from them, and each stays null until its first packet.
        /// </summary>
        private byte[] lastInMapPackage;
        private byte[] lastOutMapPackage;

        #endregion

        /// <summary>
        /// Sizes every I/O array from the arguments, creates one Axis per axis, and sizes the
        /// zero-pulse array that PulsePackage holds at type level to the axis count.
        /// </summary>
        public LD20A(int numofAxes, int numofInPorts, int numofOutPorts, int numofHandWheels, int numofAVCs)
        {
            // The maps the host's LD20A driver (055) declares.
            m_strInMap = "..2#114###.........\0";
            m_strOutMap = "..2#112#......\0";
            InPorts = new bool[numofInPorts];
            OutPorts = new bool[numofOutPorts];
            Axes = new Axis[numofAxes];
            for (int i = 0; i < numofAxes; i++)
                Axes[i] = new Axis();
            PulsePackage.m_ZeroPulses = new int[numofAxes];
            HandWheels = new HandWheel[numofHandWheels];
            AVCs = new int[numofAVCs];
            m_PulseQueue = new Queue<PulsePackage>();
            m_baseInfo.nNumofAxis = (byte)numofAxes;
            m_baseInfo.nControlPeroid = 1000;
            SetName("LD20A");
        }

        /// <summary>
        /// Reports run time, queue depth and error count, clamping each to its field: 300 queued
        /// packages report 255, and 70000 port errors report 65535.
        /// </summary>
        protected override unsafe void FillDynInfo(CONTROLLER_DYN_INFO_V1* p1)
        {
            p1->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000L;
            p1->nErrorCode = 0;
            int count = m_PulseQueue.Count;
            p1->nRemainedNccmdCount = (byte)(count > 255 ? 255 : count);
            int errorCount = UpPort.m_nNumofError;
            p1->nErrorCount = (ushort) (errorCount > ushort.MaxValue ? ushort.MaxValue : errorCount);
        }

        /// <summary>
        /// The base class gets first refusal, and only packets it leaves unhandled are examined
        /// here. The three pulse commands are queued for OnControlPeriod; any other command returns
        /// false.
        /// </summary>
        protected override bool ProcessDownPackage(byte[] package)
        {
            bool ret = base.ProcessDownPackage(package);
            if (ret) return ret;
            DCMD cmd = (DCMD)package[0];
            switch (cmd)
            {
                case DCMD.DCMD_ZEROPULSE:
                case DCMD.DCMD_PULSE:
                case DCMD.DCMD_PULSE128:
                    try
                    {
                        m_PulseQueue.Enqueue(new PulsePackage(Axes.Length, package));
                    }
                    catch (Exception e)
                    {
                        // A package that fails to parse is reported and flags the simulator as in
                        // error, but the packet still counts as handled below.
                        Program.ErrorHandler(e.Message);
                        this.IsError = true;
                    }
                    ret = true; 
                    break;
                default:
                    ret = false;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Acts only after the base handler accepts the packet, reading a 16-bit subcommand at
        /// bytes 2 and 3. Only the all-axes latch code and the eight codes from PnExt_Latch_0
        /// upward reach ProcessLatchPackage; any other code returns false.
        /// </summary>
        protected override unsafe bool OnReceive_DCMD_APPINFO(byte[] package)
        {
            if (!base.OnReceive_DCMD_APPINFO(package)) return false;
            // Command, length and the two-byte subcommand must all be present.
            if (package == null || package.Length < 1 + 1 + 2/*cmd*/) return false;
            CMD_APPINFO cmd;
            fixed (byte* p = package)
            {
                cmd = (CMD_APPINFO)(*(UInt16*)(p + 2));
            }
            bool ret = false;
            if (cmd == CMD_APPINFO.Pnn_Latch_All || cmd >= CMD_APPINFO.PnExt_Latch_0 && cmd <= CMD_APPINFO.PnExt_Latch_0 + 7) ret = ProcessLatchPackage(package);
            return ret;
        }

        /// <summary>
        /// Configures latches from a latch packet, either for every axis or for one channel, and
        /// returns false when the packet is too short or names a channel outside the axes.
        /// </summary>
        protected virtual bool ProcessLatchPackage(byte[] package)
        {
            if (package[2] == (byte)CMD_APPINFO.Pnn_Latch_All)
            {
                // The all-axes form holds an enable and a latch port byte per axis from byte 4,
                // then a channel byte. With 4 axes that is at least 13 bytes, and a length of
                // exactly 14 adds a mode mask read from byte 12.
                if (package.Length < 1 + 1 + 2/*cmd*/ + 2 * Axes.Length/*enable,latch*/ + 1/*chn*/) return false;
                bool existLatchMode = package.Length == 1 + 1 + 2/*cmd*/ + 2 * Axes.Length/*enable,latch*/ + 1/*chn*/ + 1;
                byte all = 0;
                if (existLatchMode) all = package[1 + 1 + 2/*cmd*/ + 2 * Axes.Length];
                for (int i = 0; i < Axes.Length; i++)
                {
                    byte enablePortNo = package[1 + 1 + 2/*cmd*/ + i * 2];
                    byte latchPortNo = package[1 + 1 + 2/*cmd*/ + i * 2 + 1];
                    ConfigLatch(i, enablePortNo, latchPortNo, all);
                }
            }
            else if (package.Length < 7) return false;
            else
            {
                // The single-channel form needs at least 7 bytes: a port pair at bytes 4 and 5,
                // plus a mode byte at 6 only when the packet is exactly 8 bytes long.
                bool existLatchMode = package.Length == 8;
                byte all = 0;
                if (existLatchMode) all = package[1 + 1 + 2/*cmd*/ + 2/*enable,latch*/];
                byte enablePortNo = package[1 + 1 + 2/*cmd*/ + 0 /**2 = 0*/];
                byte latchPortNo = package[1 + 1 + 2/*cmd*/ + 0 * 2 + 1];
                // The axis index is taken from byte 2 and must be below the axis count.
                byte chn = package[2];
                if (chn >= Axes.Length) return false;
                ConfigLatch(chn, enablePortNo, latchPortNo, all);
            }
            return true;
        }

        /// <summary>
        /// Builds a new EncoderLatch for one axis. In each port byte the low seven bits go to
        /// LatchPortInfo.CreateLatchPortInfo and bit 7 gives the active level, so an enable byte of
        /// 0x85 passes 5 and selects active high. Starting levels are sampled from the last map
        /// images, so CheckLatch reacts only to later changes. Bit axisIndex of latchMode switches
        /// that axis to AllEdge: a mask of 0x05 does this for axes 0 and 2.
        /// </summary>
        private void ConfigLatch(int axisIndex, byte enablePort, byte latchPort, byte latchMode)
        {
            EncoderLatch encoderLatch = new EncoderLatch();
            // 得到enablePort
            encoderLatch.EnablePort = LatchPortInfo.CreateLatchPortInfo(enablePort & 0x7f);
            encoderLatch.EnableValue = false;  
            // 得到EnableValue
            if ((enablePort & 128) != 0) encoderLatch.EnableValue = true;  // 0表示低电平，1表示高电平。
            // 得到LatchPort
            encoderLatch.LatchPort = LatchPortInfo.CreateLatchPortInfo(latchPort & 0x7f);
            encoderLatch.LatchValue = false;  

            // 得到limitValue并反推出LatchMode
            encoderLatch.LatchMode = LatchMode.TrailingEdge;
            // Bit 7 of the latch byte selects a rising edge with LatchValue true; when it is clear
            // the latch stays trailing edge with LatchValue false.
            if ((latchPort & (byte)0x80) != 0) 
            {
                encoderLatch.LatchValue = true;
                encoderLatch.LatchMode = LatchMode.RisingEdge;
            }
                

            // 设置EnableValueLastVale
            if (encoderLatch.EnablePort.Type == PortType.Input)
                encoderLatch.EnablePortLastValue = encoderLatch.EnablePort.GetPortValue(this.lastInMapPackage);
            else
                encoderLatch.EnablePortLastValue = encoderLatch.EnablePort.GetPortValue(this.lastOutMapPackage);

            // 设置LimitValueLastVale
            if (encoderLatch.LatchPort.Type == PortType.Input)
                encoderLatch.LatchPortLastValue = encoderLatch.LatchPort.GetPortValue(this.lastInMapPackage);
            else
                encoderLatch.LatchPortLastValue = encoderLatch.LatchPort.GetPortValue(this.lastOutMapPackage);

            // 反推出LatchMode
            if ((latchMode & (byte)(System.Math.Pow(2, axisIndex))) != 0) encoderLatch.LatchMode = LatchMode.AllEdge;

            // Replaces any latch previously set for this axis; CheckLatch uses it from the next
            // period.
            Axes[axisIndex].Latcher = encoderLatch;
        }

        /// <summary>
        /// Decodes an output map of at least 16 bytes. Bytes 10, 11 and 12 carry one bit per axis
        /// for enable, servo-on and alarm reset; bytes 13 to 15 set OutPorts 0 to 17. The base
        /// handler's result is ignored, so the return value reflects only the length check.
        /// </summary>
        protected override unsafe bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            base.OnReceive_DCMD_OUTMAP(package);

            if (package == null || package.Length < 16) return false;

            // The array is kept by reference for the latch checks before any field is decoded.
            lastOutMapPackage = package;

            fixed (byte* p = package)
            {
                short* pi = (short*)(p + 8);
                AVCs[0] = *pi;
            }

            int values = 0;

            values = (int)package[10];
            for (int i = 0; i < Axes.Length; i++)
            {
                Axes[i].Enable = (values >> i & 0x1) != 0;
            }
            values = (int)package[11];
            for (int i = 0; i < Axes.Length; i++)
            {
                Axes[i].ServoOn = (values >> i & 0x1) != 0;
            }
            values = (int)package[12];
            for (int i = 0; i < Axes.Length; i++)
            {
                Axes[i].AlarmReset = (values >> i & 0x1) != 0;
            }
            values = (int)package[13];
            for (int i = 0; i < 8; i++)
            {
                OutPorts[i] = (values >> i & 0x1) != 0;
            }
            values = (int)package[14];
            for (int i = 0; i < 8; i++)
            {
                OutPorts[8 + i] = (values >> i & 0x1) != 0;
            }
            values = (int)package[15];
            for (int i = 0; i < 2; i++)
            {
                OutPorts[16 + i] = (values >> i & 0x1) != 0;
            }
            
            return true;
        }
               
        /// <summary>
        /// Feedback packet: command, total length, period counter, the serial number of the package
        /// applied, and one 32-bit encoder count per axis. The trailing byte is left for the CRC
        /// that UpPort.Write fills in. With 4 axes it is 27 bytes.
        /// </summary>
        private unsafe byte[] Transmit_UCMD_FEEDBACK(uint sn)
        {
            byte[] package = new byte[1 + 1 + 4 + 4 + Axes.Length * 4 + 1];
            fixed (byte* p = package)
            {
                *p = (byte)UCMD.UCMD_FEEDBACK;
                *(p + 1) = (byte)package.Length;
                *(UInt32*)(p + 1 + 1) = m_PeriodCount;
                *(UInt32*)(p + 1 + 1 + 4) = sn;
                Int32* pi = (Int32*)(p + 1 + 1 + 4 + 4);
                for (int i = 0; i < Axes.Length; i++)
                {
                    *(pi + i) = (Int32)Axes[i].EncoderPulse;
                }
            }

            return package;
        }

        /// <summary>
        /// Input map, sized to the declared map string plus two header bytes. Byte 2 holds status:
        /// bit 0 is set while DownPort is connected, bit 1 while there is no error. Bytes 8 to 11
        /// carry the first hand wheel's counter, and bytes 12 and 13 its ratio and axis number.
        /// </summary>
        private unsafe byte[] Transmit_UCMD_INMAP()
        {
            byte[] package = new byte[m_strInMap.Length + 2/*头*/];
            fixed (byte* p = package)
            {
                *p = (byte)UCMD.UCMD_INMAP;
                *(p + 1) = (byte)package.Length;
                *(p + 2) = (byte)(*(p + 2) | (DownPort.IsConnected ? 0x1 : 0));
                *(p + 2) = (byte)(*(p + 2) | (IsError ? 0 : 0x2));

                int* pi = (int*)(p + 8);
                                                
                *pi = this.HandWheels[0].Counter;
                *(p + 12) = (byte)this.HandWheels[0].Ratio;
                *(p + 13) = (byte)this.HandWheels[0].AxisNo;
                
                // With 20 inputs this fills bytes 16, 17 and 18, the last holding four bits.
                byte* pb = &p[16];//InPorts
                *pb = 0;
                for (int i = 0; i < InPorts.Length;)
                {
                    *pb = 0;
                    for (int j = 0; j < 8 && i < InPorts.Length; j++, i++)
                    {
                        if (InPorts[i])
                            *pb += (byte)(1 << j);
                    }
                    pb++;
                }

                pb = &p[14];
                *pb = 0;//port2 报警电平
                // Byte 14 gets one alarm bit per axis and byte 15 one zero bit per axis, axis 0 in
                // bit 0.
                for (int i = 0; i < Axes.Length; i++)
                    if (Axes[i].Alarm) *pb += (byte)(1 << i); 
                
                pb++;
                *pb = 0;//port3 零位电平
                for (int i = 0; i < Axes.Length; i++)
                    if (Axes[i].Zero) *pb += (byte)(1 << i);
            }

            return package;
        }

        /// <summary>
        /// Advances the period counter and applies at most one queued package. While the upward
        /// pipe is connected it sends the input map and then the feedback packet, and it checks
        /// latches last.
        /// </summary>
        protected override void OnControlPeriod()
        {
            m_PeriodCount++;
            // UInt32.MaxValue marks that no package was applied this period.
            uint currentSN = UInt32.MaxValue;
            if (m_PulseQueue.Count > 0)
            {
                try
                {
                    PulsePackage p = m_PulseQueue.Dequeue();
                    // A package whose Pulses128 is null still advances the serial number but
                    // leaves the axes' command pulses unchanged.
                    if (p.Pulses128 != null)
                    {
                        for (int i = 0; i < Axes.Length; i++)
                        {
                            Axes[i].SetCommandPulse128(p.Pulses128[i]);
                        }
                    }
                    currentSN = p.SerialNo;
                    this.SaveSN(currentSN);
                }
                catch (Exception) { IsError = true; }
            }
            if (UpPort.m_WritePipe != null && UpPort.m_WritePipe.IsConnected)
            {
                byte[] pack = this.Transmit_UCMD_INMAP();
                // Stored before CheckLatch runs so latches see the levels just reported; when the
                // pipe is not connected the previous image stays in use.
                this.lastInMapPackage = pack;
                if (!UpPort.Write(pack)) NumofLosingMessage++;
                // With the queue empty, feedback repeats the last serial number sent, so the host
                // keeps seeing the same value until a new package is applied.
                if (currentSN == UInt32.MaxValue) currentSN = LastSendedSN;
                else LastSendedSN = currentSN;
                pack = Transmit_UCMD_FEEDBACK(currentSN);
                if (!UpPort.Write(pack)) NumofLosingMessage++;
            }

            // 检查锁存器
            this.CheckLatch();
        }

        /// <summary>
        /// Incremented once per period and sent in every feedback packet.
        /// </summary>
        private uint m_PeriodCount = 0;
        private uint LastSendedSN = 0;
        /// <summary>
        /// Serial numbers of the last 1000 applied packages; SaveSN drops the oldest once the count
        /// passes 1000.
        /// </summary>
        public List<UInt32> m_ListSN = new List<uint>();
        private void SaveSN(uint curSN)
        {
            m_ListSN.Add(curSN);
            if (m_ListSN.Count > 1000) m_ListSN.RemoveAt(0);
        }

        // 判断锁存器的条件是否满足
        private void CheckLatch()
        {
            // When the enable port has just changed to its active level, the latch port level is
            // only recorded as the baseline, so nothing fires that period. Otherwise, while enable
            // is active, a change on the latch port fires if the mode is AllEdge or the new level
            // equals LatchValue. In RisingEdge mode, false to true fires, while true to false only
            // updates the baseline.
            for (int k = 0; k < Axes.Length; k++)
            {
                Axis curAxis = Axes[k];
                if (curAxis.Latcher != null)
                {
                    // 得到Enable端口的电平
                    bool accessEvent = false;
                    bool enCurrValue = false;  
                    if (curAxis.Latcher.EnablePort.Type == PortType.Input)
                    {
                        enCurrValue = curAxis.Latcher.EnablePort.GetPortValue(this.lastInMapPackage);
                        accessEvent = (enCurrValue == curAxis.Latcher.EnableValue);
                    }
                    else
                    {
                        enCurrValue = curAxis.Latcher.EnablePort.GetPortValue(this.lastOutMapPackage);
                        accessEvent = (enCurrValue == curAxis.Latcher.EnableValue);
                    }

                    // 判断是否有关使能
                    bool enableChanged = enCurrValue != curAxis.Latcher.EnablePortLastValue;

                    // 检测Limit端口是否有合适的匹配事件
                    if (enableChanged && accessEvent)  //有关使能动作
                    {
                        // 保存使能当前值
                        curAxis.Latcher.EnablePortLastValue = enCurrValue;

                        // 得到当前Limit端口的值
                        bool limitCurrValue = false;
                        if (curAxis.Latcher.LatchPort.Type == PortType.Input)
                            limitCurrValue = curAxis.Latcher.LatchPort.GetPortValue(this.lastInMapPackage);
                        else
                            limitCurrValue = curAxis.Latcher.LatchPort.GetPortValue(this.lastOutMapPackage);
                        // The baseline taken when enable becomes active ensures only edges after
                        // enabling are counted.
                        curAxis.Latcher.LatchPortLastValue = limitCurrValue;
                       
                    }
                    else // 使能没动作就直接检测LatchLimit端口
                    {
                        // 保存使能当前值
                        curAxis.Latcher.EnablePortLastValue = enCurrValue;

                        // 必须使能，后检查Limit动作
                        if (accessEvent)
                        {
                            // 得到当前Limit端口的值
                            bool limitCurrValue = false;
                            if (curAxis.Latcher.LatchPort.Type == PortType.Input)
                                limitCurrValue = curAxis.Latcher.LatchPort.GetPortValue(this.lastInMapPackage);
                            else
                                limitCurrValue = curAxis.Latcher.LatchPort.GetPortValue(this.lastOutMapPackage);
                           
                            // 判断是否有关Limit动作
                            if (limitCurrValue != curAxis.Latcher.LatchPortLastValue)
                            {
                                curAxis.Latcher.LatchPortLastValue = limitCurrValue;
                                // 判断是否和情期望值匹配
                                if (curAxis.Latcher.LatchMode == LatchMode.AllEdge || limitCurrValue == curAxis.Latcher.LatchValue)
                                {
                                    // 振荡器动作，且存在使能与Limit
                                    byte[] package = this.GetLatchPackage(limitCurrValue, k);
                                    this.EnsureUpWrite(package);
                                }
                            }                            
                        }

                    }// 没有使能动作       

                        
                }// End Lacher != null
            }// End Axis for
        }// End CheckLatch

        /// <summary>
        /// Ten-byte latch report: command, length, the axis's PnExt_Latch code at bytes 2 and 3,
        /// its encoder count at bytes 4 to 7, a mode byte at 8 and a trailing CRC byte. Only axes 0
        /// to 4 receive a latch code; for other indexes bytes 2 and 3 stay zero.
        /// </summary>
        public unsafe byte[] GetLatchPackage(bool edge, int axisIndex)
        {
            byte[] package = new byte[1 + 1 + 2 + 4 + 1 + 1]; // UCMD_INTERNAL_CMD + LEN + PnExt_Latch_n + position + mode(byte) + crc
            fixed (byte* p = package)
            {
                *p = (byte)UCMD.UCMD_INTERNAL_CMD;
                *(p + 1) = (byte)package.Length;
                UInt16* pS = (UInt16*)(p + 2);

                switch (axisIndex)
                {
                    case 0:
                        *pS = (UInt16)CMD_APPINFO.PnExt_Latch_0;
                        break;
                    case 1:
                        *pS = (UInt16)CMD_APPINFO.PnExt_Latch_1;
                        break;
                    case 2:
                        *pS = (UInt16)CMD_APPINFO.PnExt_Latch_2;
                        break;
                    case 3:
                        *pS = (UInt16)CMD_APPINFO.PnExt_Latch_3;
                        break;
                    case 4:
                        *pS = (UInt16)CMD_APPINFO.PnExt_Latch_4;
                        break;
                }          
                
                int* pi = (int*)(p + 4);
                *pi = (int)Axes[axisIndex].EncoderPulse;
                
                // A true edge writes the axis bit, 0x08 for axis 3; otherwise the mode byte stays
                // zero.
                if (edge)
                    *(p + 8) = (byte)System.Math.Pow(2, axisIndex);  // 控制哪路触发锁存,只能同时触发一路
            }

            return package;
        }
    }
}
