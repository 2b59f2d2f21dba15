/*
 * Simulates an LD21L-04 or LD22L-04 bus controller. Host packets arrive through ProcessDownPackage
 * and the OUTMAP and APPINFO handlers. Pulse commands are queued as PulsePackage objects, and the
 * output map sets ports and axis flags. APPINFO subcommands configure latches, port protection and
 * the control period, or request encoder readings. Once per control period, OnControlPeriod
 * applies one queued pulse package, sends INMAP and FEEDBACK upward, checks latches, flushes
 * encoder replies, and applies port protection while the upper link is down. Latch and protection
 * logic read the last INMAP sent and the last OUTMAP received, so those arrays are shared between
 * the receive and period paths.
 */
using System;
using System.Collections.Generic;

namespace Simulator
{
    class LD21L_04 : ControllerSimulator
    {
        /// <summary>
        /// The 24 follow flags packed into INMAP bytes 22 to 24.
        /// </summary>
        public bool[] followStatus;
        /// <summary>
        /// The eight flags taken from OUTMAP byte 17.
        /// </summary>
        public bool[] outfollowStatus;
        public bool[] HoldPorts;
        public bool[] InPorts;
        public bool[] OutPorts;
        public Axis[] Axes;
        public HandWheel[] HandWheels;
        public int[] AVCs;
        public int CYCLEs;

        /// <summary>
        /// Filled by ProcessDownPackage and drained one package per period by OnControlPeriod.
        /// FillDynInfo reports its count, capped at 255.
        /// </summary>
        public System.Collections.Generic.Queue<PulsePackage> m_PulseQueue;      //脉冲缓存
        public uint NumofLosingMessage = 0;                                 //发送失败的消息： 锁存、反馈、入口端口
        /// <summary>
        /// The last INMAP built and the last OUTMAP received. LatchPortInfo offsets index into
        /// these, and ProcessUpdateLastOutmap rewrites the out map in place.
        /// </summary>
        private byte[] lastInMapPackage;
        private byte[] lastOutMapPackage;

        /// <summary>
        /// Replies to read-encoder requests. The queue is created on the first request, and its
        /// replies are written upward during the next control period.
        /// </summary>
        private Queue<byte[]> readEncoderPackages;

        /// <summary>
        /// The constructor builds both maps as identity maps, so number n maps to index n.
        /// </summary>
        public Dictionary<byte, byte> ConfigNum2IndexInPorts;               //通过num查找 数组inport index
        public Dictionary<byte, byte> ConfigNum2IndexOutPorts;              //通过num查找 数组outport index
        public ConfigPortProtect[] Config;                                  //使能的输出端口保护模式与输出设备

        /// <summary>
        /// Counts control periods. It is sent as the first field after the header of each FEEDBACK
        /// packet.
        /// </summary>
        private uint m_PeriodCount;

        /// <summary>
        /// Board with the given axis, input, output, hand-wheel and AVC counts; host port numbers map
        /// one to one onto the port arrays for port protection.
        /// </summary>
        public unsafe LD21L_04(int numofAxes, int numofInPorts, int numofOutPorts, int numofHandWheels, int numofAVCs)
        {
            // The maps the host's LD21L_04/LD22L_04 driver (055) declares.
            m_strInMap = "..2#11.......4###......\0";
            m_strOutMap = "..2#11......2#..\0";
            InPorts = new bool[numofInPorts];
            OutPorts = new bool[numofOutPorts];
            HoldPorts = new bool[numofOutPorts];
            followStatus = new bool[24];
            outfollowStatus = new bool[8];
            Axes = new Axis[numofAxes];
            for (int i = 0; i < numofAxes; i++)
                Axes[i] = new Axis();
            HandWheels = new HandWheel[numofHandWheels];
            AVCs = new int[numofAVCs];
            m_PulseQueue = new Queue<PulsePackage>();
            CYCLEs = 1000;

            // Config is indexed in step with OutPorts, so both arrays must keep the same length.
            Config = new ConfigPortProtect[numofOutPorts];
            ConfigNum2IndexOutPorts = new Dictionary<byte, byte>();
            ConfigNum2IndexInPorts = new Dictionary<byte, byte>();
            for (int i = 0; i < numofOutPorts; i++)
            {
                Config[i] = new ConfigPortProtect();
                ConfigNum2IndexOutPorts[(byte)i] = (byte)i;
            }
            for (int i = 0; i < numofInPorts; i++)
                ConfigNum2IndexInPorts[(byte)i] = (byte)i;

            m_baseInfo.nNumofAxis = (byte)numofAxes;
            m_baseInfo.nFirmwareVersion = 1;
            m_baseInfo.nControlPeroid = (short)CYCLEs;
            // Only a 5-axis board is named LD21L-04; any other axis count gets LD22L-04.
            string name = numofAxes == 5 ? "LD21L-04" : "LD22L-04";
            // Copies each character as one signed byte into the fixed name buffer.
            fixed (sbyte* p = m_baseInfo.szName)
            {
                for (int i = 0; i < name.Length; i++)
                    p[i] = (sbyte)name[i];
            }
        }

