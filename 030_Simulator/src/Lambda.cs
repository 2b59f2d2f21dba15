namespace Simulator
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    class Lambda : Simulator.ControllerSimulator
    {
        public ServoType servoType { get; set; }

        public bool[] InPorts;
        public bool[] OutPorts;
        public Axis[] Axes;
        public HandWheel[] HandWheels;
        public int[] AVCs;
        public int CYCLEs = 4000;
        public int ActNum_OfAxis;
        public Queue<PulsePackage> m_PulseQueue;
        public uint NumofLosingMessage = 0;
        private byte[] lastInMapPackage;
        private byte[] lastOutMapPackage;
        public bool[] followStatus;
        public bool[] followCtrl;

        private uint m_PeriodCount = 0;
        private uint LastSendedSN;
        public List<uint> m_ListSN = new List<uint>();

        /// <summary>
        /// LD22E-04 board: 32 bus-servo axes, 38 inputs (X00-X37), 18 outputs (Y00-Y17), 48 follow
        /// status bits (in-map bytes 31-36) and 16 follow control bits (out-map bytes 29-30).
        /// </summary>
        public Lambda(string typeName)
        {
            m_strInMap = new string('.', 35) + "\0";
            m_strOutMap = new string('.', 29) + "\0";
            InPorts = new bool[38];
            OutPorts = new bool[18];
            Axes = new Axis[32];
            for (int i = 0; i < Axes.Length; i++)
                Axes[i] = new Axis();
            PulsePackage.m_ZeroPulses = new int[Axes.Length];
            HandWheels = new HandWheel[1];
            AVCs = new int[1];
            followStatus = new bool[48];
            followCtrl = new bool[16];
            m_PulseQueue = new Queue<PulsePackage>();
            servos = new List<MIIServo>();
            sortedServos = new List<MIIServo>();
            m_baseInfo.nNumofAxis = (byte)Axes.Length;
            m_baseInfo.nControlPeroid = (short)CYCLEs;
            SetName(typeName);
        }

        protected unsafe override void FillDynInfo(CONTROLLER_DYN_INFO_V1* p1)
        {
            p1->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000L;
            p1->nErrorCode = 0;
            int i = m_PulseQueue.Count;
            p1->nRemainedNccmdCount = (byte)(i > 255 ? 255 : i);
            int j = UpPort.m_nNumofError;
            p1->nErrorCount = (ushort)(j > 65535 ? 65535 : j);
        }

        protected override bool ProcessDownPackage(byte[] package)
        {
            bool success = base.ProcessDownPackage(package);
            if (success)
            {
                return success;
            }
            switch ((DCMD)package[0])
            {
                case DCMD.DCMD_ZEROPULSE:
                case DCMD.DCMD_PULSE:
                case DCMD.DCMD_PULSE128:
                    try
                    {
                        m_PulseQueue.Enqueue(new PulsePackage(ActNum_OfAxis, package));
                    }
                    catch (Exception e)
                    {
                        Program.ErrorHandler(e.Message);
                        IsError = true;
                    }
                    success = true;
                    break;
                default:
                    success = false;
                    break;
            }

            if (!success)
            {
                success = ProcessDownMIIPackage(package);
            }

            return success;
        }

        protected unsafe override Boolean OnReceive_DCMD_APPINFO(byte[] package)
        {
            if (!base.OnReceive_DCMD_APPINFO(package))
            {
                return false;
            }

            CMD_APPINFO cmd;
            bool success;
            fixed (byte* p = package)
            {

                cmd = (CMD_APPINFO)(*(ushort*)(p + 2));
            }
            success = false;

            if (cmd == CMD_APPINFO.Pnn_Latch_All ||
                (ushort)cmd >= (ushort)CMD_APPINFO.Pnn_Latch1 && (ushort)cmd <= (ushort)CMD_APPINFO.Pnn_Latch1 + 31)
            {
                success = ProcessLatchPackage(package);
            }
            else if (cmd == CMD_APPINFO.Pnn_ReadEncoder_All ||
                (ushort)cmd >= (ushort)CMD_APPINFO.Pnn_ReadEncoder_0 && (ushort)cmd <= (ushort)CMD_APPINFO.Pnn_ReadEncoder_15)
            {
                success = ProcessReadEncoderPackage_MII(package);
            }
            else if (cmd == CMD_APPINFO.Pnn_APP_PHX_CYCLE)
            {
                success = ProcessPhxCyclePackage(package);
            }

            if (!success)
            {
                success = OnReceive_DCMD_MII_APPINFO(package);
            }
            return success;
        }

        protected virtual unsafe bool ProcessPhxCyclePackage(byte[] package)
        {
            int expectedLength = 7;
            byte c_status;
            if (package[1] != expectedLength || package.Length < expectedLength)
            {
                c_status = 1;
            }
            else
            {
                fixed (byte* p = package)
                {
                    ushort* p2 = (ushort*)(p + 4);
                    if (*p2 >= m_baseInfo.nControlPeroid && *p2 % m_baseInfo.nControlPeroid == 0)
                    {

                        CYCLEs = *p2;
                        m_baseInfo.nControlPeroid = (short)CYCLEs;
                        c_status = 0;
                    }
                    else
                    {
                        c_status = 2;
                    }
                }
            }

            byte[] respFacts = new byte[6];
            fixed (byte* p3 = respFacts)
            {
                *p3 = package[0];
                p3[1] = (byte)respFacts.Length;
                p3[2] = package[2];
                p3[3] = package[3];
                p3[4] = c_status;
            }
            if (!EnsureUpWrite(respFacts)) return false;
            return true;
        }

        protected virtual bool ProcessLatchPackage(byte[] package)
        {
            if (package[2] == 0x11)
            {
                if (package.Length < 4 + 2 * Axes.Length + 1)
                {
                    return false;
                }

                bool hasLatchMode = package.Length == 4 + 2 * Axes.Length + 1 + 1;
                uint latchModeParam = 0;
                if (hasLatchMode)
                {
                    latchModeParam = package[4 + 2 * Axes.Length];
                }
                for (int i = 0; i < Axes.Length; i++)
                {
                    byte enableParam = package[4 + 2 * i];
                    byte latchParam = package[4 + 2 * i + 1];
                    ConfigLatch(i, enableParam, latchParam, latchModeParam);
                }
            }
            else
            {
                int paramSize;
                uint latchModeParam = 0;
                if (package.Length < 4 + 4)
                {
                    return false;
                }

                paramSize = package.Length - 4 - 3;
                switch (paramSize)
                {
                    case 1:
                        latchModeParam = package[6];
                        break;
                    case 2:
                        latchModeParam = (uint)(package[6] | (package[7] << 8));
                        break;
                    case 3:
                        latchModeParam = (uint)(package[6] | (package[7] << 8) | (package[8] << 16));
                        break;
                    case 4:
                        latchModeParam = (uint)(package[6] | (package[7] << 8) | (package[8] << 16) |
                            (package[9] << 24));
                        break;
                }

                byte enableParam = package[4];
                byte latchParam = package[5];
                byte index = package[2];
                ConfigLatch(index, enableParam, latchParam, latchModeParam);
            }

            return true;
        }

        private void ConfigLatch(int axisIndex, byte enablePort, byte latchPort, uint latchMode)
        {
            EncoderLatch latcher = new EncoderLatch();
            latcher.EnablePort = LatchPortInfo.CreateLatchPortInfo((enablePort & 0x7f));
            latcher.EnableValue = false;
            if ((enablePort & 0x80) != 0)
            {
                latcher.EnableValue = true;
            }

            latcher.LatchPort = LatchPortInfo.CreateLatchPortInfo((latchPort & 0x7f));
            latcher.LatchValue = false;
            latcher.LatchMode = LatchMode.TrailingEdge;
            if ((latchPort & 0x80) != 0)
            {
                latcher.LatchValue = true;
                latcher.LatchMode = LatchMode.RisingEdge;
            }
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

            if ((latchMode & (uint)Math.Pow(2, axisIndex)) != 0)
            {
                latcher.LatchMode = LatchMode.AllEdge;
            }

            Axes[axisIndex].Latcher = latcher;
        }

        protected unsafe override Boolean OnReceive_DCMD_OUTMAP(byte[] package)
        {
            //处理收到下位机过来的OUTMAP命令包
            base.OnReceive_DCMD_OUTMAP(package);
            if (package.Length < 31)
            {
                return false;
            }
            lastOutMapPackage = package;
            int val = 0;

            // p[8..10]--输出点状态，bit位表示，1接通，0断开
            val = package[8];
            for (int i = 0; i < 8; i++)
            {
                OutPorts[i] = (val >> i & 0x1) != 0;
            }
            val = package[9];
            for (int i = 0; i < 8; i++)
            {
                OutPorts[8 + i] = (val >> i & 0x1) != 0;
            }
            val = package[10];
            for (int i = 0; i < 2; i++)
            {
                OutPorts[16 + i] = (val >> i & 0x1) != 0;
            }

            // p[11..14]--伺服使能状态[0, 31]，bit位表示，1使能，0失能
            val = package[11];
            for (int i = 0; i < 8; i++)
            {
                Axes[i].Enable = (val >> i & 0x1) != 0;
            }
            val = package[12];
            for (int i = 8; i < 16; i++)
            {
                Axes[i].Enable = (val >> (i - 8) & 0x1) != 0;
            }
            val = package[13];
            for (int i = 16; i < 24; i++)
            {
                Axes[i].Enable = (val >> (i - 16) & 0x1) != 0;
            }
            val = package[14];
            for (int i = 24; i < 32; i++)
            {
                Axes[i].Enable = (val >> (i - 24) & 0x1) != 0;
            }

            // p[15..18]--伺服ON状态[0, 31]，bit位表示， 1 ServoOn， 0 ServoOff
            val = package[15];
            for (int i = 0; i < 8; i++)
            {
                Axes[i].ServoOn = (val >> i & 0x1) != 0;
            }
            val = package[16];
            for (int i = 8; i < 16; i++)
            {
                Axes[i].ServoOn = (val >> (i - 8) & 0x1) != 0;
            }
            val = package[17];
            for (int i = 16; i < 24; i++)
            {
                Axes[i].ServoOn = (val >> (i - 16) & 0x1) != 0;
            }
            val = package[18];
            for (int i = 24; i < 32; i++)
            {
                Axes[i].ServoOn = (val >> (i - 24) & 0x1) != 0;
            }

            // p[19..22]--报警状态重置[0, 31]，bit位表示， 1复位，0返回
            val = package[19];
            for (int i = 0; i < 8; i++)
            {
                Axes[i].AlarmReset = (val >> i & 0x1) != 0;
            }
            val = package[20];
            for (int i = 8; i < 16; i++)
            {
                Axes[i].AlarmReset = (val >> (i - 8) & 0x1) != 0;
            }
            val = package[21];
            for (int i = 16; i < 24; i++)
            {
                Axes[i].AlarmReset = (val >> (i - 16) & 0x1) != 0;
            }
            val = package[22];
            for (int i = 24; i < 32; i++)
            {
                Axes[i].AlarmReset = (val >> (i - 24) & 0x1) != 0;
            }

            // p[23, 24]--累积补偿值
            fixed (byte* pp = package)
            {
                ushort* p2 = (ushort*)(pp + 23);
                AVCs[0] = *p2;
            }

            // p[25..28]--HOLD状态[0, 31]，bit位表示， 1有效，0无效
            val = package[25];
            for (int i = 0; i < 8; i++)
            {
                Axes[i].HoldEnable = (val >> i & 0x1) != 0;
            }
            val = package[26];
            for (int i = 8; i < 16; i++)
            {
                Axes[i].HoldEnable = (val >> (i - 8) & 0x1) != 0;
            }
            val = package[27];
            for (int i = 16; i < 24; i++)
            {
                Axes[i].HoldEnable = (val >> (i - 16) & 0x1) != 0;
            }
            val = package[28];
            for (int i = 24; i < 32; i++)
            {
                Axes[i].HoldEnable = (val >> (i - 24) & 0x1) != 0;
            }

            // p[29, 30]--框架联动轴，bit位表示， 1有效，0无效
            val = package[29];
            for (int i = 0; i < 8; i++)
            {
                followCtrl[i] = (val >> i & 0x1) != 0;
            }
            val = package[30];
            for (int i = 8; i < 16; i++)
            {
                followCtrl[i] = (val >> (i - 8) & 0x1) != 0;
            }
            return true;
        }

        private unsafe byte[] Transmit_UCMD_FEEDBACK(UInt32 sn)
        {
            //创建从下位机发送到上位机的反馈值命令（UCMD_FEEDBACK）
            byte[] package = new byte[1 + 1 + 4 + 4 + Axes.Length * sizeof(int) + 1/*CRC*/];
            fixed (byte* p = package)
            {
                *p = (byte)UCMD.UCMD_FEEDBACK;
                p[1] = (byte)package.Length;
                uint* p3 = (uint*)(p + 1 + 1);
                *p3 = m_PeriodCount;
                uint* p2 = (uint*)(p + 1 + 1 + 4);
                *p2 = sn;

                int* pp = (int*)(p + 1 + 1 + 4 + 4);
                for (int i = 0; i < Axes.Length; i++)
                {
                    pp[i] = (int)Axes[i].EncoderPulse;
                }
            }
            return package;
        }

        private unsafe byte[] Transmit_UCMD_INMAP()
        {
            //创建从下位机发送到上位机的输入状态命令 （UCMD_INMAP）
            byte[] package = new byte[2 + this.m_strInMap.Length];
            fixed (byte* p = package)
            {
                *p = (byte)UCMD.UCMD_INMAP;
                p[1] = (byte)package.Length;

                p[2] |= (byte)(DownPort.IsConnected ? 0x01 : 0x0);
                p[2] |= (byte)(IsError ? 0 : 0x02);

                int* pp = (int*)(p + 21);
                *pp = HandWheels[0].Counter;
                p[25] = (byte)HandWheels[0].Ratio;											//倍率
                p[26] = (byte)HandWheels[0].AxisNo;		//轴号

                uint* pport = (uint*)(p + 8);
                *pport = 0;
                for (int i = 0; i < 32; i++)
                {
                    if (InPorts[i]) *pport |= (UInt32)(1 << i);
                }
                byte* pInSpecilPortState = p + 12;
                *pInSpecilPortState = 0;
                for (int i = 0; i < 6; i++)
                {
                    if (InPorts[32 + i]) *pInSpecilPortState |= (byte)(1 << i);
                }
                byte* pAlarm0 = p + 13;
                *pAlarm0 = 0;
                for (int i = 0; i < 8; i++)
                {
                    if (Axes[i].Alarm) *pAlarm0 |= (byte)(1 << i);
                }
                byte* pAlarm1 = p + 14;
                *pAlarm1 = 0;
                for (int i = 8; i < 16; i++)
                {
                    if (Axes[i].Alarm) *pAlarm1 |= (byte)(1 << (i - 8));
                }
                byte* pAlarm2 = p + 15;
                *pAlarm2 = 0;
                for (int i = 16; i < 24; i++)
                {
                    if (Axes[i].Alarm) *pAlarm2 |= (byte)(1 << (i - 16));
                }
                byte* pAlarm3 = p + 16;
                *pAlarm3 = 0;
                for (int i = 24; i < 32; i++)
                {
                    if (Axes[i].Alarm) *pAlarm3 |= (byte)(1 << (i - 24));
                }
                byte* pZero0 = p + 17;
                *pZero0 = 0;
                for (int i = 0; i < 8; i++)
                {
                    if (Axes[i].Zero) *pZero0 |= (byte)(1 << i);
                }
                byte* pZero1 = p + 18;
                *pZero1 = 0;
                for (int i = 8; i < 16; i++)
                {
                    if (Axes[i].Zero) *pZero1 |= (byte)(1 << (i - 8));
                }
                byte* pZero2 = p + 19;
                *pZero2 = 0;
                for (int i = 16; i < 24; i++)
                {
                    if (Axes[i].Zero) *pZero2 |= (byte)(1 << (i - 16));
                }
                byte* pZero3 = p + 20;
                *pZero3 = 0;
                for (int i = 24; i < 32; i++)
                {
                    if (Axes[i].Zero) *pZero3 |= (byte)(1 << (i - 24));
                }

                //保持、面板互锁
                pZero3 = p + 27;
                for (int i = 0; i < 8; i++)
                {
                    if (Axes[i].HoldEnable) *pZero3 |= (byte)(1 << i);
                }
                pZero3 = p + 28;
                for (int i = 8; i < 16; i++)
                {
                    if (Axes[i].HoldEnable) *pZero3 |= (byte)(1 << (i - 8));
                }
                pZero3 = p + 29;
                for (int i = 16; i < 24; i++)
                {
                    if (Axes[i].HoldEnable) *pZero3 |= (byte)(1 << (i - 16));
                }
                pZero3 = p + 30;
                for (int i = 24; i < 32; i++)
                {
                    if (Axes[i].HoldEnable) *pZero3 |= (byte)(1 << (i - 24));
                }

                //框架联动轴 -- 6字节:0...47轴
                pZero3 = p + 31;
                *pZero3 = 0;
                for (int i = 0; i < 8; i++)
                {
                    if (followStatus[i]) *pZero3 |= (byte)(1 << i);
                }
                pZero3 = p + 32;
                *pZero3 = 0;
                for (int i = 8; i < 16; i++)
                {
                    if (followStatus[i]) *pZero3 |= (byte)(1 << (i - 8));
                }
                pZero3 = p + 33;
                *pZero3 = 0;
                for (int i = 16; i < 24; i++)
                {
                    if (followStatus[i]) *pZero3 |= (byte)(1 << (i - 16));
                }
                pZero3 = p + 34;
                *pZero3 = 0;
                for (int i = 24; i < 32; i++)
                {
                    if (followStatus[i]) *pZero3 |= (byte)(1 << (i - 24));
                }
                pZero3 = p + 35;
                *pZero3 = 0;
                for (int i = 32; i < 40; i++)
                {
                    if (followStatus[i]) *pZero3 |= (byte)(1 << (i - 32));
                }
                pZero3 = p + 36;
                *pZero3 = 0;
                for (int i = 40; i < 48; i++)
                {
                    if (followStatus[i]) *pZero3 |= (byte)(1 << (i - 40));
                }
            }
            return package;
        }

        private byte[] Transmit_UCMD_MII_STATUS()
        {
            //创建从下位机发送到上位机的MII状态命令（UCMD_MII_STATUS）
            if (servos.Count == 0) { return null; }
            int count = 1 + 1 + 4 * servos.Count + 1;
            byte[] package = new byte[count];
            package[0] = (byte)MII_U_D_CMD.M2CMD_UCMD;
            package[1] = (byte)count;
            for (int i = 0; i < servos.Count; i++)
            {
                Create_MII_STATUS_PACKAGE(package, i);
            }
            return package;
        }

        private unsafe void Create_MII_STATUS_PACKAGE(byte[] Package, int i)
        {
            bool p = true;
            servos[i].mainStatus.PON = p;
            if (Axes[i].Alarm)
            {
                servos[i].mainStatus.ALM = true;
                servos[i].mainStatus.SVON = false;
                Axes[i].ALARMID = 0x00;
            }
            else
            {
                servos[i].mainStatus.ALM = false;
                servos[i].mainStatus.SVON = Axes[i].ServoOn;
                Axes[i].ALARMID = 0x00;
            }

            uint ALM = Convert.ToUInt32(servos[i].mainStatus.ALM);
            uint WARNG = Convert.ToUInt32(servos[i].mainStatus.WARNG);
            uint PON = Convert.ToUInt32(servos[i].mainStatus.PON);
            uint SVON = Convert.ToUInt32(servos[i].mainStatus.SVON);

            fixed (byte* pbystring_1 = Package)
            {
                int* imsg = (int*)((IntPtr)(void*)pbystring_1 + 1 + 1 + 4 * i);
                *imsg = (int)ALM | ((int)WARNG) << 1 | ((int)SVON) << 2 | ((int)PON) << 3 | (int)Axes[i].ALARMID;
            }
        }

        protected override void OnControlPeriod()
        {

            byte[] package_Mii = Transmit_UCMD_MII_STATUS();
            if (package_Mii != null)
            {
                bool success = UpPort.Write(package_Mii);
                if (!success)
                {
                    this.NumofLosingMessage++;
                }
            }

            m_PeriodCount++;
            UInt32 curSN = UInt32.MaxValue;
            if (m_PulseQueue.Count > 0)
            {
                {
                    try
                    {
                        PulsePackage pp = m_PulseQueue.Dequeue();
                        if (pp.Pulses128 != null)
                        {
                            for (int i = 0; i < pp.Pulses128.Length; i++)
                            {
                                Axes[i].SetCommandPulse128(pp.Pulses128[i]);
                            }
                        }
                        curSN = pp.SerialNo;
                        SaveSN(curSN);
                    }
                    catch (Exception)
                    {
                        IsError = true;
                    }
                }
            }
            if (UpPort.m_WritePipe != null && UpPort.m_WritePipe.IsConnected)
            {
                {
                    byte[] pInMap = Transmit_UCMD_INMAP();
                    lastInMapPackage = pInMap;
                    if (pInMap != null)
                    {
                        bool success = UpPort.Write(pInMap);
                        if (!success)
                        {
                            this.NumofLosingMessage++;
                        }
                    }
                    if (curSN == UInt32.MaxValue)
                    {
                        curSN = LastSendedSN;
                    }
                    else
                    {
                        LastSendedSN = curSN;
                    }
                    {
                        byte[] pFeedback = Transmit_UCMD_FEEDBACK(curSN);
                        if (pFeedback != null)
                        {
                            bool success = UpPort.Write(pFeedback);
                            if (!success)
                            {
                                this.NumofLosingMessage++;
                            }
                        }
                    }

                    if (m_MIIQueue.Count > 0)
                    {
                        try
                        {
                            M2DownPackage mii = m_MIIQueue.Dequeue();
                            if (mii != null)
                            {
                                byte[] pFeedback_MII = Transmit_UCMD_FEEDBACK_MII(mii.SerialNo, mii);
                                if (pFeedback_MII != null && !UpPort.Write(pFeedback_MII))
                                    this.NumofLosingMessage++;
                            }
                        }
                        catch (Exception)
                        {
                            IsError = true;
                        }
                    }
                }
            }
            CheckLatch();

            while (readEncoderPackages != null && readEncoderPackages.Count > 0)
            {
                byte[] p = readEncoderPackages.Dequeue();
                if (!EnsureUpWrite(p))
                {
                    break;
                }
            }
        }

        private void SaveSN(UInt32 curSN)
        {
            this.m_ListSN.Add(curSN);
            if (this.m_ListSN.Count > 1000)
            {
                m_ListSN.RemoveAt(0);
            }
        }

        private void CheckLatch()
        {
            for (int i = 0; i < Axes.Length; i++)
            {
                Axis axis = Axes[i];
                if (axis.Latcher != null)
                {
                    bool _isValid = false;
                    bool enablePortValue;
                    if (axis.Latcher.EnablePort.Type == PortType.Input)
                    {
                        enablePortValue = axis.Latcher.EnablePort.GetPortValue(lastInMapPackage);
                        _isValid = enablePortValue == axis.Latcher.EnableValue;
                    }
                    else
                    {
                        enablePortValue = axis.Latcher.EnablePort.GetPortValue(lastOutMapPackage);
                        _isValid = enablePortValue == axis.Latcher.EnableValue;
                    }
                    if (enablePortValue != axis.Latcher.EnablePortLastValue && _isValid)
                    {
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

                        if (_isValid)
                        {
                            bool latchPortValue = false;
                            if (axis.Latcher.LatchPort.Type == PortType.Input)
                            {
                                latchPortValue = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                            }
                            else
                            {
                                latchPortValue = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                            }
                            if (latchPortValue != axis.Latcher.LatchPortLastValue)
                            {
                                axis.Latcher.LatchPortLastValue = latchPortValue;
                                if (axis.Latcher.LatchMode == LatchMode.AllEdge || latchPortValue == axis.Latcher.LatchValue)
                                {
                                    byte[] package = GetLatchPackage(latchPortValue, i);
                                    this.EnsureUpWrite(package);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Latch answer of one axis (as 057's): its code, the encoder position and a 32-axis level mask, the axis bit set when the port latched high.</summary>
        private unsafe byte[] GetLatchPackage(bool edge, int axisIndex)
        {
            byte[] package = new byte[1 + 1 + 2 + 4 + 4 + 1];
            fixed (byte* p = package)
            {
                p[0] = (byte)UCMD.UCMD_INTERNAL_CMD;
                p[1] = (byte)package.Length;
                *(ushort*)(p + 2) = (ushort)((int)CMD_APPINFO.Pnn_Latch_Axis0 + axisIndex);
                *(int*)(p + 4) = (int)Axes[axisIndex].EncoderPulse;
                if (edge)
                    *(uint*)(p + 8) = 1u << axisIndex;
            }
            return package;
        }

        public List<MIIServo> servos;
        public void CreateServos(byte[] ids)
        {
            servos.Clear();
            foreach (var item in ids)
            {
                AddServo(item);
            }
        }

        public bool AddServo(byte id)
        {
            if (servos.Count >= 32)
            {
                return false;
            }

            int i = -1;
            bool bFind = true;
            do
            {
                i++;
                if (GetServo(i) == null)
                {
                    bFind = false;
                }
            } while (bFind && i < 32);

            servos.Add(new MIIServo(Axes[i], id, i));
            return true;
        }

        #region 广义MII语言处理

        public Queue<M2DownPackage> m_MIIQueue = new Queue<M2DownPackage>();
        List<byte> servoIDList = new List<byte>();

        private bool ProcessDownMIIPackage(byte[] package)
        {
            MII_U_D_CMD eCmd = (MII_U_D_CMD)package[0];
            if (eCmd == MII_U_D_CMD.M2CMD_CONTINUE)
            {
                IsError = true;
                return true;
            }
            else if (eCmd == MII_U_D_CMD.M2CMD)
            {
                try
                {
                    m_MIIQueue.Enqueue(new M2DownPackage(package));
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


        private bool OnReceive_DCMD_MII_APPINFO(byte[] package)
        {
            MIICMD_APPINFO eCmd;
            unsafe
            {
                fixed (byte* p = package)
                {
                    eCmd = (MIICMD_APPINFO)(*(ushort*)(p + 2));
                }
            }
            switch (eCmd)
            {
                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_ENABLE_MONITOR:
                    return ProcessEnablePackage(package);
                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_SERVO_MODE:
                    return ProcessServoPackage(package);
                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_INIT:
                    return ProcessInitPackage(package);
            }
            return false;
        }

        private List<MIIServo> sortedServos;
        Queue<byte[]> readEncoderPackages;
        private unsafe bool ProcessReadEncoderPackage_MII(byte[] package)
        {
            if (readEncoderPackages == null)
            {
                readEncoderPackages = new Queue<byte[]>((int)m_baseInfo.nNumofAxis);
            }

            byte type = package[2];
            if (type == 0x10)
            {
                int responseLength = 4 + 7 * sortedServos.Count + 1;
                byte[] respFacts = new byte[responseLength];
                fixed (byte* p = respFacts)
                {
                    *p = (byte)DCMD.DCMD_APPINFO;
                    p[1] = (byte)respFacts.Length;
                    p[2] = 0x10;
                    p[3] = 0;
                    for (int i = 0; i < sortedServos.Count; ++i)
                    {
                        Axis axis = Axes[sortedServos[i].AxisIndex];
                        byte* pParam = p + (4 + 7 * i);
                        byte* pResStatus = pParam;
                        *pResStatus = 1;
                        short* psignal = (short*)(pResStatus + 1);
                        *psignal = (short)(axis.EncoderPulse / axis.EncoderPPR);
                        int* pintensity = (int*)(psignal + 1);
                        *pintensity = (int)(axis.EncoderPulse % axis.EncoderPPR);
                    }
                }
                readEncoderPackages.Enqueue(respFacts);
            }
            else
            {
                if (type >= sortedServos.Count) return true;
                int responseLength = 1 + 1 + 1 + 1 + 1 + 2 + 4 + 1;
                byte[] respFacts = new byte[responseLength];
                fixed (byte* p = respFacts)
                {
                    *p = (byte)DCMD.DCMD_APPINFO;
                    p[1] = (byte)respFacts.Length;
                    p[2] = type;
                    p[3] = 0x10;
                    Axis axis = Axes[sortedServos[type].AxisIndex];
                    byte* pResStatus = p + 1 + 1 + 1 + 1;
                    *pResStatus = 1;
                    short* psignal = (short*)(pResStatus + 1);
                    *psignal = (short)(axis.EncoderPulse / axis.EncoderPPR);
                    int* pintensity = (int*)(psignal + 1);
                    *pintensity = (int)(axis.EncoderPulse % axis.EncoderPPR);
                    readEncoderPackages.Enqueue(respFacts);
                }
            }
            return true;
        }

        private bool ProcessEnablePackage(byte[] package)
        {
            EnsureUpWrite(package);
            return true;
        }
        private bool ProcessServoPackage(byte[] package)
        {
            EnsureUpWrite(package);
            return true;
        }
        private unsafe bool ProcessInitPackage(byte[] package)
        {
            //无论是否已经初始化，都需要重新执行
            ActNum_OfAxis = package[1] - 1 - 1 - 2 - 2 - 1;
            if (package.Length < 6 + Math.Max(ActNum_OfAxis, 0))
            {
                return false;
            }

            lock (servoIDList)
            {
                servoIDList.Clear();
                while (servoIDList.Count < ActNum_OfAxis)
                {
                    servoIDList.Add(package[6 + servoIDList.Count]);
                }

                CreateServos(servoIDList.ToArray());
                sortedServos.Clear();
                for (int i = 0; i < servoIDList.Count; i++)
                {
                    MIIServo servo = GetServo(servoIDList[i]);
                    if (servo != null)
                        sortedServos.Add(servo);
                }
            }
            fixed (byte* p = package)
            {
                ushort* p2 = (ushort*)(p + 4);
                CYCLEs = *p2 / 4;
                m_baseInfo.nControlPeroid = (short)CYCLEs;
                int loops = Math.Min(ActNum_OfAxis, 32);
                for (int i = 0; i < loops; i++)
                {
                    this.Axes[i].Address = (p + i)[6];	//轴地址
                }
            }

            byte[] respFacts = new byte[1 + 1 + 1 + 1 + 4 + 1];   // + the CRC byte (as 037)
            fixed (byte* p = respFacts)
            {
                *p = package[0];
                p[1] = (byte)respFacts.Length;
                p[2] = package[2];
                p[3] = package[3];
                int* p2 = (int*)(p + 1 + 1 + 1 + 1);
                *p2 = 0;										//初始化成功
            }
            EnsureUpWrite(respFacts);
            return true;
        }

        private unsafe byte[] Transmit_UCMD_FEEDBACK_MII(UInt32 sn, M2DownPackage sv)
        {
            //创建从下位机发送到上位机的反馈值命令（UCMD_FEEDBACK_MII）
            List<byte> res = new List<byte>();
            res.Add((byte)MII_U_D_CMD.M2CMD_UCMD);
            res.Add((byte)MIICMD_APPINFO.Pnn_APP_MII2P_SERVO_STATUS2);
            byte[] sndata = new byte[4];
            fixed (byte* p2 = sndata)
            {
                uint* p = (uint*)(p2);
                *p = sn;
            }
            res.AddRange(sndata);
            res.Add(sv.AxisIndex);
            res.Add(sv.CmdType);
            if (sv == null)
            {
                res.AddRange(new byte[15] { 0, 1, 0, 0, 0x00, 0, 0, 0, 0, 0, 0x00, 0, 0, 0, 0 });
            }
            else
            {
                res.AddRange(sortedServos[sv.AxisIndex].ProcessMIIServoCmd(sv));
            }
            res.Add(0);
            return res.ToArray();
        }
        #endregion

        private MIIServo GetServo(byte id)
        {
            return servos.Find(item =>
            {
                if (item.ServoID == id)
                {
                    return true;
                }

                return false;
            });
        }

        private MIIServo GetServo(int index)
        {
            return servos.Find(item =>
            {
                if (item.AxisIndex == index)
                {
                    return true;
                }
                return false;
            });
        }
    }

#if !SIMULATOR_M2 // repeats of 037's M2ServoCmd.cs and M2DownPackage.cs, which SimulatorM2 builds
    #region 外部调用
    public class M2DownMainCmd : M2Cmd
    {
        public bool IsPluse;
    }
    public class M2ServoCmd
    {
        public M2Cmd Maincmd;
        public M2Cmd Subcmd;
    }

    public class M2DownPackage
    {
        public byte M2Cmd { get; private set; }
        public UInt32 SerialNo { get; private set; }
        public byte AxisIndex { get; private set; }
        public byte CmdType { get; private set; }
        public byte[] CmdData { get; private set; }

        public M2Cmd MIICmd = new M2Cmd();
        public unsafe M2DownPackage(byte[] package)
        {
            M2Cmd = package[0];
            Int32 beginIndex = 8;
            int length = package[1] - beginIndex - 1;
            if (package.Length < beginIndex || length > package.Length - beginIndex)
            {
                throw new ArgumentException("Package length does not match its header.", "package");
            }
            fixed (byte* p = package)
            {
                UInt32* pSN = (UInt32*)(p + 2);
                SerialNo = *pSN;
                AxisIndex = package[6];
                CmdType = package[7];
                MIICmd.CmdData = new byte[length];
                for (int i = 0; i < length; i++)
                {
                    MIICmd.CmdData[i] = p[beginIndex + i];
                }
            }
        }
    }
    #endregion
#endif
}
