/*
 * Simulates an EX45A controller that has nine digital outputs, eight digital inputs, four analog
 * channels, three PWM enables and a 32-bit capture counter. Host OUTMAP and APPINFO packages write
 * the output-side fields. Each control period, OnControlPeriod packs the input-side fields into an
 * INMAP package and writes it upward while the write pipe is connected. While UpPort is
 * disconnected, it instead runs port protection on OutPorts and writes the result back into the
 * last stored OUTMAP, then replays it. OutPorts, Config and lastOutMapPackage are the state shared
 * between the receive and period paths.
 */
using System.Windows.Forms;



namespace Simulator
{
    public unsafe class EX45A : ControllerSimulator
    {
        /// <summary>
        /// Sized to eight in the constructor and packed, one bit per input, into byte 22 of each
        /// INMAP package.
        /// </summary>
        public bool[] InPorts;
        /// <summary>
        /// Sized to nine: indices 0-7 come from OUTMAP byte 17 and index 8 from bit 0 of byte 18.
        /// </summary>
        public bool[] OutPorts;
        /// <summary>
        /// Sent in INMAP bytes 14-21; nothing in this class writes them.
        /// </summary>
        public ushort[] AIns=new ushort[4];
        public bool[] PWMEnables=new bool[3];
        public ushort[] AOuts=new ushort[4];
        public ushort PWMDutyCycle;
        public ushort PWMFrequency;
        public bool[] Voltage_Selects=new bool[1];
        byte[] CapPluses=new byte[4];
        /// <summary>
        /// Little-endian view of CapPluses, sent as INMAP bytes 4-7; e.g. bytes {16,2,0,0} read as
        /// 16+2*256 = 528.
        /// </summary>
        public uint CapPluse
        {
            get
            {
                return (uint)(CapPluses[0]+CapPluses[1]*256+CapPluses[2]*256*256+CapPluses[3]*256*256*256);
            }
            set
            {
                // Splits from the most significant byte down; e.g. 70000 gives byte3=0, byte2=1
                // (rem 4464), byte1=17 (rem 112), byte0=112.
                uint val=value;
                CapPluses[3]=(byte)(val/(256*256*256));
                val%=(256*256*256);
                CapPluses[2]=(byte)(val/(256*256));
                val%=(256*256);
                CapPluses[1]=(byte)(val/(256));
                val%=(256);
                CapPluses[0]=(byte)(val);
            }
        }
        ushort ADS8332Data0;
        ushort ADS8332Data1;
        public ushort ADSData0
        {
            get { return ADS8332Data0; }
            set { ADS8332Data0=value; }
        }
        public ushort ADSData1
        {
            get { return ADS8332Data1; }
            set { ADS8332Data1=value; }
        }
        ushort TemperateFreq;
        public ushort TemperateFrequence
        {
            get { return TemperateFreq; }
            set { TemperateFreq=value; }
        }
        byte[] lastOutMapPackage;
        uint m_PeriodCount=0;
        System.Collections.Generic.List<uint> m_nListSN=new System.Collections.Generic.List<uint>(1023);
        /// <summary>
        /// Sets up device identity and port tables; the array sizes chosen here fix the bit counts
        /// used by every package handler below.
        /// </summary>
        public EX45A()
        {

            m_strInMap="..4###2#2#2#2#2#2#2#.\0";
            m_strOutMap="..2#2#2#2#.2#2#...\0";
            m_strSynOutMap="112#111\0";
            int nOutPortCount=9,nInPortCount=8;
            InPorts=new bool[nInPortCount];
            OutPorts=new bool[nOutPortCount];

            this.m_baseInfo.nNumofAxis=0;
            this.m_baseInfo.nMaxPPC=0;
            this.m_baseInfo.nNccmdFifoLength=0;
            // The model reports no axes and no NC command FIFO; only these fixed identity and
            // period values are filled.
            this.m_baseInfo.nFirmwareVersion=6;
            this.m_baseInfo.nControlPeroid=1000;
            this.m_baseInfo.nFlags=0x1;
            this.m_baseInfo.nFirmwareBuildNo=3;
            unsafe
            {
                // szName is a fixed sbyte buffer, so it must be pinned before writing the five
                // name characters through a pointer.
                fixed(sbyte*p=m_baseInfo.szName)
                {
                    *p=(sbyte)'E';
                    p[1]=(sbyte)'X';
                    p[2]=(sbyte)'4';
                    p[3]=(sbyte)'5';
                    p[4]=(sbyte)'A';
                }
            }

            //初始化OutPort
            Config=new ConfigPortProtect[nOutPortCount];

            // One protection entry per output, indexed the same way as OutPorts.
            for(int i=0;i<nOutPortCount;i++)
            {
                Config[i]=new ConfigPortProtect();
            }

            // Maps config numbers 20-28 to output indices 0-8, and 36-43 to input indices 0-7.
            ConfigNum2IndexOutPorts=new System.Collections.Generic.Dictionary<byte, byte>()
            {
               {20,0},
               {21,1},
               {22,2},
               {23,3},
               {24,4},
               {25,5},
               {26,6},
               {27,7},
               {28,8}
            };
            ConfigNum2IndexInPorts=new System.Collections.Generic.Dictionary<byte, byte>()
            {
               {36,0},
               {37,1},
               {38,2},
               {39,3},
               {40,4},
               {41,5},
               {42,6},
               {43,7}
            };
        }
        protected override void FillDynInfo(CONTROLLER_DYN_INFO_V1* p1)//控制器使用
        {
            // Elapsed time is the timer interval times the tick count, scaled by 1000.
            p1->nTotalTime=this.m_nTimerInterval*this.m_nTimerCount*1000L;
            p1->nErrorCode=0;
            p1->nRemainedNccmdCount=(ushort)0;
            int p=this.UpPort.m_nNumofError;
            // Clamped so it fits the ushort field; e.g. 70000 errors are reported as 65535.
            p1->nErrorCount=(ushort)(p>65535?65535:p);
        }