        protected override unsafe void FillDynInfo(CONTROLLER_DYN_INFO_V1* p1)
        {
            //controller
            p1->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000L;        //完成时间
            p1->nErrorCode = 0;

            // Both counters saturate instead of wrapping. For example, 300 queued packages report
            // 255, and 70000 send errors report 65535.
            int c = m_PulseQueue.Count;                     //队列中脉冲包个数
            p1->nRemainedNccmdCount = c > 255 ? (byte)255 : (byte)c;//数值量化

            int e = UpPort.m_nNumofError;                   //发送失败包个数
            p1->nErrorCount = e > 65535 ? (ushort)65535 : (ushort)e;//数值量化
        }

        //接收与仿真Host之间的指令
        protected override bool ProcessDownPackage(byte[] package)
        {
            // The base handler gets the first chance. Only packets it does not consume are checked
            // for pulse commands.
            if (base.ProcessDownPackage(package) == true)
                return true;

            DCMD cmd = (DCMD)package[0];
            switch (cmd)
            {
                case DCMD.DCMD_ZEROPULSE:
                case DCMD.DCMD_PULSE:
                case DCMD.DCMD_PULSE128:
                    // A short packet makes the PulsePackage constructor throw. The error is shown,
                    // IsError is set, and the packet still counts as handled, so nothing else
                    // processes it.
                    try
                    {
                        m_PulseQueue.Enqueue(new PulsePackage(Axes.Length, package));
                    }
                    catch (Exception ex)
                    {
                        Program.ErrorHandler(ex.Message);
                        IsError = true;
                    }
                    return true;
            }
            // Any other command is left unhandled.
            return false;
        }

        //处理私有屏蔽的控制指令
        unsafe protected override bool OnReceive_DCMD_APPINFO(byte[] package)
        {
            // Stops if the base handler rejects the packet; only a base true lets the private
            // subcommands below run.
            if (base.OnReceive_DCMD_APPINFO(package) == false)
                return false;

            if (package.Length < 4)
                return false;

            CMD_APPINFO cmd = 0;
            fixed (byte* pb = package)
            {
                // The subcommand is the 16-bit value at offset 2, read in the machine's byte
                // order.
                cmd = (CMD_APPINFO)(*((ushort*)(pb + 2)));
            }

            bool ret = false;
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
                    //锁存命令
                    ret = ProcessLatchPackage(package);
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
                    //读取实时编码器
                    ret = ProcessReadEncoderPackage(package);
                    break;
                case CMD_APPINFO.Pnn_Port_Protect:
                    //配置端口
                    ret = ProcessConfigPortProtect(package, ref Config);
                    break;
                case CMD_APPINFO.Pnn_APP_BUSSERVO_INIT:
                    //配置控制周期
                    ret = ProcessInitPackage(package);
                    break;
            }

            // Unknown subcommands return false.
            return ret;
        }

