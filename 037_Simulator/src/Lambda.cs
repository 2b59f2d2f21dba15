/*
 * Simulates a bus-servo motion controller: it takes down packages from a host, queues pulse and M2
 * commands, and each control period advances the axes and sends status, input-map, feedback, latch
 * and encoder-reading packages back up. ProcessDownPackage and OnReceive_DCMD_APPINFO dispatch the
 * incoming bytes. Pulse packages go to m_PulseQueue and M2CMD packages to m_MIIQueue, while latch,
 * port-protect, encoder-read and init commands are handled at once. OnControlPeriod takes at most
 * one entry from each queue per period and shares lastInMapPackage and lastOutMapPackage with the
 * latch and port-protection logic. sortedServos is filled only by ProcessInitPackage, so
 * encoder-read and M2 feedback replies depend on an init package having arrived.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AxisConfigLibrary;

namespace Simulator
{
    /// <summary>
    /// Controller simulator whose axis, port, AVC and hand-wheel arrays are sized once in the
    /// constructor and then read and written by the package handlers and by the per-period up
    /// packages.
    /// </summary>
    public class Lambda : ControllerSimulator
    {
        /// <summary>
        /// Input states; bits 0-15 are packed into each in map, and entries serve as sources for
        /// follow and reverse-follow outputs.
        /// </summary>
        public bool[] InPorts;
        /// <summary>
        /// Output states, decoded from bytes 10-11 of each out map; rewritten by port protection
        /// while the up port is disconnected.
        /// </summary>
        public bool[] OutPorts;

        /// <summary>
        /// Map a host port number to an array index. The constructor makes them identity maps, and
        /// the output map's keys also set where each port's pair sits in a port-protect package.
        /// </summary>
        private Dictionary<byte, byte> ConfigNum2IndexInPorts;
        private Dictionary<byte, byte> ConfigNum2IndexOutPorts;

        /// <summary>
        /// One protection rule per output port, indexed the same as OutPorts, which the constructor
        /// sizes equally.
        /// </summary>
        public ConfigPortProtect[] Config;       
        public Axis[] Axes;
        public HandWheel[] HandWheels;
        /// <summary>
        /// Only AVCs[0] is written, from the UInt16 at bytes 8-9 of each out map.
        /// </summary>
        public int[] AVCs;
        /// <summary>
        /// Starts at 4000; ProcessInitPackage replaces it with a quarter of the period field it
        /// receives.
        /// </summary>
        public int CYCLEs;
        /// <summary>
        /// Set by ProcessInitPackage from the package length and passed to every PulsePackage built
        /// afterwards.
        /// </summary>
        public int ActNum_OfAxis;  //发送指令轴数
        /// <summary>
        /// Pulse packages waiting to be applied; OnControlPeriod applies one per period.
        /// </summary>
        public Queue<PulsePackage> m_PulseQueue;
        /// <summary>
        /// Incremented whenever an UpPort.Write in OnControlPeriod returns false.
        /// </summary>
        public uint NumofLosingMessage;//Sim没有接受DCMD指令导致反馈给PC的NCSTATUS反馈数据包丢失的次数。
        /// <summary>
        /// The in map built in the last period with a connected pipe; null until then. Latch setup
        /// and CheckLatch read port levels from it.
        /// </summary>
        byte[] lastInMapPackage;
        /// <summary>
        /// The out map last received, held by reference; ProcessUpdateLastOutmap edits it in place
        /// and feeds it back to the base handler.
        /// </summary>
        byte[] lastOutMapPackage;
        AxisConfigLibrary.AxisConfigXML axisConfigXML;
        /// <summary>
        /// Incremented once per control period and written into every feedback package; it wraps
        /// past UInt32.MaxValue under default unchecked arithmetic.
        /// </summary>
        private UInt32 m_PeriodCount;

        //---Latch ---
        private UInt32 LastSendedSN;                        // 添加接受到的未到达(Pop的)SN序号
        /// <summary>
        /// Serial numbers of consumed pulse packages; SaveSN keeps at most the latest 1000.
        /// </summary>
        public List<UInt32> m_ListSN;                       // 添加已经发送的SN序列

        /// <summary>
        /// M2 controller with the given axis (bus servo), input, output, hand-wheel and AVC counts;
        /// host port numbers map one to one onto the port arrays for port protection.
        /// </summary>
        public Lambda(int numofAxes, int numofInPorts, int numofOutPorts, int numofHandWheels, int numofAVCs, string typeName)
        {
            // Only the length matters here: 30 dots plus the terminator give 31, so
            // Transmit_UCMD_INMAP allocates 33 bytes, enough for its last UInt32 at offset 24.
            m_strInMap = new string('.', 30) + "\0";
            // The out map string is 27 characters long, counting its terminator.
            m_strOutMap = new string('.', 26) + "\0";
            InPorts = new bool[numofInPorts];
            OutPorts = new bool[numofOutPorts];
            Axes = new Axis[numofAxes];
            for (int i = 0; i < numofAxes; i++)
                Axes[i] = new Axis();
            // m_ZeroPulses is reached through the type name, so it is static and the most recently
            // built instance sets its length for all.
            PulsePackage.m_ZeroPulses = new int[numofAxes];
            HandWheels = new HandWheel[numofHandWheels];
            AVCs = new int[numofAVCs];
            m_PulseQueue = new Queue<PulsePackage>();
            m_MIIQueue = new Queue<M2DownPackage>();
            m_ListSN = new List<UInt32>();
            CYCLEs = 4000;
            // Each output port gets a default protection rule, which ProcessDoPortProtect applies
            // until a port-protect package changes it.
            Config = new ConfigPortProtect[numofOutPorts];
            ConfigNum2IndexOutPorts = new Dictionary<byte, byte>();
            ConfigNum2IndexInPorts = new Dictionary<byte, byte>();
            // Identity maps: host port number n refers to array index n.
            for (int i = 0; i < numofOutPorts; i++)
            {
                Config[i] = new ConfigPortProtect();
                ConfigNum2IndexOutPorts[(byte)i] = (byte)i;
            }
            for (int i = 0; i < numofInPorts; i++)
                ConfigNum2IndexInPorts[(byte)i] = (byte)i;
            // The base info reports the axis count and the starting period.
            m_baseInfo.nNumofAxis = (byte)numofAxes;
            m_baseInfo.nControlPeroid = (short)CYCLEs;
            SetName(typeName);
        }


        #region Process Config AxisInfo
        /// <summary>
        /// 加载获取上次界面的轴信息
        /// </summary>
        public void ProcessConfigAxeInfo(ref string typeName)
        {
            // Relative path, so the XML file is resolved against the process working directory.
            axisConfigXML = new AxisConfigLibrary.AxisConfigXML(typeName, "./SimulatorAxeConfig.xml");

            List<AxeConfig> resList;
            // On a successful read, list entries are applied in order to Axes[0], Axes[1] and so
            // on, restoring the last total pulses and both PPR values.
            if (axisConfigXML.Read(out resList))
            {
                for (int i = 0; i < resList.Count(); i++)
                {
                    Axes[i].CommandPulse128 = resList[i].LastTotaPulses;
                    Axes[i].CommandPPR = (int)resList[i].CommandPPR;
                    Axes[i].EncoderPPR = (int)resList[i].EncoderPPR;
                }
            }
            else
            {
                // Without a readable file, a new one is written with zero total pulses and each
                // axis's current settings.
                List<AxeConfig> axeCfgcreateList = new List<AxeConfig>();
                for (int i = 0; i < Axes.Count(); i++)
                {
                    axeCfgcreateList.Add(new AxeConfig(0,
                                                       (long)Axes[i].CommandPPR,
                                                       (long)Axes[i].EncoderPPR,
                                                       (long)Axes[i].EncoderDirection,
                                                       (long)Axes[i].RotateMode,
                                                       (long)Axes[i].AxisDirection));
                }
                axisConfigXML.Write(ref axeCfgcreateList);
            }

            List<string> axisNames = new List<string>();
            // Without the CoreToc file no encoder data is loaded, though the XML step above has
            // already run.
            if (!File.Exists(SimulatorSettings.CoreToc))
            {
                return;
            }

            // A line counts as an axis entry when it contains G["AXES"][ in any letter case; its
            // name is the second comma-separated field with backslashes and quotes removed, so a
            // line a,"X",b yields X.
            foreach (string line in File.ReadAllLines(SimulatorSettings.CoreToc, Encoding.Default))
            {
                if (line.ToUpper().Contains("G[\"AXES\"]["))
                {
                    List<string> parts = new List<string>(line.Split(new char[] { ',' }));
                    string axisName = parts[1].Replace("\\", "").Replace("\"", "");
                    axisNames.Add(axisName);
                }
            }

            // Names are applied in file order, so the n-th matching line configures Axes[n].
            for (int i = 0; i < axisNames.Count; i++)
            {
                Axes[i].GetEncoderData(SimulatorSettings.Pmtx(axisNames[i]));
            }
        }
        #endregion

        #region Process Record AxisInfo
        /// <summary>
        /// 更新记录最近一次运动过的轴信息
        /// </summary>
        public void ProcessRecordAxeInfo()
        {
            // axisConfigXML is created only by ProcessConfigAxeInfo, so nothing is recorded unless
            // that ran first.
            if (axisConfigXML == null)
            {
                return;
            }

            // Unlike the initial file, the current CommandPulse128 of every axis is saved, so the
            // next ProcessConfigAxeInfo restores it.
            List<AxeConfig> axeCfgRecList = new List<AxeConfig>();
            for (int i = 0; i < Axes.Count(); i++)
            {
                axeCfgRecList.Add(new AxeConfig((Axes[i].CommandPulse128),
                                                (long)Axes[i].CommandPPR,
                                                (long)Axes[i].EncoderPPR,
                                                (long)Axes[i].EncoderDirection,
                                                (long)Axes[i].RotateMode,
                                                (long)Axes[i].AxisDirection));
            }
            axisConfigXML.Write(ref axeCfgRecList);
        }
        #endregion


        protected unsafe override void FillDynInfo(CONTROLLER_DYN_INFO_V1* p1)
        {
            //m_nTimerInterval刷新周期，m_nTimerCount接受触发计数
            p1->nTotalTime   = m_nTimerInterval * m_nTimerCount * 1000L; 
            p1->nErrorCode   = (byte)0;

            int queuedCount = m_PulseQueue.Count;
            // The remaining count saturates at the byte limit, so 300 queued packages report 255.
            p1->nRemainedNccmdCount = (queuedCount > 255) ? (byte)255 : (byte)queuedCount;

            int n = this.UpPort.m_nNumofError;
            // The error count saturates at 0xFFFF rather than wrapping.
            p1->nErrorCount = (n > 0xFFFF) ? (ushort)0xFFFF : (ushort)n;
        }

        public ServoType servoType { get; set; }

        /// <summary>
        /// 修改epos显示轴的个数
        /// </summary>
        public static int NumOfSlave { get; set; } = 2;
        /// <summary>
        /// The base class handles the package first. The three pulse commands are then queued, and
        /// anything else goes to ProcessDownMIIPackage.
        /// </summary>
        protected override bool ProcessDownPackage(Byte[] package)
        {
            bool retValue = base.ProcessDownPackage(package);
            if (retValue)
                return retValue;

            switch ((DCMD)package[0])
            {
                case DCMD.DCMD_ZEROPULSE:
                case DCMD.DCMD_PULSE:
                case DCMD.DCMD_PULSE128:
                    try
                    {
                        // The package is only parsed and queued here; OnControlPeriod applies it
                        // to the axes later.
                        this.m_PulseQueue.Enqueue(new PulsePackage(ActNum_OfAxis, package));

                    }
                    catch (Exception e)//防止报错
                    {
                        // A parse failure is reported and flags the controller as in error, yet
                        // the package still counts as handled.
                        Program.ErrorHandler(e.Message);
                        IsError = true;
                    }
                    retValue = true;
                    break;
                default:
                    retValue = false;
                    break;
            }

            if (retValue == false)
            {
                retValue = this.ProcessDownMIIPackage(package);
            };
            return retValue;
        }

        /// <summary>
        /// Runs only after the base handler accepts the package, then routes on the 16-bit
        /// sub-command at bytes 2-3. Anything unhandled, or any handler returning false, falls
        /// through to the bus-servo app-info handler.
        /// </summary>
        protected unsafe override bool OnReceive_DCMD_APPINFO(byte[] package)
        {
            if (!base.OnReceive_DCMD_APPINFO(package))
                return false;

            CMD_APPINFO appcmd;
            fixed (Byte* p = package)
            {
                // The UInt16 is read in host byte order; on a little-endian host, 0x1103 arrives
                // as bytes 03 11, so package[2] carries the axis index the per-axis latch form
                // reads.
                appcmd = (CMD_APPINFO)(*(UInt16*)(p + 2));
            }
            bool retValue = false;
            // The per-axis latch range 0x1100-0x111F spans 32 axes.
            if (appcmd == CMD_APPINFO.Pnn_Latch_All || ((UInt16)appcmd >= 0x1100 && (UInt16)appcmd <= 0x111f))
            {
                retValue = ProcessLatchPackage(package);
            }
            else if (appcmd == CMD_APPINFO.Pnn_ReadEncoder_All || ((UInt16)appcmd >= 0x1000 && (UInt16)appcmd <= 0x100F)) //处理mii
            {
                retValue = this.ProcessReadEncoderPackage_MII(package);
            }
            else if (appcmd == CMD_APPINFO.Pnn_Port_Protect)
            {
                retValue = this.ProcessConfigPortProtect(package, ref this.Config);
            }


            if (retValue == false)
            {
                retValue = this.OnReceive_DCMD_MII_APPINFO(package);
            }


            return retValue;
        }

        /// <summary>
        /// Entries are byte pairs starting at byte 4: port k's attribute sits at 4+2k and its value
        /// at 5+2k, so port 3 reads bytes 10 and 11. Ports whose pair lies past the package end
        /// keep their existing rule.
        /// </summary>
        private bool ProcessConfigPortProtect(byte[] package, ref ConfigPortProtect[] Config)
        {
            if (Config == null || package == null)
                return false;

            int portCount = (package[1] - 5) / 2;//取有效端口数据包的数量

            Byte portAttribute = 0;
            Byte Num = 0;
            foreach (KeyValuePair<Byte, Byte> pair in ConfigNum2IndexOutPorts)
            {
                if (5 + 2 * pair.Key < package.Length)
                {
                    portAttribute = package[4 + 2 * pair.Key];
                    Num = package[5 + 2 * pair.Key];

                    // With attribute 0, value 0 means hold, 1 close and 2 open; any other value
                    // leaves the rule as it was.
                    if (portAttribute == 0) //PORT_USER
                    {
                        switch (Num)//port_value 通过Num判断
                        {
                            case 0:
                                {
                                    Config[pair.Value].Mode = ConfigPortAttribute.PORT_HOLD;
                                }
                                break;
                            case 1:
                                {
                                    Config[pair.Value].Mode = ConfigPortAttribute.PORT_CLOSE;
                                }
                                break;
                            case 2:
                                {
                                    Config[pair.Value].Mode = ConfigPortAttribute.PORT_OPEN;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else if (1 == portAttribute)
                    {
                        // Attribute 1 follows an input and 2 inverts it. The value is an input
                        // port number mapped through ConfigNum2IndexInPorts, so a number not in
                        // the map throws KeyNotFoundException. Other attributes are ignored.
                        Config[pair.Value].Mode = ConfigPortAttribute.PORT_FOLLOW;
                        Config[pair.Value].Source = ConfigNum2IndexInPorts[Num];
                    }
                    else if (2 == portAttribute)
                    {
                        Config[pair.Value].Mode = ConfigPortAttribute.PORT_REVERSEFOLLOW;
                        Config[pair.Value].Source = ConfigNum2IndexInPorts[Num];
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes OutPorts 0-7 into byte 10 and 8-15 into byte 11 of the last out map and keeps all
        /// other bytes. It works on the last received out map, so one must have arrived first.
        /// </summary>
        private bool ProcessUpdateLastOutmap()
        {
            int value = (int)lastOutMapPackage[10];
            for (int i = 0; i < 8 && i < OutPorts.Length; i++)
            {
                if (OutPorts[i]) value |= (Byte)(0x01 << i);
                else
                {
                    // Clears only bit i, so bits for ports the array does not have stay as
                    // received.
                    value &= ~(0x01 << i);
                }
            }
            lastOutMapPackage[10] = (Byte)value;

            value = (int)lastOutMapPackage[11];
            for (int i = 0; i < 8 && 8 + i < OutPorts.Length; i++)
            {
                if (OutPorts[8 + i]) value |= (Byte)(0x01 << i);
                else
                {
                    value &= ~(0x01 << i);
                }
            }
            lastOutMapPackage[11] = (Byte)value;
            // Goes to the base handler rather than this class's override, so the edited map is not
            // decoded back into the axes.
            base.OnReceive_DCMD_OUTMAP(lastOutMapPackage);
            return true;
        }

        /// <summary>
        /// Forces each output by its rule: hold leaves it, close and open set it, follow copies its
        /// source input, and reverse-follow copies the inverse.
        /// </summary>
        private bool ProcessDoPortProtect(ref bool[] OutPorts, bool[] InPorts, ConfigPortProtect[] Config)
        {
            if (Config == null || OutPorts == null || InPorts == null)
                return false;

            for (int i = 0; i != OutPorts.Length; i++)
            {
                switch (Config[i].Mode)
                {
                    case ConfigPortAttribute.PORT_HOLD:   { } break;
                    case ConfigPortAttribute.PORT_CLOSE:  { OutPorts[i] = false; } break;
                    case ConfigPortAttribute.PORT_OPEN:   { OutPorts[i] = true; } break;
                    case ConfigPortAttribute.PORT_FOLLOW: { OutPorts[i] = InPorts[Config[i].Source]; } break;
                    case ConfigPortAttribute.PORT_REVERSEFOLLOW: { OutPorts[i] = !InPorts[Config[i].Source]; } break;
                    default: break;
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts two forms. The all-axes form (bytes 2-3 = 0x11, 0x00) holds an enable and a
        /// latch port byte per axis from byte 4. With 4 axes the minimum length is 13, and a length
        /// of 14 adds a mode byte at byte 12. The per-axis form carries the axis index in byte 2.
        /// </summary>
        protected virtual bool ProcessLatchPackage(byte[] package)
        {
            byte commandCode = package[2];
            byte optionCode = package[3];
            if (commandCode == 0x11 && optionCode == 0x00)
            {
                if (package.Length < 4 + 2 * Axes.Length + 1)
                    return false;

                // The mode byte is present only at exactly one byte over the minimum; with a
                // single byte, the all-edge mode can be set only for axes 0-7 in this form.
                bool isExisted = package.Length == 4 + 2 * Axes.Length + 1 + 1;
                UInt32 latchModeValue = 0;
                if (isExisted)
                {
                    latchModeValue = package[4 + 2 * Axes.Length];
                }

                for (int i = 0; i < Axes.Length; i++)
                {

                    Byte enblePort = package[4 + 2 * i];
                    Byte latchPort = package[4 + 2 * i + 1];
                    ConfigLatch(i, enblePort, latchPort, latchModeValue);
                }
            }
            else
            {

                int bytelen = 0;
                uint latchModeValue = 0;
                if (package.Length < 8)
                    return false;

                // In the per-axis form the ports are bytes 4-5 and the mode is the little-endian
                // value in the length-7 bytes from byte 6. Length 9 gives two bytes, mode = p6 |
                // p7<<8; lengths beyond 11 leave the mode 0.
                bytelen = package.Length - 7;
                switch (bytelen)
                {
                    case 1:
                        latchModeValue = package[6];
                        break;
                    case 2:
                        latchModeValue = package[6] | (UInt32)(package[7] << 8);
                        break;
                    case 3:
                        latchModeValue = package[6] | (UInt32)(package[7] << 8) | (UInt32)(package[8] << 16);
                        break;
                    case 4:
                        latchModeValue = package[6] | (UInt32)(package[7] << 8) | (UInt32)(package[8] << 16) | (UInt32)(package[9] << 24);
                        break;
                }

                byte enblePort = package[4];
                byte latchPort = package[5];
                int axixIndex = package[2];
                ConfigLatch(axixIndex, enblePort, latchPort, latchModeValue);
            }
            return true;
        }

        /// <summary>
        /// Bit 7 of each port byte is the active level and bits 0-6 the port code. A high latch
        /// level selects rising edge, a low one trailing edge, and a set mode bit for the axis
        /// overrides both with all edges. It replaces any earlier latcher on that axis.
        /// </summary>
        private void ConfigLatch(int axisIndex, byte enablePort, byte latchPort, uint latchMode)
        {
            EncoderLatch el = new EncoderLatch();

            el.EnablePort = LatchPortInfo.CreateLatchPortInfo((byte)(enablePort & 0x7F));
            el.EnableValue = false;
            if ((enablePort & 0x80) != 0)
                el.EnableValue = true;

            el.LatchPort = LatchPortInfo.CreateLatchPortInfo((byte)(latchPort & 0x7F));
            el.LatchValue = false;
            el.LatchMode = LatchMode.TrailingEdge;
            if ((latchPort & 0x80) != 0)
            {
                el.LatchValue = true;
                el.LatchMode = LatchMode.RisingEdge;
            }
            //开始锁存时立即初始化io的状态
            if (el.EnablePort.Type == PortType.Input)
                el.EnablePortLastValue = el.EnablePort.GetPortValue(lastInMapPackage);
            else
                el.EnablePortLastValue = el.EnablePort.GetPortValue(lastOutMapPackage);

            if (el.LatchPort.Type == PortType.Input)
                el.LatchPortLastValue = el.LatchPort.GetPortValue(lastInMapPackage);
            else
                el.LatchPortLastValue = el.LatchPort.GetPortValue(lastOutMapPackage);
            // Math.Pow(2, i) cast to uint equals 1<<i; for axis 2 a mode of 0b100 selects all
            // edges.
            if ((latchMode & (UInt32)Math.Pow(2, axisIndex)) != 0)
                el.LatchMode = LatchMode.AllEdge;
            Axes[axisIndex].Latcher = el;
        }
        /// <summary>
        /// Layout: bytes 8-9 AVC 0, 10-11 outputs 0-15, 12-15 enable, 16-19 servo-on, 20-23 alarm
        /// reset and 24-27 hold enable. In each four-byte group, bit j of byte k belongs to axis
        /// 8k+j, and flags are written for Axes[0] through Axes[31].
        /// </summary>
        unsafe protected override bool OnReceive_DCMD_OUTMAP(Byte[] package)
        {
            base.OnReceive_DCMD_OUTMAP(package);
            // Stored by reference, so edits made later by ProcessUpdateLastOutmap change this same
            // array.
            lastOutMapPackage = package;
            int value;
            fixed (Byte* p = package)
            {
                UInt16* p1 = (UInt16*)(p + 8);
                AVCs[0] = *p1;
            }
            value = 0;
            value = (int)(package[10]);
            for (int i = 0; i < 8 && i < OutPorts.Length; i++)
                OutPorts[i] = (value >> i & 0x01) != 0;

            value = (int)(package[11]);
            for (int i = 8; i < 16 && i < OutPorts.Length; i++)
                OutPorts[i] = (value >> i - 8 & 0x01) != 0;

            value = (int)(package[12]);
            for (int i = 0; i < 8; i++)
                Axes[i].Enable = (value >> i & 0x01) != 0;
            value = (int)(package[13]);
            for (int i = 8; i < 16; i++)
                Axes[i].Enable = (value >> i - 8 & 0x01) != 0;

            value = (int)(package[14]);
            for (int i = 16; i < 24; i++)
                Axes[i].Enable = (value >> i - 16 & 0x01) != 0;

            value = (int)(package[15]);
            for (int i = 24; i < 32; i++)
                Axes[i].Enable = (value >> i - 24 & 0x01) != 0;

            value = (int)(package[16]);
            for (int i = 0; i < 8; i++)
                Axes[i].ServoOn = (value >> i & 0x01) != 0;

            value = (int)(package[17]);
            for (int i = 8; i < 16; i++)
                Axes[i].ServoOn = (value >> i - 8 & 0x01) != 0;

            value = (int)(package[18]);
            for (int i = 16; i < 24; i++)
                Axes[i].ServoOn = (value >> i - 16 & 0x01) != 0;

            value = (int)(package[19]);
            for (int i = 24; i < 32; i++)
                Axes[i].ServoOn = (value >> i - 24 & 0x01) != 0;

            value = (int)(package[20]);
            for (int i = 0; i < 8; i++)
                Axes[i].AlarmReset = (value >> i & 0x01) != 0;

            value = (int)(package[21]);
            for (int i = 8; i < 16; i++)
                Axes[i].AlarmReset = (value >> i - 8 & 0x01) != 0;

            value = (int)(package[22]);
            for (int i = 16; i < 24; i++)
                Axes[i].AlarmReset = (value >> i - 16 & 0x01) != 0;

            value = (int)(package[23]);
            for (int i = 24; i < 32; i++)
                Axes[i].AlarmReset = (value >> i - 24 & 0x01) != 0;

            value = (int)(package[24]);
            for (int i = 0; i < 8; i++)
                Axes[i].HoldEnable = (value >> i & 0x01) != 0;

            value = (int)(package[25]);
            for (int i = 8; i < 16; i++)
                Axes[i].HoldEnable = (value >> i - 8 & 0x01) != 0;

            value = (int)(package[26]);
            for (int i = 16; i < 24; i++)
                Axes[i].HoldEnable = (value >> i - 16 & 0x01) != 0;

            value = (int)(package[27]);
            for (int i = 24; i < 32; i++)
                Axes[i].HoldEnable = (value >> i - 24 & 0x01) != 0;

            return true;
        }

        /// <summary>
        /// Layout: byte 0 command, byte 1 length, 2-5 period count, 6-9 serial, then one Int32
        /// encoder count per axis and a trailing zero byte. With 4 axes it is 27 bytes, and the
        /// byte-sized length fits up to 61 axes (255 bytes).
        /// </summary>
        unsafe private Byte[] Transmit_UCMD_FEEDBACK(UInt32 sn)
        {
            Byte[] package;
            package = new Byte[(10 + Axes.Length * 4) + 1];

            fixed (Byte* p = package)
            {
                *p = (Byte)DCMD.UCMD_AXEINFO;
                p[1] = (Byte)package.Length;

                UInt32* p1 = (UInt32*)(p + 2);
                *p1 = this.m_PeriodCount;
                p1[1] = sn;

                Int32* p2 = (Int32*)(p + 1 + 1 + 4 + 4);
                for (int i = 0; i < Axes.Length; i++)
                {
                    p2[i] = (Int32)Axes[i].EncoderPulse;
                }
            }

            return package;
        }

        /// <summary>
        /// Byte 2 holds status: bit 0 means the down port is connected and bit 1 means no error.
        /// Bytes 8-11 carry the hand-wheel counter and 12-13 its ratio and axis, so HandWheels[0],
        /// which the constructor leaves null, must be assigned before the first connected period.
        /// </summary>
        unsafe private Byte[] Transmit_UCMD_INMAP()
        {
            Byte[] package = new Byte[m_strInMap.Length + 2];
            fixed (Byte* p = package)
            {
                *p = (Byte)DCMD.UCMD_INMAP;
                p[1] = (Byte)package.Length;
                p[2] = (Byte)(p[2] | (DownPort.IsConnected ? 0x01 : 0));
                p[2] = (Byte)(p[2] | (IsError ? 0 : 0x02));
                //rest of p[2] is set by user

                Int32* p1 = (Int32*)(p + 1 + 1 + 1 + 1 + 4);
                *p1 = this.HandWheels[0].Counter;

                p[12] = (Byte)HandWheels[0].Ratio;
                p[13] = (Byte)HandWheels[0].AxisNo;


                // Only 16 input bits are set, so they land in bytes 14-15; the alarm word written
                // next starts at byte 16 and fills the rest of this UInt32's span.
                UInt32* p2 = (UInt32*)(p + 1 + 1 + 1 + 1 + 4 + 4 + 1 + 1);
                *p2 = 0;
                for (int j = 0; j < 16 && j < InPorts.Length; j++)
                {
                    if (InPorts[j])
                        *p2 = *p2 | ((UInt32)(0x01 << j));
                }

                UInt32* p3 = (UInt32*)(p + 1 + 1 + 1 + 1 + 4 + 4 + 4);
                *p3 = 0;
                // Alarm, zero and hold-enable bits for Axes[0]-Axes[31] go to bytes 16-19, 20-23
                // and 24-27, leaving bytes 28-32 zero.
                for (int j = 0; j < 32; j++)
                {
                    if (Axes[j].Alarm)
                        *p3 = *p3 | ((UInt32)(0x01 << j));
                }

                UInt32* p4 = (UInt32*)(p + 1 + 1 + 1 + 1 + 4 + 4 + 4 + 4);
                *p4 = 0;
                for (int j = 0; j < 32; j++)
                {
                    if (Axes[j].Zero)
                        *p4 = *p4 | ((UInt32)(0x01 << j));
                }

                UInt32* p5 = (UInt32*)(p + 1 + 1 + 1 + 1 + 4 + 4 + 4 + 4 + 4);
                *p5 = 0;
                for (int j = 0; j < 32; j++)
                {
                    if (Axes[j].HoldEnable)
                        *p5 = *p5 | ((UInt32)(0x01 << j));
                }
            }
            return package;
        }
       
        #region STIIWY

        /// <summary>
        /// Bus-servo objects, each bound to an axis; AddServo caps the count at NumOfSlave.
        /// </summary>
        public List<MIIServo> servos = new List<MIIServo>();
        /// <summary>
        /// Servo IDs from the last init package, in package order; rebuilt under a lock in
        /// ProcessInitPackage.
        /// </summary>
        private List<byte> servoIDList = new List<byte>();
        /// <summary>
        /// Servos in the order their IDs appear in the init package; the encoder-read and M2
        /// feedback replies index it by that position.
        /// </summary>
        private List<MIIServo> sortedServos = new List<MIIServo>();

        /// <summary>
        /// M2 command packages; one is answered per period while the up pipe is connected.
        /// </summary>
        public Queue<M2DownPackage> m_MIIQueue;
        /// <summary>
        /// Returns null when no servos exist, so OnControlPeriod sends nothing. Otherwise each
        /// servo gets a 4-byte slot at 2+4i, so 2 servos give 11 bytes.
        /// </summary>
        private byte[] Transmit_UCMD_MII_STATUS()
        {
            if (servos.Count == 0)
                return null;
            int len = 2 + 4 * servos.Count + 1;
            byte[] package = new byte[len];

            package[0] = (byte)MII_U_D_CMD.MIICMD_STATUS;
            package[1] = (byte)len;

            for (int i = 0; i < servos.Count; i++)
            {
                Create_MII_STATUS_PACKAGE(package, i);
            }

            return package;
        }

        /// <summary>
        /// PON is always set. ALM follows Axes[i].Alarm, and SVON is forced false under alarm and
        /// otherwise follows ServoOn. Bits pack as ALM 0, WARNG 1, SVON 2 and 4, and PON 3. With no
        /// alarm or warning and servo on, that gives 4+8+16 = 0x1C. Servo i pairs with Axes[i] by
        /// list position.
        /// </summary>
        unsafe private void Create_MII_STATUS_PACKAGE(byte[] Package, int i)
        {
            servos[i].mainStatus.PON = true;
            if (Axes[i].Alarm)
            {
                servos[i].mainStatus.ALM = true;
                servos[i].mainStatus.SVON = false;
                Axes[i].ALARMID = 0;
            }
            else
            {
                servos[i].mainStatus.ALM = false;
                servos[i].mainStatus.SVON = Axes[i].ServoOn;
                Axes[i].ALARMID = 0;
            }
            UInt32 ALM = Convert.ToUInt32(servos[i].mainStatus.ALM);
            UInt32 WARNG = Convert.ToUInt32(servos[i].mainStatus.WARNG);
            UInt32 PON = Convert.ToUInt32(servos[i].mainStatus.PON);
            UInt32 SVON = Convert.ToUInt32(servos[i].mainStatus.SVON);

            fixed (Byte* p = Package)
            {
                UInt32* statusInfo = (UInt32*)(p + 1 + 1 + (4 * i));
                *statusInfo = (Byte)(ALM | (WARNG << 1) | (SVON << 2) | (PON << 3) | (SVON << 4) | (Axes[i].ALARMID));
            }
        }

        /// <summary>
        /// Order per period: servo status, one pulse package, then in map, feedback and one M2
        /// reply while connected, then latch checks, queued encoder replies and port protection
        /// while disconnected.
        /// </summary>
        protected override void OnControlPeriod()
        {

            // Status is written whether or not the pipe is connected; each failed write is
            // counted.
            byte[] package = Transmit_UCMD_MII_STATUS();
            if (package != null)
            {
                if (!this.UpPort.Write(package))
                {
                    this.NumofLosingMessage++;
                }
            }

            m_PeriodCount++;
            // MaxValue marks a period in which no pulse package was taken.
            UInt32 clientSN = UInt32.MaxValue;
            if (m_PulseQueue.Count > 0)
            {
                try
                {
                    PulsePackage pkg = this.m_PulseQueue.Dequeue();
                    // Element i of Pulses128 drives Axes[i].
                    if (pkg.Pulses128 != null)
                    {
                        for (int i = 0; i < pkg.Pulses128.Length; i++)
                        {
                            Axes[i].SetCommandPulse128(pkg.Pulses128[i]);
                        }
                    }


                    clientSN = pkg.SerialNo;
                    SaveSN(clientSN); // 点动的过程中也会有数据存储的过程  
                }
                catch (Exception)//防止报错
                {
                    // A failing package is dropped and flags the controller as in error; the
                    // period goes on.
                    IsError = true;
                }
            }

            if (UpPort.m_WritePipe != null && UpPort.m_WritePipe.IsConnected) // 链接完成上送数据
            {
                #region MII

                byte[] rPackage = Transmit_UCMD_INMAP();
                // Refreshed only while connected, so latches checked while disconnected compare
                // against the last in map sent.
                this.lastInMapPackage = rPackage;
                if (rPackage != null)
                {
                    if (!this.UpPort.Write(rPackage))
                    {
                        this.NumofLosingMessage++;
                    }
                }
                // If serial 42 was consumed last period and none this period, feedback repeats 42.
                // A real serial equal to UInt32.MaxValue is handled the same way.
                if (clientSN == UInt32.MaxValue)//没有取到轴指令包
                {
                    clientSN = LastSendedSN;
                }
                else
                {
                    LastSendedSN = clientSN;
                }

                byte[] fPackage = Transmit_UCMD_FEEDBACK(clientSN);
                if (fPackage != null)
                {
                    if (!UpPort.Write(fPackage))
                    {
                        this.NumofLosingMessage++;
                    }
                }


                // At most one M2 package is answered per period, using its own serial instead of
                // the pulse serial.
                if (m_MIIQueue.Count > 0)
                {
                    try
                    {
                        M2DownPackage downPackage = m_MIIQueue.Dequeue();
                        if (downPackage != null)
                        {
                            byte[] fMPackage = Transmit_UCMD_FEEDBACK_MII(downPackage.SerialNo, downPackage);
                            if (fMPackage != null)
                            {
                                if (!UpPort.Write(fMPackage))
                                {
                                    this.NumofLosingMessage++;
                                }
                            }
                        }
                    }
                    catch (Exception)//防止报错
                    {
                        IsError = true;
                    }
                }

                #endregion 
            }

            // Runs after the in map refresh so latches see this period's inputs.
            CheckLatch();


            // Sends queued encoder replies until EnsureUpWrite reports a failure; the rest wait
            // for the next period.
            while (this.readEncoderPackages != null && this.readEncoderPackages.Count > 0)//返回初始位置的数据包
            {
                byte[] package1 = this.readEncoderPackages.Dequeue();
                if (!this.EnsureUpWrite(package1))
                {
                    break;
                }
            }

            // While the up port is disconnected, outputs follow their protection rules and the
            // result is mirrored into the last out map.
            if (!UpPort.IsConnected)
            {
                this.ProcessDoPortProtect(ref OutPorts, InPorts, Config);
                this.ProcessUpdateLastOutmap();
            }
        }
        /// <summary>
        /// Keeps the latest 1000 serials; adding the 1001st drops the oldest.
        /// </summary>
        void SaveSN(UInt32 curSN)
        {
            m_ListSN.Add(curSN);
            if (m_ListSN.Count > 1000)
            {
                m_ListSN.RemoveAt(0);
            }
        }

        /// <summary>
        /// For each axis with a latcher, enable counts as active when its port level equals
        /// EnableValue. While active, a change on the latch port updates the baseline and sends a
        /// latch package if the mode is all-edge or the new level equals LatchValue. With
        /// LatchValue true, false→true sends and true→false does not.
        /// </summary>
        private void CheckLatch()
        {
            for (int i = 0; i < Axes.Length; i++)
            {
                Axis axis = Axes[i];
                if (axis.Latcher != null)
                {
                    bool isEnable = false;
                    bool curEnableValue = false;
                    //enable
                    if (axis.Latcher.EnablePort.Type == PortType.Input)
                    {
                        curEnableValue = axis.Latcher.EnablePort.GetPortValue(lastInMapPackage);
                        isEnable = (curEnableValue == axis.Latcher.EnableValue);
                    }
                    else
                    {
                        curEnableValue = axis.Latcher.EnablePort.GetPortValue(lastOutMapPackage);
                        isEnable = (curEnableValue == axis.Latcher.EnableValue);
                    }


                    // When the enable signal has just changed to active, the latch baseline is
                    // re-sampled and nothing fires, so a level already present at enable time is
                    // not taken as an edge.
                    if (curEnableValue != axis.Latcher.EnablePortLastValue && isEnable) //EnableSignal Changed,reset
                    {
                        if (axis.Latcher.LatchPort.Type == PortType.Input)
                        {
                            axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                        }
                        else
                        {
                            axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                        }

                        axis.Latcher.EnablePortLastValue = curEnableValue;
                    }
                    else
                    {
                        axis.Latcher.EnablePortLastValue = curEnableValue;
                        if (isEnable) //enabled
                        {
                            bool curPortValue = false;
                            if (axis.Latcher.LatchPort.Type == PortType.Input)
                            {
                                curPortValue = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                            }
                            else
                            {
                                curPortValue = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                            }


                            if (curPortValue != axis.Latcher.LatchPortLastValue)//LatchSignal Changed
                            {
                                axis.Latcher.LatchPortLastValue = curPortValue;
                                if (axis.Latcher.LatchMode == LatchMode.AllEdge || (curPortValue == axis.Latcher.LatchValue))
                                {
                                    byte[] package = GetLatchPackage(curPortValue, i);
                                    this.EnsureUpWrite(package);
                                }
                            }

                        }
                    }
                }
            }
        }

        // Merged from 057's copy of this class.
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
                    default: break;
                }

                int* p2 = (int*)(p + 4);
                *p2 = (int)this.Axes[axisIndex].EncoderPulse;

                if (edge)
                    p[8] = (byte)Math.Pow(2, axisIndex);
            }

            return package;
        }

        /// <summary>
        /// Rebuilds the servo list from scratch; IDs past NumOfSlave are silently refused by
        /// AddServo.
        /// </summary>
        public void CreateServos(byte[] ids)
        {
            servos.Clear();
            foreach (byte id in ids)
            {
                this.AddServo(id);
            }
        }

        /// <summary>
        /// Binds the new servo to the lowest axis index no servo uses yet, so after a clear the
        /// first ID gets axis 0 and the second axis 1.
        /// </summary>
        public bool AddServo(byte id)
        {
            if (servos.Count >= NumOfSlave)
                return false;
            int i = -1;
            bool isExsited = true;
            do
            {
                i++;
                if (this.GetServo(i) == null)
                    isExsited = false;
            }
            while (isExsited && i < NumOfSlave);
            servos.Add(new MIIServo(Axes[i], id, i));
            return true;
        }
        /// <summary>
        /// M2CMD_CONTINUE only flags an error; M2CMD is queued for OnControlPeriod. Both count as
        /// handled, and any other command returns false.
        /// </summary>
        private bool ProcessDownMIIPackage(byte[] package)
        {
            MII_U_D_CMD command = (MII_U_D_CMD)(package[0]);
            switch (command)
            {
                case MII_U_D_CMD.M2CMD_CONTINUE:
                    {
                        this.IsError = true;
                    }
                    return true;
                case MII_U_D_CMD.M2CMD:          //内存指令
                    {
                        try
                        {
                            this.m_MIIQueue.Enqueue(new M2DownPackage(package));
                        }
                        catch (Exception e)//防止报错
                        {
                            Program.ErrorHandler(e.Message);
                            IsError = true;
                        }
                    }
                    return true;
            }
            return false;
        }
        /// <summary>
        /// The enable-monitor and servo-mode packages are echoed back unchanged. Init reconfigures
        /// the servos, and unknown sub-commands return false.
        /// </summary>
        unsafe private bool OnReceive_DCMD_MII_APPINFO(byte[] package)
        {
            MIICMD_APPINFO appcmd;
            fixed (Byte* p = package)
            {
                appcmd = (MIICMD_APPINFO)(*(UInt16*)(p + 2));
            }

            switch (appcmd)
            {
                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_ENABLE_MONITOR:
                    {
                        return ProcessEnablePackage(package);
                    }
                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_SERVO_MODE:
                    {
                        return ProcessServoPackage(package);
                    }
                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_INIT:
                    {
                        return ProcessInitPackage(package);
                    }
            }
            return false;
        }

        /// <summary>
        /// Created on the first encoder read with capacity nNumofAxis; null before that, which is
        /// why OnControlPeriod checks it.
        /// </summary>
        private Queue<byte[]> readEncoderPackages;
        /// <summary>
        /// Index 0x10 answers for all servos in sortedServos order: a 4-byte header, then 7 bytes
        /// each (flag 1, Int16 rotations, Int32 remainder), so 2 servos give 19 bytes. EncoderPulse
        /// 25000 with PPR 10000 gives 2 rotations and 5000 pulses; C# division truncates, so -25000
        /// gives -2 and -5000.
        /// </summary>
        unsafe private bool ProcessReadEncoderPackage_MII(byte[] package)
        {
            if (readEncoderPackages == null)
            {
                this.readEncoderPackages = new Queue<byte[]>((int)(this.m_baseInfo.nNumofAxis));
            }

            Byte servoIndex = package[2];
            if (servoIndex == 0x10)//MIICMD_SERVO
            {
                int len = 4 + 7 * sortedServos.Count + 1;
                byte[] sendPack = new byte[len];
                fixed (Byte* p = sendPack)
                {
                    *p = 0x06;
                    p[1] = (Byte)len;
                    p[2] = 0x10;
                    p[3] = 0;
                    for (int i = 0; i < sortedServos.Count; i++)
                    {
                        Axis axis = Axes[sortedServos[i].AxisIndex];
                        Byte* data = p + (4 + 7 * i);
                        data[0] = 1;
                        Int16* rotations = (Int16*)(data + 1);
                        *rotations = (Int16)(axis.EncoderPulse / axis.EncoderPPR);
                        Int32* pules = (Int32*)(rotations + 1);
                        *pules = (Int32)(axis.EncoderPulse % axis.EncoderPPR);
                    }
                }
                this.readEncoderPackages.Enqueue(sendPack);
            }
            else
            {
                // An index with no matching servo is answered with nothing but still counts as
                // handled.
                if (servoIndex >= sortedServos.Count)
                {
                    return true;
                }
                int len = 4 + 7 + 1;
                byte[] sendPack = new byte[len];
                fixed (Byte* p = sendPack)
                {
                    *p = 0x06;
                    p[1] = (Byte)len;
                    p[2] = servoIndex;
                    p[3] = 0x10;
                    Axis axis = Axes[sortedServos[servoIndex].AxisIndex];
                    p[4] = 1;
                    Int16* rotations = (Int16*)(p + 4 + 1);
                    *rotations = (Int16)(axis.EncoderPulse / axis.EncoderPPR);
                    Int32* pules = (Int32*)(rotations + 1);
                    *pules = (Int32)(axis.EncoderPulse % axis.EncoderPPR);
                    this.readEncoderPackages.Enqueue(sendPack);
                }
            }

            return true;
        }

        /// <summary>
        /// Echoes the request back up as its reply.
        /// </summary>
        private bool ProcessEnablePackage(byte[] package)//STIIWY
        {
            this.EnsureUpWrite(package);
            return true;
        }

        private bool ProcessServoPackage(byte[] package)//STIIWY
        {
            this.EnsureUpWrite(package);
            return true;
        }


        /// <summary>
        /// The axis count is the length byte minus 7, and servo IDs start at byte 6, so a length
        /// byte of 9 means 2 IDs in bytes 6-7. The period at bytes 4-5 is divided by 4, so 4000
        /// gives CYCLEs 1000. The reply is 9 bytes, echoing bytes 0, 2 and 3 with a zero Int32 at
        /// 4-7.
        /// </summary>
        unsafe private bool ProcessInitPackage(byte[] package)
        {
            ActNum_OfAxis = package[1] - 1 - 1 - 2 - 2 - 1;//发送指令轴数
            string str = string.Empty;
            foreach (byte b in package)
            {
                str += " " + b.ToString("X2");
            }
            lock (servoIDList)
            {
                servoIDList.Clear();
                while (servoIDList.Count < ActNum_OfAxis)
                {
                    servoIDList.Add(package[6 + servoIDList.Count]);
                }
                // Axes are assigned in ID order. sortedServos is then rebuilt by ID lookup, so
                // refused IDs are skipped, and a repeated ID resolves to its first servo twice.
                CreateServos(servoIDList.ToArray());

                sortedServos.Clear();
                for (int i = 0; i < servoIDList.Count; i++)
                {
                    MIIServo svo = GetServo(servoIDList[i]);
                    if (svo != null)
                        sortedServos.Add(svo);
                }
            }

            fixed (Byte* p = package)
            {
                UInt16 period = *(UInt16*)(p + 4);
                CYCLEs = period / 4;
                m_baseInfo.nControlPeroid = (short)(CYCLEs);//周期是这个的四倍

                // The same ID bytes become addresses, but only for the first min(count,
                // NumOfSlave) axes.
                int index = Math.Min(ActNum_OfAxis, NumOfSlave);
                for (int i = 0; i < index; i++)
                {
                    Axes[i].Address = *(Byte*)(p + i + 6);
                }
            }


            byte[] sendPack = new byte[9];
            fixed (Byte* p = sendPack)
            {
                *p = package[0];
                p[1] = (Byte)sendPack.Length;
                p[2] = package[2];
                p[3] = package[3];
                *(int*)(p + 4) = 0;
            }
            EnsureUpWrite(sendPack);
            return true;
        }

        /// <summary>
        /// Layout: 0xCC, length 24, the 4-byte serial, axis index, command type, the servo's
        /// response, and a trailing zero. The fixed length matches 2+4+2+15+1, so it holds when the
        /// response is 15 bytes. The axis index selects a position in sortedServos.
        /// </summary>
        unsafe byte[] Transmit_UCMD_FEEDBACK_MII(UInt32 sn, M2DownPackage sv)
        {
            List<byte> package = new List<byte>();

            package.Add((byte)0xCC);
            package.Add((byte)(17 + 7));
            byte[] package1 = new byte[4];

            fixed (Byte* p = package1)
            {
                int* p1 = (int*)p;
                *p1 = (Int32)sn;
            }

            package.AddRange(package1);
            package.Add(sv.AxisIndex);
            package.Add(sv.CmdType);

            if (sv == null)
            {
                byte[] ppackage = new byte[7 + 1 + 7];
                ppackage[0] = 0;
                ppackage[1] = 1;
                ppackage[2] = 0;
                ppackage[3] = 0;
                package.AddRange(ppackage);
            }
            else
            {
                package.AddRange(sortedServos[sv.AxisIndex].ProcessMIIServoCmd(sv));
            }
            package.Add(0);
            return package.ToArray();
        }

        //---------------------
        MIIServo GetServo(byte id)
        {
            return servos.Find(item =>
            {
                if (item.ServoID == id)
                {
                    return true;
                }
                return false; ;
            });
        }

        /// <summary>
        /// Returns the first servo bound to this axis index, or null; AddServo uses it to find a
        /// free axis.
        /// </summary>
        MIIServo GetServo(int index)
        {
            return servos.Find(item =>
            {
                if (item.AxisIndex == index)
                    return true;
                return false;
            });
        }

        #endregion
    }
}