        protected override bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            base.OnReceive_DCMD_OUTMAP(package);
            // The layout needs at least 20 bytes, the last being the voltage-select byte at offset
            // 19.
            if(package==null||package.Length<2+17+1)
                return false;
            // Kept by reference, not copied, so ProcessUpdateLastOutmap later edits this same
            // array.
            lastOutMapPackage=package;

            fixed(byte*p0=package)
            {
                //偏移2
                byte*p=p0+2;
                //AOUT
                ushort*p1=(ushort*)(p+2);
                // The four analog outputs are native-order ushorts at package offsets 4-11 (p is
                // package+2).
                AOuts[0]=*p1;
                AOuts[1]=*(p1+1);
                AOuts[2]=*(p1+2);
                AOuts[3]=*(p1+3);
                //PWMEnable
                byte bUnion=*(p+10);
                for(int i=0;i<PWMEnables.Length;i++)
                {
                    // Bits 0-2 of package byte 12 enable the three PWM channels.
                    PWMEnables[i]=(bUnion>>i&1)!=0;
                }
                //DutyCycle
                PWMDutyCycle=*(ushort*)(p+11);
                //Frequency
                PWMFrequency=*(ushort*)(p+13);

                //OutPort(0~7)
                bUnion=*(p+15);
                for(int i=0;i<8;i++)
                {
                    OutPorts[i]=(bUnion>>i&1)!=0;
                }

                //OutPort(8)
                bUnion=*(p+16);
                // With nine outputs this runs once, reading only bit 0 of package byte 18.
                for(int i=0;i<OutPorts.Length-8;i++)
                {
                    OutPorts[8+i]=(bUnion>>i&1)!=0;
                }

                //Selection Port 0
                bUnion=*(p+17);
                Voltage_Selects[0]=(bUnion&1)!=0;
            }
            return true;
        }
        protected override bool OnReceive_DCMD_APPINFO(byte[] package)
        {
            base.OnReceive_DCMD_APPINFO(package);
            if(package==null||package.Length<3)
                return false;
            fixed(byte*p1=package)
            {
                // Byte 2 selects the sub-command; any value not handled below returns false.
                ushort bPackage=p1[2];
                switch(bPackage)
                {
                    case (ushort)ControllerCMD_APPINFO.APPEX45A_PWM://pwm
                        // A PWM request needs 9 bytes: enable bits in byte 4, duty in bytes 5-6
                        // and frequency in bytes 7-8.
                        if(package.Length<5+2+2)
                            return false;
                        byte v=p1[4];
                        for(int i=0;i<this.PWMEnables.Length;i++)
                        {
                            PWMEnables[i]=(v&(1<<i))!=0;
                        }
                        PWMDutyCycle=*(ushort*)(p1+5);
                        PWMFrequency=*(ushort*)(p1+5+2);
                        return true;
                    case (ushort)ControllerCMD_APPINFO.APPEX45A_CONFIGPORTPROTECT:
                        // Protection settings are stored into Config, which OnControlPeriod
                        // applies to OutPorts while UpPort is disconnected.
                        return this.ProcessConfigPortProtect(package,ref this.Config);

                }
                return false;
            }
        }