        //锁存配置,  锁存使能端口, 锁存端口, 锁存模式;  bit(7) = 电平, bit6~0 = 位
        protected virtual bool ProcessLatchPackage(byte[] package)
        {
            // Byte 2, the low byte of the subcommand, selects the form: 0x11 configures every
            // axis, and any other value is taken as an axis number.
            if (package[2] == 0x11)
            {
                if (package.Length < (4 + 2 * Axes.Length + 1))
                    return false;

                // For n axes, the enable and latch port bytes sit at 4+2i and 5+2i. The mode byte
                // at 4+2n is read only when the packet is exactly one byte longer than the
                // minimum. With 5 axes the minimum is 15 bytes, and the mode is used only at 16
                // bytes; otherwise mode 0 means no axis latches on all edges.
                bool hasLatchMode = package.Length == (4 + 2 * Axes.Length + 1) + 1;
                byte latchMode = 0;
                if (hasLatchMode)
                    latchMode = package[4 + 2 * Axes.Length];

                for (int i = 0; i != Axes.Length; i++)
                {
                    byte enablePort = package[4 + 2 * i];
                    byte latchPort = package[4 + 2 * i + 1];
                    ConfigLatch(i, enablePort, latchPort, latchMode);
                }
            }
            else
            {
                if (package.Length < 7)
                    return false;

                // In the single-axis form, the enable port is at byte 4 and the latch port at byte
                // 5. The mode byte 6 is used only when the packet is exactly 8 bytes.
                bool hasLatchMode = package.Length == 8;
                byte latchMode = 0;
                if (hasLatchMode)
                    latchMode = package[6];

                byte enablePort = package[4];
                byte latchPort = package[5];
                byte axisIndex = package[2];
                // An out-of-range axis rejects the packet without touching any latch.
                if (axisIndex >= Axes.Length)
                    return false;

                ConfigLatch(axisIndex, enablePort, latchPort, latchMode);
            }
            return true;
        }

        //初始化包
        unsafe bool ProcessInitPackage(byte[] package)
        {
            if (package.Length < 6)
                return false;

            fixed (byte* pb = package)
            {
                // The period value is the 16-bit word at offset 4. Integer division by 4 gives the
                // cycle count, so 4000 becomes 1000 and 3 becomes 0.
                ushort time = *(ushort*)(pb + 4);
                int cycles = time / 4;

                CYCLEs = cycles;
                m_baseInfo.nControlPeroid = (short)cycles;
            }

            return true;
        }

        //读取实时编码器
        unsafe protected virtual bool ProcessReadEncoderPackage(byte[] package)
        {
            // Replies are only queued here; OnControlPeriod sends them.
            if (readEncoderPackages == null)
                readEncoderPackages = new Queue<byte[]>(m_baseInfo.nNumofAxis);

            byte axisIndex = package[2];

            // 0x10 requests all axes.
            if (axisIndex == 0x10)
            {
                //  Read all axes

                int len = 4 + 7 * m_baseInfo.nNumofAxis + 1;
                // Each axis takes 7 bytes: a 1, a 16-bit turn count and a 32-bit remainder. For 5
                // axes this gives 4+35+1 = 40 bytes, with the last byte left zero.
                byte[] p = new byte[len];
                fixed (byte* pb = p)
                {
                    *(pb + 0) = (byte)DCMD.DCMD_UPKERNELINFO;
                    *(pb + 1) = (byte)len;
                    *(pb + 2) = axisIndex;
                    *(pb + 3) = 0;
                    for (int i = 0; i < m_baseInfo.nNumofAxis; i++)
                    {
                        // Division truncates toward zero. EncoderPulse 70000 with 65536 per turn
                        // gives 1 turn and 4464; -70000 gives -1 and -4464.
                        byte* pdata = pb + 4 + 7 * i;

                        *pdata = (byte)1; pdata++;
                        *(short*)pdata = (short)(Axes[i].EncoderPulse / Axes[i].EncoderPPR);
                        pdata += 2;
                        *(int*)pdata = (int)(Axes[i].EncoderPulse % Axes[i].EncoderPPR);
                        pdata += 4;
                    }
                }
                readEncoderPackages.Enqueue(p);
            }
            else
            {
                // An unknown axis index is accepted, but no reply is queued.
                if (axisIndex >= m_baseInfo.nNumofAxis)
                    return true;

                // The single-axis reply uses the same 7-byte record after the header, with byte 3
                // set to 0x10 instead of 0.
                int len = 12;
                byte[] p = new byte[len];
                fixed (byte* pb = p)
                {
                    *(pb + 0) = (byte)DCMD.DCMD_UPKERNELINFO;
                    *(pb + 1) = (byte)len;
                    *(pb + 2) = axisIndex;
                    *(pb + 3) = 0x10;
                    *(pb + 4) = (byte)1;
                    *(short*)(pb + 4 + 1) = (short)(Axes[axisIndex].EncoderPulse / Axes[axisIndex].EncoderPPR);
                    *(int*)(pb + 4 + 1 + 2) = (int)(Axes[axisIndex].EncoderPulse % Axes[axisIndex].EncoderPPR);
                    readEncoderPackages.Enqueue(p);
                }

            }

            return true;
        }

