/*
 * Simulates a motion controller that takes command packages from a host and answers with status
 * packages once per control period. Incoming packages pass through ProcessDownPackage and the
 * APPINFO handlers. Pulse commands are queued in m_PulseQueue and bus-servo commands in
 * m_MIIQueue. Encoder reads become ready replies in readEncoderPackages, latch setups are attached
 * to axes, and output maps update axis and port flags. OnControlPeriod then takes at most one
 * pulse package and one servo command per period and writes the status, input map, feedback, servo
 * feedback, latch and encoder packets through UpPort. The bus-servo init package sets
 * ActNum_OfAxis, which pulse packages are built with, and fills sortedServos, which servo commands
 * and encoder reads index; lastInMapPackage and lastOutMapPackage are shared by latch setup and
 * latch checking.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace Simulator
{
    class Lambda : ControllerSimulator
    {
        /// <summary>
        /// type of servo;
        /// </summary>
        public ServoType servoType { get; set; }

        #region other fields
        /// <summary>
        /// 2byte map; 16 bits + 16 bits;
        /// </summary>
        public bool[] InPorts;

        /// <summary>
        /// 2byte map; 16 bits + 16 bits;
        /// </summary>
        public bool[] OutPorts;

        /// <summary>
        /// 16bit map;
        /// </summary>
        public bool[] HoldCmd;

        /// <summary>
        /// 20byte;
        /// </summary>
        public bool[] FollowCtrl;

        /// <summary>
        /// 24bytes;
        /// </summary>
        public Axis[] Axes;

        /// <summary>
        /// 2;
        /// </summary>
        public HandWheel[] HandWheels;   

        /// <summary>
        /// Only element 0 is written, from bytes 8–9 of each output map.
        /// </summary>
        public int[] AVCs;
        /// <summary>
        /// 控制周期
        /// </summary>
        public int CYCLEs;

        /// <summary>
        /// 上报的轴数
        /// </summary>
        public int ActNum_OfAxis;

        /// <summary>
        /// ProcessDownPackage fills this with pulse commands and OnControlPeriod removes one per
        /// period, so its count is the backlog that FillDynInfo reports.
        /// </summary>
        public Queue<PulsePackage> m_PulseQueue;

        /// <summary>
        /// Incremented each time UpPort.Write returns false in OnControlPeriod.
        /// </summary>
        public uint NumofLosingMessage;
        /// <summary>
        /// 记录最新的EtherCat状态反馈字包
        /// </summary>
        private byte[] lastInMapPackage = null;
        /// <summary>
        /// Holds the latest output map from the host. Together with lastInMapPackage, the latest
        /// input map built for sending, it is where ConfigLatch and CheckLatch read port levels.
        /// Both stay null until the first map of their kind.
        /// </summary>
        private byte[] lastOutMapPackage = null;

        #region latch order mgr

        /// <summary>
        /// Incremented once per control period and written into every feedback packet.
        /// </summary>
        private uint m_PeriodCount;
        /// <summary>
        /// This serial number is sent again in feedback on periods with no new pulse package.
        /// </summary>
        private uint LastSendedSN;
        /// <summary>
        /// Holds the serial numbers of dequeued pulse packages; SaveSN trims it to the newest 1000.
        /// </summary>
        public List<uint> m_ListSN;
        #endregion

        #region MIISERVO
        /// <summary>
        /// 父站抬上来的伺服ID列表
        /// </summary>
        private List<byte> servoIDList = new List<byte>();
        /// <summary>
        /// 通讯跨度以父站下发列表定义顺序进行排序；
        /// </summary>
        private List<MIIServo> sortedServos = new List<MIIServo>();
        /// <summary>
        /// Holds at most 24 servos, each bound to an axis by AddServo; Create_MII_STATUS_PACKAGE
        /// reads them by list position.
        /// </summary>
        public List<MIIServo> servos = new List<MIIServo>();
        /// <summary>
        /// Holds parsed servo commands until OnControlPeriod answers them, one per period, while
        /// the up pipe is connected.
        /// </summary>
        public Queue<M2DownPackage> m_MIIQueue;
        /// <summary>
        /// Holds encoder replies waiting to be sent at the end of a control period; the queue is
        /// created on the first read request.
        /// </summary>
        private Queue<byte[]> readEncoderPackages;
        #endregion
        #endregion

        /// <summary>
        /// Reports time as m_nTimerInterval × m_nTimerCount × 1000 and clamps counts to the width
        /// of their fields: 300 queued pulse packages are reported as 255, and 70000 send errors as
        /// 65535.
        /// </summary>
        protected unsafe override void FillDynInfo(CONTROLLER_DYN_INFO_V1* p1)
        {
            p1->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000L;
            p1->nErrorCode = 0;
            int queueCount = m_PulseQueue.Count;
            p1->nRemainedNccmdCount = queueCount > 255 ? (byte)255 : (byte)queueCount;
            int sendError = UpPort.m_nNumofError;
            p1->nErrorCount = sendError > 65535 ? (ushort)65535 : (ushort)sendError;

        }
        #region Down Process
        /// <summary>
        /// The base class gets first claim on the package. Otherwise pulse commands are queued here
        /// and anything left is tried as a bus-servo package, so false means no handler took it.
        /// </summary>
        protected override bool ProcessDownPackage(byte[] package)
        {
            bool isProcessed = base.ProcessDownPackage(package);
            if (isProcessed) return isProcessed;
            DCMD cmd = (DCMD)package[0];

            switch (cmd)
            {
                case DCMD.DCMD_ZEROPULSE:
                case DCMD.DCMD_PULSE:
                case DCMD.DCMD_PULSE128:
                    try
                    {
                        // PulsePackage is built with the current ActNum_OfAxis, which
                        // ProcessInitPackage sets. If construction throws, the error is reported
                        // and IsError is set, yet the package still counts as processed.
                        m_PulseQueue.Enqueue(new PulsePackage(ActNum_OfAxis, package));
                    }
                    catch (Exception ex)
                    {
                        Program.ErrorHandler(ex.Message);
                        this.IsError = true;
                    }
                    isProcessed = true;
                    break;

                default:
                    isProcessed = false;
                    break;
            }
            if (!isProcessed)
            {
                isProcessed = this.ProcessDownMIIPackage(package);
            }
            return isProcessed;
        }

        /// <summary>
        /// Runs only when the base accepts the APPINFO package. The 4-byte minimum covers the
        /// two-byte command code, read at offsets 2–3 in machine byte order.
        /// </summary>
        protected unsafe override bool OnReceive_DCMD_APPINFO(byte[] package)
        {
            if (!base.OnReceive_DCMD_APPINFO(package)) return false;
            if (package.Length < 4) return false;

            CMD_APPINFO cmd;
            fixed (byte* p = package)
            {
                cmd = (CMD_APPINFO)(*(UInt16*)(p + 2));
            }

            bool isProcessed = false;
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
                case CMD_APPINFO.Pnn_Latch_Axis8:
                case CMD_APPINFO.Pnn_Latch_Axis9:
                case CMD_APPINFO.Pnn_Latch_Axis10:
                case CMD_APPINFO.Pnn_Latch_Axis11:
                case CMD_APPINFO.Pnn_Latch_Axis12:
                case CMD_APPINFO.Pnn_Latch_Axis13:
                case CMD_APPINFO.Pnn_Latch_Axis14:
                case CMD_APPINFO.Pnn_Latch_Axis15:
                    isProcessed = ProcessLatchPackage(package);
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
                case CMD_APPINFO.Pnn_ReadEncoder_Axis8:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis9:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis10:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis11:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis12:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis13:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis14:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis15:


                    isProcessed = ProcessReadEncoderPackage_MII(package);
                    break;
            }

            // Codes matching no case here, and latch packages that ProcessLatchPackage rejects as
            // too short, fall through to the bus-servo APPINFO handler.
            if (!isProcessed)
            {
                isProcessed = OnReceive_DCMD_MII_APPINFO(package);
            }

            return isProcessed;
        }

        /// <summary>
        /// 多轴锁存处理;
        /// </summary>
        /// <param name="package">相应数据;</param>
        /// <returns></returns>
        protected virtual bool ProcessLatchPackage(byte[] package)
        {
            // 多轴锁存处理
            byte cmd = package[2];
            // Bytes 2 and 3 are the two bytes of the command code that OnReceive_DCMD_APPINFO
            // read.
            byte valueType = package[3];

            // In the multi-axis form, the four header bytes are followed by an enable byte and a
            // latch byte per axis, then one more byte, optionally preceded by a filter byte.
            if (cmd == 0x11 && valueType == 0)
            {
                // 多轴
                if (package.Length < 4 + 2 * this.Axes.Length + 1)
                    return false;

                // With 16 axes the minimum length is 37, and a length of exactly 38 means byte 36
                // carries the all-edge filter; any other length leaves the filter at zero.
                bool tagFilter = package.Length == (4 + 2 * this.Axes.Length + 2);
                UInt16 modeFilter = 0;
                if (tagFilter)
                {
                    modeFilter = package[4 + 2 * this.Axes.Length];
                }
                // Every axis gets the same filter byte; ConfigLatch picks out the bit for each
                // axis.
                for (int i = 0; i < this.Axes.Length; i++)
                {
                    byte enablePort = package[4 + 2 * i];
                    byte latchPort = package[4 + 2 * i + 1];

                    this.ConfigLatch(i, enablePort, latchPort, modeFilter);
                }
            }
            else
            {
                // In the single-axis form the enable port is in byte 4 and the latch port in byte
                // 5. Byte 6 is read as the filter only when the package is exactly 8 bytes long.
                if (package.Length < 8)
                    return false;

                bool tagFilter = package.Length == 8;
                UInt16 modeFilter = 0;
                if (tagFilter)
                {
                    modeFilter = package[6];
                }
                byte enablePort = package[4];
                byte latchPort = package[5];
                // The axis index is taken from byte 2, which is part of the command code.
                int axisIndex = package[2];

                this.ConfigLatch(axisIndex, enablePort, latchPort, modeFilter);
            }
            return true;
        }

        /// <summary>
        /// Each port byte packs the port selector in its low 7 bits and the level in bit 7. For
        /// example, enable 0x85 selects port 5 with active level high. Latch 0x03 selects port 3
        /// and latches on the change to low, while 0x83 latches on the change to high.
        /// </summary>
        private void ConfigLatch(int axisIndex, byte enablePort, byte latchPort, UInt16 latchMode)
        {
            EncoderLatch latcher = new EncoderLatch();
            latcher.EnablePort = LatchPortInfo.CreateLatchPortInfo((byte)((int)enablePort & 0x7F));
            latcher.EnableValue = false;
            if ((enablePort & 0x80) != 0) latcher.EnableValue = true;

            latcher.LatchPort = LatchPortInfo.CreateLatchPortInfo((byte)((int)latchPort & 0x7F));
            latcher.LatchValue = false;
            latcher.LatchMode = LatchMode.TrailingEdge;

            if ((latchPort & 0x80) != 0)
            {
                latcher.LatchValue = true;
                latcher.LatchMode = LatchMode.RisingEdge;
            }

            // Seeds the last-seen levels from the newest maps, so the first CheckLatch compares
            // against the present level instead of reporting an edge at once.
            if (latcher.EnablePort.Type == PortType.Input)
                latcher.EnablePortLastValue = latcher.EnablePort.GetPortValue(this.lastInMapPackage);
            else
                latcher.EnablePortLastValue = latcher.EnablePort.GetPortValue(this.lastOutMapPackage);

            if (latcher.LatchPort.Type == PortType.Input)
                latcher.LatchPortLastValue = latcher.LatchPort.GetPortValue(this.lastInMapPackage);
            else
                latcher.LatchPortLastValue = latcher.LatchPort.GetPortValue(this.lastOutMapPackage);

            // A set filter bit for this axis overrides the edge choice with AllEdge; filter 0x05
            // makes axes 0 and 2 latch on both edges.
            if ((latchMode & (byte)(Math.Pow(2, axisIndex))) != 0)
                latcher.LatchMode = LatchMode.AllEdge;

            // Replaces any latch already configured on this axis.
            this.Axes[axisIndex].Latcher = latcher;
        }
        #endregion

        #region UP PROCESS

        /// <summary>
        /// Stores the map for latch checks and decodes fixed byte positions, so the package needs
        /// at least 22 bytes. Bytes 8–9 go to AVCs[0], and bytes 10–12 hold the enable, servo-on
        /// and alarm-reset bits of the low axes. Bytes 13 and 17–18 hold output ports 0–17, bytes
        /// 14–16 the same axis bits for axes 8 and up, 19–20 the hold bits and 21 the
        /// follow-control bits.
        /// </summary>
        protected unsafe override bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            base.OnReceive_DCMD_OUTMAP(package);

            this.lastOutMapPackage = package;

            int value = 0;

            value = package[13];
            fixed (byte* pByte = package)
            {
                UInt16* p0 = (UInt16*)(pByte + 8);
                this.AVCs[0] = (*p0);
            }



            value = package[10];
            // Byte 10 covers only the first half of the axes: with 16 axes, bits 0–7 set Enable of
            // axes 0–7.
            for (int i = 0; i < (this.Axes.Length / 2); i++)
            {
                this.Axes[i].Enable = (((value >> i) & 0x01) != 0);
            }

            value = package[11];
            // For axes 8 and up, value >> i is zero, so the loops over bytes 10–12 clear their
            // flags. The later loops over bytes 14–16 set them again, which is why that order must
            // stay.
            for (int i = 0; i < this.Axes.Length; i++)
            {
                this.Axes[i].ServoOn = (((value >> i) & 0x01) != 0);
            }

            value = package[12];
            for (int i = 0; i < this.Axes.Length; i++)
            {
                this.Axes[i].AlarmReset = (((value >> i) & 0x01) != 0);
            }

            // 16-23
            value = package[13];
            for (int i = 0; i < 8; i++)// byte 13为(16,23) 
            {
                this.OutPorts[i] = (((value >> i) & 0x01) != 0);
            }

            value = package[14];
            // Bit k of byte 14 maps to axis 8 + k.
            for (int i = 8; i < this.Axes.Length; i++) // 伺服15-8
            {
                this.Axes[i].Enable = (((value >> i - 8) & 0x01) != 0);
            }

            value = package[15];
            for (int i = 8; i < this.Axes.Length; i++)
            {
                this.Axes[i].ServoOn = (((value >> i - 8) & 0x01) != 0);
            }

            value = package[16];
            for (int i = 8; i < this.Axes.Length; i++)
            {
                this.Axes[i].AlarmReset = (((value >> i - 8) & 0x01) != 0);
            }

            value = package[17];
            for (int i = 0; i < 8; i++)
            {
                this.OutPorts[8 + i] = (((value >> i) & 0x01) != 0);
            }

            // Only bits 0–1 of byte 18 are used, giving OutPorts 16 and 17.
            value = package[18];
            for (int i = 0; i < 2; i++)
            {
                this.OutPorts[16 + i] = (((value >> i) & 0x01) != 0);
            }

            value = package[19];
            for (int i = 0; i < 8; i++)
            {
                this.HoldCmd[i] = (((value >> i) & 0x01) != 0);
            }

            value = package[20];
            for (int i = 0; i < 8; i++)
            {
                this.HoldCmd[8 + i] = (((value >> i) & 0x01) != 0);
            }

            value = package[21];
            for (int i = 0; i < 8; i++)
            {
                this.FollowCtrl[i] = (((value >> i) & 0x01) != 0);
            }



            return true;
        }


        /// <summary>
        /// The layout is 0x20, the total length, m_PeriodCount at byte 2, the serial number at byte
        /// 6, one encoder count per axis from byte 10, and a final zero byte. 16 axes give 2 + 8 +
        /// 64 + 1 = 75 bytes. The length byte holds values only up to 255, which is reached at 61
        /// axes.
        /// </summary>
        private unsafe byte[] Transmit_UCMD_FEEDBACK(uint sn)
        {
            int axisNum = this.Axes.Length;
            int len = 2 + 8 + 4 * axisNum + 1;
            byte[] pkt = new byte[len];
            fixed (byte* p = pkt)
            {
                p[0] = 0x20;
                p[1] = (byte)(pkt.Length);

                uint* p0 = (uint*)(p + 2);
                (*p0) = this.m_PeriodCount;
                p0[1] = sn;
                int* p1 = (int*)(p + 10);
                for (int i = 0; i < axisNum; i++)
                {
                    p1[i] = (int)this.Axes[i].EncoderPulse;
                }
            }

            return pkt;
        }

        /// <summary>
        /// The size comes from m_strInMap plus two, and fields are written at fixed offsets up to
        /// byte 24, so m_strInMap must be at least 23 long. Bytes 3–7 are left zero.
        /// </summary>
        private unsafe byte[] Transmit_UCMD_INMAP()
        {
            byte[] pkt = new byte[this.m_strInMap.Length + 2];// 6byte包头+20字节数据
            fixed (byte* p = pkt)
            {
                // 包头
                p[0] = 0x21;    // CMDH
                p[1] = (byte)pkt.Length;    // CMDL

                // Byte 2 holds status flags. Bit 0 is set while DownPort is connected and bit 1
                // while IsError is false, so a connected simulator with no error sends 0x03.
                p[2] = (byte)(p[2] | (this.DownPort.IsConnected ? 1 : 0));

                p[2] = (byte)(p[2] | (this.IsError ? 0 : (1 << 1)));

                // 数据
                int* p1 = (int*)(p + 8);
                *p1 = this.HandWheels[0].Counter;
                // Bytes 8–13 describe only the first hand wheel: its counter, ratio and axis
                // number.
                p[12] = (byte)this.HandWheels[0].Ratio;
                p[13] = (byte)this.HandWheels[0].AxisNo;

                // 2输入 字节
                UInt32* p3 = (UInt32*)(p + 16);
                *p3 = 0;
                // InPorts 0–31 become a 32-bit mask at bytes 16–19, with bit i for port i.
                for (int i = 0; i < 32; i++)
                {
                    if (this.InPorts[i])
                        *p3 |= ((UInt32)1 << i);
                }

                // 16+32,  24byte 接收轴报警
                byte* p0 = p + 14;
                *p0 = 0;
                // Bytes 14 and 15 carry the alarm and zero flags for the first half of the axes.
                // Bytes 20 and 21 carry them for axes 8 and up, with bit k meaning axis 8 + k.
                for (int i = 0; i < (this.Axes.Length / 2); i++)
                {
                    if (this.Axes[i].Alarm)
                        *p0 |= (byte)(1 << i);			// 模拟器中没有quick stop  
                }

                // 25byte 接收轴限位
                byte* p5 = p + 15;
                *p5 = 0;
                for (int i = 0; i < (this.Axes.Length / 2); i++)
                {
                    if (this.Axes[i].Zero)
                        *p5 |= (byte)(1 << i);
                }

                // 16-32 20byte 接收轴报警
                byte* p8 = p + 20;
                *p8 = 0;
                for (int i = 8; i < this.Axes.Length; i++)
                {
                    if (this.Axes[i].Alarm)
                        *p8 |= (byte)(1 << i - 8);			// 模拟器中没有quick stop  
                }

                // 接收轴限位
                byte* p6 = p + 21;
                *p6 = 0;
                for (int i = 8; i < this.Axes.Length; i++)
                {
                    if (this.Axes[i].Zero)
                        *p6 |= (byte)(1 << i - 8);
                }

                // 22byte
                byte* p2 = p + 22;
                *p2 = 0;
                // Byte 22 carries InPorts 32–37.
                for (int i = 0; i < 6; i++)
                {
                    if (this.InPorts[32 + i])
                        *p2 |= (byte)(1 << i);
                }

                //高阶运动暂停字节：硬件16轴
                byte* p4 = p + 23;
                *p4 = 0;
                // Bytes 23 and 24 carry HoldCmd 0–7 and 8–15, as set from the last output map.
                for (int i = 0; i < 8; i++)
                {
                    if (this.HoldCmd[i])
                        *p4 |= (byte)(1 << i);
                }
                byte* p7 = p + 24;
                *p7 = 0;
                for (int i = 0; i < 8; i++)
                {
                    if (this.HoldCmd[i + 8])
                        *p7 |= (byte)(1 << i);
                }
            }
            return pkt;
        }
        #endregion
        #region M2Servo
		/// <summary>
		/// Returns null when there are no servos, so OnControlPeriod sends nothing. Otherwise the
		/// packet is 0xCD, the length, four bytes per servo and a trailing zero, e.g. 19 bytes for
		/// four servos.
		/// </summary>
		private byte[] Transmit_UCMD_MII_STATUS()
        {
            if (this.servos.Count == 0)//无通讯轴
                return null;
			
			byte[] pkt=new byte[2+4*this.servos.Count+1];
			pkt[0] = 0xCD;
            pkt[1] = (byte)pkt.Length;
            for (int i = 0; i < this.servos.Count; i++)
            {
                // Entry i pairs servos[i] with Axes[i] by list position, not by the servo's
                // AxisIndex.
                Create_MII_STATUS_PACKAGE(pkt, i);
            }
			return pkt;
        }
        /// <summary>
        /// Updates the servo's status flags from its axis before packing them into the four-byte
        /// entry.
        /// </summary>
        private unsafe void Create_MII_STATUS_PACKAGE(byte[] Package, int i)
        {
            this.servos[i].mainStatus.PON = true;
            // An alarm forces ALM on and SVON off; otherwise SVON follows the axis ServoOn flag.
            // ALARMID is reset to zero either way.
            if (Axes[i].Alarm)
            {
                this.servos[i].mainStatus.ALM = true;
                this.servos[i].mainStatus.SVON = false;//报警SVON自动清0
                this.Axes[i].ALARMID = 0;
            }
            else
            {
                this.servos[i].mainStatus.ALM = false;
                this.servos[i].mainStatus.SVON = this.Axes[i].ServoOn;
                this.Axes[i].ALARMID = 0;
            }
            UInt32 alm = Convert.ToUInt32(this.servos[i].mainStatus.ALM);
            UInt32 warnG = Convert.ToUInt32(this.servos[i].mainStatus.WARNG);
            UInt32 pON = Convert.ToUInt32(this.servos[i].mainStatus.PON);
            UInt32 sVON = Convert.ToUInt32(this.servos[i].mainStatus.SVON);

            fixed (byte* p = Package)
            {
                // Bit 0 is ALM, bit 1 WARNG, bits 2 and 4 SVON and bit 3 PON, with ALARMID OR-ed
                // in. With WARNG clear, a servo that is on without alarm gives 0x1C, and one in
                // alarm gives 0x09.
                int* pULL = (int*)(p + 2 + 4 * i);
                *pULL = (int)(alm | (warnG << 1) | (sVON << 2) | (pON << 3) | (sVON << 4) | this.Axes[i].ALARMID);
            }
        }
        #endregion
        /// <summary>
        /// Sends the servo status ahead of the pipe check below, then advances the period and
        /// applies at most one pulse package. Only while the up pipe is connected does it send the
        /// input map, the feedback and at most one servo reply. Latch checks and queued encoder
        /// replies follow whether or not the pipe is connected.
        /// </summary>
        protected override void OnControlPeriod()
        {
			byte[] mii = Transmit_UCMD_MII_STATUS();
            if (mii != null)
            {
                if (!this.UpPort.Write(mii))
                    NumofLosingMessage++;
            }
			
            this.m_PeriodCount++;
            // uint.MaxValue marks that no pulse package was taken this period.
            uint curSN = uint.MaxValue;
                
            if (this.m_PulseQueue.Count > 0)
            {
                try
                {
                    PulsePackage package = this.m_PulseQueue.Dequeue();
                    // A package whose Pulses128 is null changes no axis, but its serial number is
                    // still recorded and reported.
                    if (package.Pulses128 != null)
                    {
                        // Element i drives Axes[i].
                        for (int i = 0; i < package.Pulses128.Length; i++)
                        {
                            this.Axes[i].SetCommandPulse128(package.Pulses128[i]);
                        }
                    }

                    curSN = package.SerialNo;

                    SaveSN(curSN);
                }
                catch (Exception)
                {
                    // A failure while applying the package sets IsError; the package has already
                    // been removed from the queue.
                    this.IsError = true;
                }
            }

            if (this.UpPort.m_WritePipe != null && this.UpPort.m_WritePipe.IsConnected)
            {
                byte[] pkt = Transmit_UCMD_INMAP();
                // CheckLatch reads input ports from this map later in the same period.
                lastInMapPackage = pkt;
                if (pkt != null)
                {
                    if (!this.UpPort.Write(pkt))
                        this.NumofLosingMessage++;
                }

                // On periods without a new package, the last serial number is sent again; a new
                // number becomes the one to repeat.
                if (curSN == uint.MaxValue)
                {
                    curSN = this.LastSendedSN;
                }
                else
                {
                    this.LastSendedSN = curSN;
                }

                pkt = this.Transmit_UCMD_FEEDBACK(curSN);
                if (pkt != null)
                {
                    if (!this.UpPort.Write(pkt))
                        this.NumofLosingMessage++;
                }
				
				// Servo commands are answered one per period, in arrival order.
				if (m_MIIQueue.Count > 0)
                {
                    try
                    {
						M2DownPackage package = this.m_MIIQueue.Dequeue();
                        if (package != null)
                        {
							byte[] pkt2=Transmit_UCMD_FEEDBACK_MII(package.SerialNo,package);
                            if (pkt2 != null)
                            {
                                if (!this.UpPort.Write(pkt2))
                                    this.NumofLosingMessage++;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // This also catches a command whose axis index has no entry in
                        // sortedServos, such as one that arrives before the init package.
                        this.IsError = true;
                    }
                }
            }

            this.CheckLatch();

            // Sends queued encoder replies until EnsureUpWrite returns false; the rest stay queued
            // for the next period.
            while (readEncoderPackages != null && readEncoderPackages.Count > 0)
            {
                var pkt = readEncoderPackages.Dequeue();
                if (!EnsureUpWrite(pkt))
                    break;          
            }

        }

        /// <summary>
        /// Keeps the newest 1000 serial numbers; the 1001st addition drops the oldest.
        /// </summary>
        private void SaveSN(uint curSN)
        {
            m_ListSN.Add(curSN);
            if (m_ListSN.Count > 1000)
                m_ListSN.RemoveAt(0);
        }

        #region latch
        /// <summary>
        /// For each axis with a latcher, the enable port must read its active level on two
        /// consecutive checks before latch edges count. When the enable level has just changed,
        /// only the baselines are updated. If it turned active, the latch port is resampled so that
        /// a level change during the disabled time is not reported as an edge. While enable stays
        /// active, a latch-port change is reported when the mode is AllEdge or the new level equals
        /// LatchValue. With LatchValue true, false to true is reported and true to false is not.
        /// </summary>
        private void CheckLatch()
        {
            for (int i = 0; i < this.Axes.Length; i++)
            {
                Axis axis = this.Axes[i];
                if (axis.Latcher != null)
                {

                    bool enable = false;
                    bool currentValue = false;

                    if (axis.Latcher.EnablePort.Type == PortType.Input)
                    {
                        currentValue = axis.Latcher.EnablePort.GetPortValue(lastInMapPackage);
                        enable = (currentValue == axis.Latcher.EnableValue);
                    }
                    else
                    {
                        currentValue = axis.Latcher.EnablePort.GetPortValue(lastOutMapPackage);
                        enable = (currentValue == axis.Latcher.EnableValue);
                    }

                    if (currentValue != axis.Latcher.EnablePortLastValue)
                    {
                        if (enable) // latch portval varies, 更新latch值后向资源管理器切换沿跳变
                        {
                            // 触发锁存
                            if (axis.Latcher.LatchPort.Type == PortType.Input)
                            {
                                axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                            }
                            else
                            {
                                axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                            }
                        }
                        axis.Latcher.EnablePortLastValue = currentValue;
                    }
                    else
                    {
                        if (enable)
                        {
                            bool currentValue1 = false;

                            if (axis.Latcher.LatchPort.Type == PortType.Input)
                                currentValue1 = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                            else
                                currentValue1 = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);

                            if (currentValue1 != axis.Latcher.LatchPortLastValue)
                            {
                                axis.Latcher.LatchPortLastValue = currentValue1;
                                if (axis.Latcher.LatchMode == LatchMode.AllEdge
                                    || currentValue1 == axis.Latcher.LatchValue)
                                {
                                    // 需要抬上来了，格式和轴状态反馈字是一样的
                                    byte[] package = GetLatchPackage(currentValue1, i);
                                    EnsureUpWrite(package);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The layout is 0x06, length 10, code 0x1100 + axis at bytes 2–3, the encoder count at
        /// 4–7, the edge mask at 8 and a zero at 9. Axis 3 with a reported high level gives code
        /// 0x1103 and byte 8 = 0x08; a reported low level leaves byte 8 zero.
        /// </summary>
        public unsafe byte[] GetLatchPackage(bool edge, int axisIndex)
        {
            byte[] package = new byte[10];
            fixed (byte* p = package)
            {
                p[0] = 0x06;
                p[1] = (byte)package.Length;

                UInt16* p1 = (UInt16*)(p + 2);
                switch (axisIndex)
                {
                    case 0: *p1 = 0x1100; break;
                    case 1: *p1 = 0x1101; break;
                    case 2: *p1 = 0x1102; break;
                    case 3: *p1 = 0x1103; break;
                    case 4: *p1 = 0x1104; break;
                    default: *p1 = (UInt16)(0x1100 + axisIndex); break;
                }

                int* p2 = (int*)(p + 4);
                *p2 = (int)this.Axes[axisIndex].EncoderPulse;

                if (edge)
                    p[8] = (byte)Math.Pow(2, axisIndex);
            }

            return package;
        }

        #endregion


        #region MIISERVO;
        /// <summary>
        /// 为外部创建M2伺服，所有的轴都在散列表中有对应的ID==轴号
        /// </summary>
        public void CreateServos(byte[] ids)
        {
            // Rebuilds the list from scratch; ids past the 24th are dropped because AddServo
            // refuses them.
            servos.Clear();
            foreach (var id in ids)
            {
                AddServo(id);
            }
        }
        /// <summary>
        /// Binds the new servo to the lowest axis index not used by an existing servo: with servos
        /// on axes 0, 1 and 3, the new one gets axis 2. After a Clear, the ids therefore get axes
        /// 0, 1, 2 and so on in order.
        /// </summary>
        public bool AddServo(byte id)
        {
            if (servos.Count >= 24)
                return false;
            int i = -1;
            bool flag = true;
            do
            {
                i++;
                // GetServo(i) passes an int, so it resolves to the overload that searches by
                // AxisIndex.
                if (GetServo(i) == null)
                {
                    flag = false;
                }
            }
            while (flag && i < 24);
            servos.Add(new MIIServo(this.Axes[i], id, i));
            return true;
        }
        /// <summary>
        /// M2CMD_CONTINUE is consumed and only sets IsError. M2CMD is parsed and queued; a
        /// malformed one is reported and sets IsError while still counting as handled. Other codes
        /// return false.
        /// </summary>
        private bool ProcessDownMIIPackage(byte[] package)
        {
            MII_U_D_CMD MIICmd2 = (MII_U_D_CMD)package[0];
            switch (MIICmd2)
            {
                default:

                    break;
                case MII_U_D_CMD.M2CMD_CONTINUE:
                    IsError = true;
                    return true;

                case MII_U_D_CMD.M2CMD:
                    try
                    {
                        m_MIIQueue.Enqueue(new M2DownPackage(package));
                    }
                    catch (Exception ex)
                    {
                        Program.ErrorHandler(ex.Message);
                        IsError = true;
                    }
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Reads the two-byte code at offsets 2–3 again, since the caller has already required four
        /// bytes. Unknown codes return false.
        /// </summary>
        private unsafe bool OnReceive_DCMD_MII_APPINFO(byte[] package)
        {
            MIICMD_APPINFO cmd;
            fixed (byte* p = package)
            {
                cmd = (MIICMD_APPINFO)(*(UInt16*)(p + 2));
            }

            switch (cmd)
            {
                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_ENABLE_MONITOR:
                    return ProcessEnablePackage(package);

                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_SERVO_MODE:
                    return ProcessServoPackage(package);

                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_INIT:
                    return ProcessInitPackage(package);

                default:
                    return false;
            }
        }


        /// <summary>
        /// 返回读取编码器报文：编码器值类型 1Byte + 编码器值 63Byte ;
        ///                     0x01       1Byte + 0x XXXX:轴编码器值整数倍圈数+0x XXXX: 轴编码器值余数 n*4byte
        /// </summary>
        private unsafe bool ProcessReadEncoderPackage_MII(byte[] package)
        {
            // Replies are queued here and sent at the end of OnControlPeriod rather than written
            // at once.
            if (this.readEncoderPackages == null)
            {
                this.readEncoderPackages = new Queue<byte[]>((int)m_baseInfo.nNumofAxis);
            }

            byte type = package[2];
            // Type 0x10 reads every servo in sortedServos order, giving each seven bytes: a 1, the
            // whole turns as Int16 and the remainder as int. An EncoderPulse of 10500 with
            // EncoderPPR 10000 gives 1 turn and remainder 500. Four servos give a 33-byte reply.
            if (type == 0x10)
            {
                int len = 4 + 7 * sortedServos.Count + 1;
                byte[] pkg = new byte[len];

                fixed (byte* p = pkg)
                {
                    p[0] = 0x06;
                    p[1] = (byte)len;
                    p[2] = 0x10;
                    p[3] = 0;

                    for (int i = 0; i < sortedServos.Count; i++)
                    {
                        Axis axis = this.Axes[sortedServos[i].AxisIndex];
                        byte* p1 = p + 4 + 7 * i;
                        *p1 = 1;
                        Int16* p2 = (Int16*)(p1 + 1);
                        *p2 = (Int16)(axis.EncoderPulse / axis.EncoderPPR);
                        int* p3 = (int*)(p2 + 1);
                        *p3 = (int)(axis.EncoderPulse % axis.EncoderPPR);
                    }
                }

                this.readEncoderPackages.Enqueue(pkg);
            }
            else
            {
                // Any other type is an index into sortedServos. An index without a servo gets no
                // reply but still counts as handled.
                if (type >= sortedServos.Count) return true;

                // The single reply is 12 bytes, with the index in byte 2 and 0x10 in byte 3,
                // followed by the same seven-byte entry and a zero.
                int len = 4 + 5 + 2 + 1;
                byte[] pkg = new byte[len];

                fixed (byte* p = pkg)
                {
                    p[0] = 0x06;
                    p[1] = (byte)len;
                    p[2] = type;
                    p[3] = 0x10;

                    Axis axis = this.Axes[sortedServos[type].AxisIndex];
                    p[4] = 1;
                    Int16* p2 = (Int16*)(p + 5);
                    *p2 = (Int16)(axis.EncoderPulse / axis.EncoderPPR);
                    int* p3 = (int*)(p2 + 1);
                    *p3 = (int)(axis.EncoderPulse % axis.EncoderPPR);

                    this.readEncoderPackages.Enqueue(pkg);
                }
            }

            return true;
        }

        private bool ProcessEnablePackage(byte[] package)
        {
            // Echoes the request back unchanged as its reply.
            EnsureUpWrite(package);
            return true;
        }
        /// <summary>
        /// 接受处理伺服激活命令;
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        private bool ProcessServoPackage(byte[] package)
        {
            // Echoes the request back unchanged as its reply.
            EnsureUpWrite(package);
            return true;
        }
        /// <summary>
        /// The layout has the length in byte 1, the cycle value in bytes 4–5, servo IDs from byte 6
        /// and one trailing byte, so the ID count is the length minus 7. A length of 11 gives four
        /// IDs in bytes 6–9.
        /// </summary>
        private unsafe bool ProcessInitPackage(byte[] package)
        {
            if (package.Length < 6) return false;
            this.ActNum_OfAxis = package[1] - 1 - 1 - 2 - 2 - 1;
            // The lock is held while servoIDList is rebuilt and servos and sortedServos are
            // recreated.
            lock (this.servoIDList)
            {
                this.servoIDList.Clear();
                while (this.servoIDList.Count < this.ActNum_OfAxis)
                {
                    this.servoIDList.Add(package[6 + this.servoIDList.Count]);
                }
                // Because the list is cleared first, the k-th ID is bound to axis k.
                this.CreateServos(this.servoIDList.ToArray());
                this.sortedServos.Clear();
                for (int i = 0; i < this.servoIDList.Count; i++)
                {
                    // servoIDList holds bytes, so this resolves to the overload that searches by
                    // ServoID; sortedServos thus follows the order in which the host listed the
                    // IDs.
                    MIIServo servo = GetServo(this.servoIDList[i]);
                    sortedServos.Add(servo);
                }
            }

            fixed (byte* p = package)
            {
                UInt16* p1 = (UInt16*)(p + 4);
                // The cycle value is divided by 4 for CYCLEs and the reported control period: 4000
                // becomes 1000.
                CYCLEs = *p1 / 4;
                m_baseInfo.nControlPeroid = (short)CYCLEs;
                // The IDs are also copied into the axes' Address fields, at most 24 of them and no
                // more than the bytes after offset 6.
                int len = Math.Min(Math.Min(this.ActNum_OfAxis, 24), package.Length - 6);
                for (int i = 0; i < len; i++)
                {
                    this.Axes[i].Address = *(p + i + 6);
                }
            }
            // Sends at once a 9-byte reply that echoes the command byte and code, with a zero int
            // at bytes 4–7.
            byte[] PktOut = new byte[9];
            fixed (byte* p2 = PktOut)
            {
                *p2 = package[0];
                p2[1] = (byte)(PktOut.Length);
                p2[2] = package[2];
                p2[3] = package[3];
                int* p3 = (int*)(p2 + 4);
                *p3 = 0;
            }
            EnsureUpWrite(PktOut);
            return true;
        }
        /// <summary>
        /// The layout is 0xCC, a length byte fixed at 24, the serial number at bytes 2–5, the axis
        /// index, the command type, the servo's response and a zero return code. The fixed length
        /// matches a 15-byte response. The response comes from the servo at that axis index's
        /// position in sortedServos.
        /// </summary>
        private unsafe byte[] Transmit_UCMD_FEEDBACK_MII(uint sn, M2DownPackage sv)
        {
            List<byte> pkt = new List<byte>();
            pkt.Add((byte)0xCC);

            pkt.Add(24);//长度24

            byte[] sn1 = new byte[4];
            fixed (byte* pu = sn1)
            {
                int* p1 = (int*)pu;
                *p1 = (int)sn;
            }
            pkt.AddRange(sn1);

            pkt.Add(sv.AxisIndex);//轴号

            pkt.Add(sv.CmdType);//指令类型

            if (sv == null)
            {
                byte[] empty = new byte[15];
                empty[1] = 1;
                pkt.AddRange(empty);
            }
            else
            {
                //解析伺服指令包，并调用相应伺服以生成响应包;
                pkt.AddRange(this.sortedServos[sv.AxisIndex].ProcessMIIServoCmd(sv));
            }
            
            pkt.Add(0);//returncode
            return pkt.ToArray();

        }
        #endregion

        #region servo methods;
        /// <summary>
        /// Returns the first servo whose ServoID matches, or null.
        /// </summary>
        private MIIServo GetServo(byte id)
        {
            return this.servos.Find((item) =>
            {
                if (item.ServoID == id)
                    return true;
                return false;
            });
        }
        /// <summary>
        /// Returns the first servo bound to the given axis index, or null.
        /// </summary>
        private MIIServo GetServo(int index)
        {
            return this.servos.Find((item) =>
            {
                if (item.AxisIndex == index)
                    return true;
                return false;
            });
        }
        #endregion;
    }

    public class M2DownMainCmd : M2Cmd
    {
        /// <summary>
        /// 是否是脉冲指令，否则为速度模式;
        /// </summary>
        public bool IsPluse;
    }
    public class M2ServoCmd
    {
        /// <summary>
        /// 根据逻辑组合而成的MCU可扩展的伺服M03的主指令;
        /// </summary>
        public M2Cmd Maincmd;
        /// <summary>
        /// 伺服M03的子指令;
        /// </summary>
        public M2Cmd Subcmd;
    }
    /// <summary>
    /// Parses one bus-servo down command: byte 0 is the command, byte 1 the length, bytes 2–5 the
    /// serial number, byte 6 the axis index and byte 7 the command type, followed by data up to the
    /// last byte.
    /// </summary>
    public class M2DownPackage
    {
        #region properties;
        public byte M2Cmd
        {
            get;
            private set;
        }
        public UInt32 SerialNo
        {
            get;
            private set;
        }
        public byte AxisIndex
        {
            get;
            private set;
        }
        public byte CmdType
        {
            get;
            private set;
        }
        public byte[] CmdData
        {
            get;
            private set;
        }
        /// <summary>
        /// Receives the command data bytes.
        /// </summary>
        public M2Cmd MIICmd = new M2Cmd();
        #endregion;
        public unsafe M2DownPackage(byte[] package)
        {
            // Packages that are too short or inconsistent throw ArgumentException, which
            // ProcessDownMIIPackage catches.
            if (package == null || package.Length < 8)
                throw new ArgumentException("package");
            this.M2Cmd = package[0];

            fixed (byte* p = package)
            {
                UInt32* pull = (UInt32*)(p + 2);
                this.SerialNo = *pull;
                this.AxisIndex = *(p + 6);
                this.CmdType = *(p + 7);
                int index = 8;
                // The data length is the length byte minus the 8 header bytes and one trailing
                // byte: a length of 24 gives 15 data bytes starting at byte 8.
                int cmdLength = package[1] - index - 1;
                // Rejects a negative data length or data running past the end of the array.
                if (cmdLength < 0 || index + cmdLength > package.Length)
                    throw new ArgumentException("package");
                this.MIICmd.CmdData = new byte[cmdLength];
                for (int i = 0; i < cmdLength; i++)
                {
                    this.MIICmd.CmdData[i] = *(p + index + i);
                }
            }
        }
    }
}
