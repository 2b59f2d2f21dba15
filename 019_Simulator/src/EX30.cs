/*
 * Simulates the EX30 terminal board's process image. OnReceive_DCMD_OUTMAP unpacks the host's
 * out-map into analog outputs, PWM settings and output bits. OnControlPeriod packs the inputs,
 * analog input and capture count into an in-map package, which is written upstream only while the
 * pipe is connected. FillDynInfo supplies the running time and a clamped error count.
 */
namespace Simulator
{
    /// <summary>
    /// EX30 terminal board: 7 inputs, 6 outputs, one analog input, three analog outputs, three PWM
    /// channels and pulse capture. Out-map bytes: 2-7 analog outputs, 8 PWM enables, 9-10 duty,
    /// 11-12 frequency, 13 outputs. In-map bytes: 2 state, 4-7 capture, 8-9 analog input, 10 inputs.
    /// </summary>
    public unsafe class EX30 : ControllerSimulator
    {
        public bool[] InPorts = new bool[7];
        public bool[] OutPorts = new bool[6];
        public short AIn;
        public ushort[] AOuts = new ushort[3];
        public bool[] PWMEnables = new bool[3];
        /// <summary>Duty cycle and frequency.</summary>
        public ushort[] PWMs = new ushort[2];
        public uint CapPluse;

        public EX30()
        {
            m_strInMap = "..4###2#.\0";
            m_strOutMap = "2#2#2#.2#2#.\0";
            m_baseInfo.nFirmwareVersion = 1;
            m_baseInfo.nControlPeroid = 1000;
            fixed (sbyte* p = m_baseInfo.szName)
            {
                p[0] = (sbyte)'E'; p[1] = (sbyte)'X'; p[2] = (sbyte)'3'; p[3] = (sbyte)'0'; p[4] = (sbyte)'A';
            }
        }

        protected override void FillDynInfo(CONTROLLER_DYN_INFO_V1* p)
        {
            p->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000L;
            int e = UpPort.m_nNumofError;
            p->nErrorCount = (ushort)(e > 65535 ? 65535 : e);
        }

        protected override bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            base.OnReceive_DCMD_OUTMAP(package);
            // Short packages are rejected only after the base handler has run, leaving the
            // previous outputs unchanged; the highest byte read below is 13.
            if (package.Length < 15)
                return false;
            fixed (byte* p = package)
            {
                for (int i = 0; i < AOuts.Length; i++)
                    AOuts[i] = ((ushort*)(p + 2))[i];
                for (int i = 0; i < PWMEnables.Length; i++)
                    PWMEnables[i] = (p[8] >> i & 1) != 0;
                // Unaligned 16-bit reads at bytes 9 and 11 give one duty and one frequency for all
                // three channels.
                PWMs[0] = *(ushort*)(p + 9);
                PWMs[1] = *(ushort*)(p + 11);
                for (int i = 0; i < OutPorts.Length; i++)
                    OutPorts[i] = (p[13] >> i & 1) != 0;
            }
            return true;
        }

        protected override void OnControlPeriod()
        {
            if (UpPort.m_WritePipe == null || !UpPort.m_WritePipe.IsConnected)
                return;
            byte[] package = new byte[m_strInMap.Length + 2];
            fixed (byte* p = package)
            {
                p[0] = (byte)UCMD.UCMD_INMAP;
                p[1] = (byte)package.Length;
                p[2] = (byte)((DownPort.IsConnected ? 1 : 0) | (IsError ? 0 : 2));
                *(uint*)(p + 4) = CapPluse;
                *(short*)(p + 8) = AIn;
                // Input i sets bit i of byte 10; with seven inputs the top bit stays clear.
                for (int i = 0; i < InPorts.Length; i++)
                    if (InPorts[i])
                        p[10] |= (byte)(1 << i);
            }
            UpPort.Write(package);
        }
    }
}