        /// <summary>
        /// Builds a fresh latch for one axis and replaces the previous one, dropping its edge
        /// history.
        /// </summary>
        void ConfigLatch(int axisIndex, byte enablePort, byte latchPort, byte latchMode)
        {
            EncoderLatch latch = new EncoderLatch();

            // Bit 7 of each port byte is the level and bits 0-6 are the port number. For example,
            // 0x85 means port 5, active when high.
            latch.EnablePort = LatchPortInfo.CreateLatchPortInfo(enablePort & 0x7f);
            latch.EnableValue = false;
            if ((enablePort & 0x80) != 0)
                latch.EnableValue = true;

            latch.LatchPort = LatchPortInfo.CreateLatchPortInfo(latchPort & 0x7f);
            latch.LatchValue = false;
            // A high latch-port level means latching on the rising edge; a low level means the
            // trailing edge.
            latch.LatchMode = LatchMode.TrailingEdge;
            if ((latchPort & 0x80) != 0)
            {
                latch.LatchValue = true;
                latch.LatchMode = LatchMode.RisingEdge;
            }

            //  防止干扰脉冲
            if (latch.EnablePort.Type == PortType.Input)
                latch.EnablePortLastValue = latch.EnablePort.GetPortValue(lastInMapPackage);
            else
                latch.EnablePortLastValue = latch.EnablePort.GetPortValue(lastOutMapPackage);

            // Both ports are seeded from the stored maps. Without these seeds, the first
            // CheckLatch would compare against false and could report an edge that never happened.
            if (latch.LatchPort.Type == PortType.Input)
                latch.LatchPortLastValue = latch.LatchPort.GetPortValue(lastInMapPackage);
            else
                latch.LatchPortLastValue = latch.LatchPort.GetPortValue(lastOutMapPackage);

            // Bit axisIndex of the mode byte overrides the level with all-edge latching. For
            // example, mode 0x05 sets this for axes 0 and 2.
            if ((latchMode & (byte)Math.Pow(2,axisIndex)) != 0)
            {
                //  沿锁存
                latch.LatchMode = LatchMode.AllEdge;
            }

            Axes[axisIndex].Latcher = latch;
        }

        //接收上位机配置参数
        unsafe protected override bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            // The base handler runs even for packets this override then rejects as shorter than 18
            // bytes.
            base.OnReceive_DCMD_OUTMAP(package);

            if (package.Length < 18)
                return false;

            // The array itself is kept, not a copy, so later in-place rewrites by
            // ProcessUpdateLastOutmap change it.
            lastOutMapPackage = package;

            //出口端口
            int v = package[8];
            // Bytes 8 and 9 carry outputs 0-15; the low two bits of byte 10 carry outputs 16 and
            // 17.
            for (int i = 0; i < 8; i++)
                OutPorts[i] = ((v >> i) & 1) != 0;
            v = package[9];
            for (int i = 8; i < 16; i++)
                OutPorts[i] = ((v >> (i - 8)) & 1) != 0;
            v = package[10];
            for (int i = 16; i < (2 + 16); i++)
                OutPorts[i] = ((v >> (i - 16)) & 1) != 0;

            //驱动使能
            v = package[11];
            // Bytes 11, 12 and 13 each hold one bit per axis, with bit i for axis i.
            for (int i = 0; i < Axes.Length; i++)
                Axes[i].Enable = ((v >> i) & 1) != 0;

            //ServoON       12
            v = package[12];
            for (int i = 0; i < Axes.Length; i++)
                Axes[i].ServoOn = ((v >> i) & 1) != 0;

            //报警清除      13
            v = package[13];
            for (int i = 0; i < Axes.Length; i++)
                Axes[i].AlarmReset = ((v >> i) & 1) != 0;