        /// <summary>
        /// 发送INMAP数据到PC上，由PC上的函数接收
        /// </summary>
        /// <returns></returns>
        byte[] Transmit_UCMD_INMAP()
        {
            // Size is the in-map string length plus two; the constructor's 22-character string
            // gives 24 bytes, and any byte not written here stays zero.
            byte[] package=new byte[m_strInMap.Length+2];
            fixed(byte*p=package)
            {
                *p=(byte)ControllerCMD_EX45A.EX45A_UCMD_INMAP;
                p[1]=(byte)package.Length;//size
                // Byte 2 is a status mask: bit 0 is set when DownPort is connected, bit 1 when the
                // controller is not in error.
                p[2]|=(byte)(this.DownPort.IsConnected?1:0);
                p[2]|=(byte)(this.IsError?0:1<<1);
                p[4]=CapPluses[0];
                p[5]=CapPluses[1];
                p[6]=CapPluses[2];
                p[7]=CapPluses[3];
                // Bytes 8-13 hold the two ADC readings and the temperature frequency as
                // native-order ushorts.
                ushort*pAD=(ushort*)(p+8);
                *pAD=ADS8332Data0;
                pAD[1]=ADS8332Data1;
                pAD[2]=TemperateFreq;
                pAD=(ushort*)(p+14);
                for(int i=0;i<AIns.Length;i++)
                {
                    pAD[i]=AIns[i];
                }
                // The input mask follows the 8-byte header, the 6 bytes of readings and the four
                // 2-byte AIns, landing at offset 22.
                byte*pb=p+(8+6+2*4);
                *pb=0;
                for(int i=0;i<InPorts.Length;i++)
                {
                    if(InPorts[i])
                        *pb|=(byte)(1<<i);
                }
            }
            return package;


        }


        protected override void OnControlPeriod()//模拟控制器运算周期
        {
            // Only counted here; no shown code reads it.
            this.m_PeriodCount++;



            // The write pipe's own connection state gates sending, separately from
            // UpPort.IsConnected below.
            if(this.UpPort.m_WritePipe!=null&&this.UpPort.m_WritePipe.IsConnected)
            {

                byte[] UCMD=this.Transmit_UCMD_INMAP();//发包
                this.UpPort.Write(UCMD);
            }
            // Without an upstream link, protection rules filter OutPorts against InPorts, and the
            // filtered state is pushed into the stored OUTMAP.
            if(!this.UpPort.IsConnected)
            {
                //过滤outMap数据
                ProcessDoPortProtect(ref this.OutPorts,InPorts,this.Config);
                ProcessUpdateLastOutmap();
            }
        }

        /// <summary>
        /// Patches the output bytes of the stored OUTMAP at package offsets 17 and 18 to match
        /// OutPorts, then replays it through the base handler. Needs an OUTMAP to have been
        /// received earlier.
        /// </summary>
        bool ProcessUpdateLastOutmap()
        {
            int v=lastOutMapPackage[17];
            for(int i=0;i<8;i++)
            {
                if(OutPorts[i])
                {
                    v|=(byte)(1<<i);
                }
                else
                {
                    // Each bit is explicitly cleared as well as set, so an output turned off by
                    // protection does not keep its old value from the stored package.
                    v&=~(1<<i);
                }
            }
            lastOutMapPackage[17]=(byte)v;
            //OutPort(8)
            v=lastOutMapPackage[18];
            // Only the bits for outputs past index 7 are rewritten; the other bits of byte 18 keep
            // their received values.
            for(int i=0;i<OutPorts.Length-8;i++)
            {
                if(OutPorts[8+i])
                {
                    v|=(byte)(1<<i);
                }
                else
                {
                    v&=~(1<<i);
                }
            }
            lastOutMapPackage[18]=(byte)v;
            // The base handler is called directly, so this class's own OUTMAP parsing is skipped,
            // and OutPorts is not overwritten by the patched copy.
            base.OnReceive_DCMD_OUTMAP(lastOutMapPackage);
            return true;
        }
    };
}