            fixed (byte* pb = package)
            {
                // Bytes 14-15 are a signed 16-bit value for the first AVC channel.
                short* n = (short*)(pb + 14);
                AVCs[0] = *n;
            }

            // Byte 16 holds the per-axis hold bits, and byte 17 holds the eight out-follow flags.
            v = package[16];
            for (int i = 0; i < Axes.Length; ++i)   //HOLD
                this.Axes[i].HoldEnable = ((v >> i) & 1) != 0;

            v = package[17];
            for (int i = 0; i < outfollowStatus.Length; i++)
                outfollowStatus[i] = ((v >> i) & 1) != 0;
            
            return true;
        }


        //产生反馈数据到总线
        unsafe byte[] Transmit_UCMD_FEEDBACK(uint sn)
        {
            // Layout: command, length, 32-bit period count, 32-bit serial, then one 32-bit encoder
            // position per axis and a trailing zero byte. For 5 axes this gives 31 bytes.
            byte[] package = new byte[(2 + 8) + 4 * Axes.Length + 1];
            fixed (byte* pb = package)
            {
                *(pb + 0) = (byte)UCMD.UCMD_FEEDBACK;
                *(pb + 1) = (byte)package.Length;
                *(uint*)(pb + 2) = m_PeriodCount;
                *(uint*)(pb + 6) = sn;
                int* p = (int*)(pb + 1 + 1 + 4 + 4);
                // Each EncoderPulse is truncated to int.
                for (int i = 0; i < Axes.Length; ++i)
                    *(p + i) = (int)Axes[i].EncoderPulse;
            }

            return package;
        }

        //产生入口端口状态到总线
        unsafe byte[] Transmit_UCMD_INMAP()
        {
            // The length is the in-map description string plus two header bytes. The new array
            // starts zeroed, which the |= writes below depend on.
            byte[] package = new byte[m_strInMap.Length + 2];
            fixed (byte* pb = package)
            {
                *(pb + 0) = (byte)UCMD.UCMD_INMAP;
                *(pb + 1) = (byte)package.Length;
                *(pb + 2) |= (byte)(DownPort.IsConnected ? 0x01 : 0x00);       //BIT0 表示主机连接状态
                *(pb + 2) |= (byte)(IsError ? 0x00 : 0x02);                    //BIT1 表示控制器工作状态

                //入口端口
                byte* pv = pb + 8;
                *pv = 0;
                // Inputs 0-37 are packed into bytes 8-12, eight per byte, except byte 12, which
                // carries six.
                for (int i = 0; i < 8; i++)
                    if (InPorts[i]) *pv |= (byte)(1 << i);
                pv = pb + 8 + 1;
                for (int i = 0; i < 8; i++)
                    if (InPorts[8 + i]) *pv |= (byte)(1 << i);
                pv = pb + 8 + 2;
                for (int i = 0; i < 8; i++)
                    if (InPorts[16 + i]) *pv |= (byte)(1 << i);
                pv = pb + 8 + 3;
                for (int i = 0; i < 8; i++)
                    if (InPorts[24 + i]) *pv |= (byte)(1 << i);
                pv = pb + 8 + 4;
                for (int i = 0; i < 6; i++)   //暂时设置为 6
                    if (InPorts[32 + i]) *pv |= (byte)(1 << i);

                //报警
                pv = pb + 8 + 5;
                // Byte 13 gets one alarm bit per axis.
                for (int i = 0; i < Axes.Length; i++)
                    if (Axes[i].Alarm) *pv |= (byte)(1 << i);

                //过零
                pv = pb + 8 + 6;
                // Zero is read here once per axis per period, and each read updates that axis's
                // hold state.
                for (int i = 0; i < Axes.Length; i++)
                    if (Axes[i].Zero) *pv |= (byte)(1 << i);

                //手轮
                int* pu = (int*)(pb + 8 + 7);
                *pu = HandWheels[0].Counter;
                *(pb + 8 + 11) = (byte)HandWheels[0].Ratio;
                *(pb + 8 + 12) = (byte)HandWheels[0].AxisNo;

                //hold
                pv = pb + 8 + 13;
                // Bytes 15-20 hold the first hand wheel's 32-bit counter, ratio and axis number.
                // Byte 21 then gets the per-axis HoldEnable bits.
                for (int i = 0; i < Axes.Length; i++)
                    if (Axes[i].HoldEnable) *pv |= (byte)(1 << i);

                //follow
                pv = pb + 8 + 14;
                // Bytes 22-24 carry the 24 follow flags, with bit i of byte k for flag 8k+i.
                for (int i = 0; i < 8; ++i)
                    if (followStatus[i])
                        *pv |= (byte)(1 << i);
                pv = pb + 8 + 15;
                for (int i = 8; i < 16; ++i)
                    if (followStatus[i])
                        *pv |= (byte)(1 << (i-8));
                pv = pb + 8 + 16;
                for (int i = 16; i < 24; ++i)
                    if (followStatus[i])
                        *pv |= (byte)(1 << (i - 16));
                
            }
            return package;
        }


        //每个控制周期,完成产生FEEDBACK\INMAP
        protected override void OnControlPeriod()
        {
            m_PeriodCount++;

            // 0xffffffff marks that no pulse package was taken this period.
            uint curSN = 0xffffffff;
            if (m_PulseQueue.Count > 0)
            {
                try
                {
                    // At most one package is applied per period, and each axis adds its 1/128
                    // pulse count. A ZEROPULSE package carries the shared m_ZeroPulses array and
                    // changes no position when that array is null.
                    PulsePackage info = m_PulseQueue.Dequeue();
                    if (info.Pulses128 != null)
                        for (int i = 0; i < Axes.Length; i++)
                        {
                            Axes[i].SetCommandPulse128(info.Pulses128[i]);
                        }
                    curSN = info.SerialNo;
                    SaveSN(curSN);
                }
                catch (Exception)
                {
                    // A failure here sets IsError, which clears bit 1 of the next INMAP status
                    // byte.
                    IsError = true;
                }
            }

            // INMAP goes out before FEEDBACK, and both are sent only while the write pipe is
            // connected.
            if (UpPort.m_WritePipe != null && UpPort.m_WritePipe.IsConnected)
            {
                //发送入口端口
                byte[] package2 = Transmit_UCMD_INMAP();
                // Stored even when the write fails, so latch checks use the state built this
                // period.
                lastInMapPackage = package2;
                if (!UpPort.Write(package2))
                    NumofLosingMessage++;

                //发送过零与反馈
                if (curSN == uint.MaxValue)
                    curSN = LastSendedSN;
                else
                    LastSendedSN = curSN;
                // Without a new package, the last sent serial is repeated. The host then sees the
                // same serial in every feedback until the next package is applied.
                byte[] package = Transmit_UCMD_FEEDBACK(curSN);
                if (!UpPort.Write(package))
                    NumofLosingMessage++;
            }

            // Runs after the new INMAP is stored, so input latches see this period's levels.
            CheckLatch();

            // Replies go out in request order. A failed write ends the loop, and the replies still
            // queued wait for the next period.
            while (readEncoderPackages != null && readEncoderPackages.Count > 0)
            {
                byte[] package = readEncoderPackages.Dequeue();
                if (!EnsureUpWrite(package))
                {
                    break;
                }
            }

            // While the upper link is down, outputs follow their protection settings. The stored
            // out map is then rewritten to match and passed to the base handler.
            if (!UpPort.IsConnected)
            {
                ProcessDoPortProtect(ref OutPorts, InPorts, Config);
                ProcessUpdateLastOutmap();
            }

        }

        /// <summary>
        /// The parameter Config hides the field of the same name; the call passes that field by
        /// ref.
        /// </summary>
        unsafe bool ProcessConfigPortProtect(byte[] package, ref ConfigPortProtect[] Config)
        {
            if (Config == null || package == null) return false;

            byte attribute = 0;
            byte portValue = 0;
            foreach (var item in ConfigNum2IndexOutPorts)
            {
                if (item.Value >= Config.Length)
                {
                    System.Diagnostics.Trace.WriteLine("fail for ProcessConfigPortProtect");
                    return false;
                }
                // Output number k uses byte 4+2k as the attribute and byte 5+2k as the value, and
                // is skipped when the packet is too short. For example, output 3 reads bytes 10
                // and 11.
                if ((5 + 2*item.Key) < package.Length)
                {
                    attribute = package[4 + 2*item.Key];
                    portValue = package[5 + 2*item.Key];
                    // Attribute 0 sets a fixed mode from the value: 0 is hold, 1 is close, 2 is
                    // open, and any other value leaves the mode unchanged.
                    if (attribute == 0)
                    {
                        switch (portValue)
                        {
                            case 0:
                                Config[item.Value].Mode=ConfigPortAttribute.PORT_HOLD;
                                break;
                            case 1:
                                Config[item.Value].Mode = ConfigPortAttribute.PORT_CLOSE;
                                break;
                            case 2:
                                Config[item.Value].Mode = ConfigPortAttribute.PORT_OPEN;
                                break;
                            default:
                                break;
                        }
                    }
                    else if (1 == attribute)
                    {
                        // Attribute 1 follows input number portValue, and attribute 2 follows it
                        // inverted. An unknown input number stops with false; earlier outputs are
                        // already changed, and this one is already in follow mode. Other
                        // attributes leave the output untouched.
                        Config[item.Value].Mode = ConfigPortAttribute.PORT_FOLLOW;

                        if (!ConfigNum2IndexInPorts.ContainsKey(portValue))
                        {
                            System.Diagnostics.Trace.WriteLine("fail for ProcessConfigPortProtect");
                            return false;
                        }
                        Config[item.Value].Source = ConfigNum2IndexInPorts[portValue];

                    }
                    else if (2 == attribute)
                    {
                        Config[item.Value].Mode = ConfigPortAttribute.PORT_REVERSEFOLLOW;

                        if (!ConfigNum2IndexInPorts.ContainsKey(portValue))
                        {
                            System.Diagnostics.Trace.WriteLine("fail for ProcessConfigPortProtect");
                            return false;
                        }
                        Config[item.Value].Source = ConfigNum2IndexInPorts[portValue];
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Writes OutPorts 0-17 back into bytes 8-10 of the stored out map, leaving the upper six
        /// bits of byte 10 as received. It then passes the map to the base handler only, so this
        /// class's OUTMAP override does not run and axis flags are not re-read. It expects an out
        /// map to have been received.
        /// </summary>
        bool ProcessUpdateLastOutmap()
        {
            //出口端口
            int v = lastOutMapPackage[8];
            for (int i = 0; i < 8; i++)
                if (OutPorts[i])
                {
                    v |= (byte)(1 << i);
                }
                else
                {
                    v &= ~(1 << i);
                }
            lastOutMapPackage[8] = (byte)v;
            
            v = lastOutMapPackage[9];
            for (int i = 0; i < 8; i++)
                if (OutPorts[i + 8])
                {
                    v |= (byte)(1 << i);
                }
                else
                {
                    v &= ~(1 << i);
                }
            lastOutMapPackage[9] = (byte)v;
            
            v = lastOutMapPackage[10];
            for (int i = 0; i < (2 + 0); i++)
                if (OutPorts[i + 16])
                {
                    v |= (byte)(1 << i);
                }
                else
                {
                    v &= ~(1 << i);
                }
            lastOutMapPackage[10] = (byte)v;

            base.OnReceive_DCMD_OUTMAP(lastOutMapPackage);

            return true;
        }

        /// <summary>
        /// Config must hold one entry per output because it is indexed by output number. The follow
        /// modes read InPorts at the configured source index.
        /// </summary>
        bool ProcessDoPortProtect(ref bool[] OutPorts, bool[] InPorts, ConfigPortProtect[] Config)
        {
            if ((Config == null) || (OutPorts == null) || (InPorts == null))
            {
                return false;
            }

            for (int i = 0; i != OutPorts.Length; i++)
            {
                switch (Config[i].Mode)
                {
                    // Hold leaves the output at its current value.
                    case ConfigPortAttribute.PORT_HOLD:
                        break;
                    case ConfigPortAttribute.PORT_CLOSE:
                        OutPorts[i] = false;
                        break;
                    case ConfigPortAttribute.PORT_OPEN:
                        OutPorts[i] = true;
                        break;
                    case ConfigPortAttribute.PORT_FOLLOW:
                        OutPorts[i] = InPorts[Config[i].Source];
                        break;
                    case ConfigPortAttribute.PORT_REVERSEFOLLOW:
                        OutPorts[i] = !InPorts[Config[i].Source];
                        break;
                    default:
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// The serial repeated in FEEDBACK when a period applies no new package.
        /// </summary>
        uint LastSendedSN = 0;
        public List<uint> m_ListSN = new List<uint>();
        /// <summary>
        /// Keeps the most recent 1000 applied serials; adding the 1001st drops the oldest.
        /// </summary>
        void SaveSN(uint curSN)
        {
            m_ListSN.Add(curSN);
            if (m_ListSN.Count > 1000)
                m_ListSN.RemoveAt(0);
        }
        /// <summary>
        /// For each axis with a latch, the enable condition holds when the enable port's level
        /// equals EnableValue. A change of the enable port into its active level re-seeds the latch
        /// port's last level and skips this period, so a latch edge at the moment of enabling is
        /// not reported. While enabled, a latch-port change is sent when the mode is AllEdge or the
        /// new level equals LatchValue. Rising-edge latches fire on 0 to 1, and trailing-edge
        /// latches on 1 to 0.
        /// </summary>
        void CheckLatch()
        {
            for (int i = 0; i != Axes.Length; i++)
            {
                Axis axis = Axes[i];

                if (axis.Latcher != null)
                {
                    bool enable = false;
                    bool b = false;
                    if (axis.Latcher.EnablePort.Type == PortType.Input)
                    {
                        b = axis.Latcher.EnablePort.GetPortValue(lastInMapPackage);
                        enable = b == axis.Latcher.EnableValue;
                    }
                    else
                    {
                        b = axis.Latcher.EnablePort.GetPortValue(lastOutMapPackage);
                        enable = b == axis.Latcher.EnableValue;
                    }

                    if (b != axis.Latcher.EnablePortLastValue && enable)
                    {
                        if (axis.Latcher.LatchPort.Type == PortType.Input)
                            axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                        else
                            axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                        axis.Latcher.EnablePortLastValue = b;
                        continue;   //此时锁存出于锁定状态
                    }

                    // Updated every period, even while disabled, so a later enable is detected as
                    // a change.
                    axis.Latcher.EnablePortLastValue = b;

                    if (enable)
                    {
                        bool value = false;
                        if (axis.Latcher.LatchPort.Type == PortType.Input)
                            value = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                        else
                            value = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                        if (value != axis.Latcher.LatchPortLastValue)
                        {
                            axis.Latcher.LatchPortLastValue = value;
                            if (axis.Latcher.LatchMode == LatchMode.AllEdge || value == axis.Latcher.LatchValue)
                            {
                                // The package carries the new level, not the mode.
                                byte[] package = GetLatchPackage(value, i);
                                EnsureUpWrite(package);
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// A 10-byte report: command, length, the per-axis latch subcommand at bytes 2-3, and the
        /// 32-bit encoder position at bytes 4-7. Byte 8 holds the axis bit when the edge level is
        /// high, else 0; for example, axis 2 rising gives 4.
        /// </summary>
        unsafe public byte[] GetLatchPackage(bool edge, int axisIndex)
        {
            byte[] package = new byte[10];
            fixed (byte* pb = package)
            {
                *(pb + 0) = (byte)UCMD.UCMD_UPKERNELINFO;
                *(pb + 1) = (byte)package.Length;
                ushort* nv = (ushort*)(pb + 2);
                // Only axes 0-4 get a subcommand here; for any other index, bytes 2-3 stay zero.
                switch (axisIndex)
                {
                    case 0: *nv = (ushort)CMD_APPINFO.Pnn_Latch_Axis0; break;
                    case 1: *nv = (ushort)CMD_APPINFO.Pnn_Latch_Axis1; break;
                    case 2: *nv = (ushort)CMD_APPINFO.Pnn_Latch_Axis2; break;
                    case 3: *nv = (ushort)CMD_APPINFO.Pnn_Latch_Axis3; break;
                    case 4: *nv = (ushort)CMD_APPINFO.Pnn_Latch_Axis4; break;
                }
                *(int*)(pb + 4) = (int)Axes[axisIndex].EncoderPulse;
                if (edge)
                    (*(pb + 8)) = (byte)Math.Pow(2, axisIndex);
            }

            return package;
        }

    }

}
