/*
 * Simulates an operator-panel node. Out-map packages from the host set the LED states in OutPorts.
 * Every control period, the current key, hand-wheel, override and mode values held in the public
 * fields are packed into an in-map package and written upstream. The map strings set in the
 * constructor fix both layouts, and the in-map string's length sizes the outgoing package.
 */
namespace Simulator
{
    /// <summary>
    /// Operator panel board (WH201, WH108, DORRERIO/WH106): keys, LEDs, E-stop, feed/spindle
    /// override and mode switches and a hand wheel. In-map bytes: 2 state, 4-7 hand-wheel count,
    /// 8 ratio, 9 axis, 10-15 keys (48 inputs), 16 feed rate, 17 spindle rate, 18 machine mode.
    /// Out-map bytes 2-7: the 48 LEDs.
    /// </summary>
    public unsafe class WH201 : ControllerSimulator
    {
        public bool[] InPorts = new bool[48];
        public bool[] OutPorts = new bool[48];
        public HandWheel[] HandWheels = new HandWheel[1];
        public int MachineMode;
        public int Feedrate;
        public int Spindlerate;

        public WH201(string typeName)
        {
            // The length counts the appended terminator, and the package adds two header bytes to
            // it.
            m_strInMap = "..4###..........." + "\0";
            m_strOutMap = "......\0";
            m_baseInfo.nFirmwareVersion = 1;
            m_baseInfo.nControlPeroid = 1000;
            SetName(typeName);
        }

        protected override void FillDynInfo(CONTROLLER_DYN_INFO_V1* p)
        {
            p->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000L;
            int e = UpPort.m_nNumofError;
            // Clamping to 65535 keeps the cast to ushort from wrapping.
            p->nErrorCount = (ushort)(e > 65535 ? 65535 : e);
        }

        protected override bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            base.OnReceive_DCMD_OUTMAP(package);
            // Bit i of byte 2+i/8 drives LED i, so LED 10 is bit 2 of byte 3; package[1] is taken
            // as the length, the byte before that length is not read, and LEDs beyond a short
            // package keep their last state.
            for (int i = 0; i < OutPorts.Length && 2 + i / 8 < package[1] - 1; i++)
                OutPorts[i] = (package[2 + i / 8] >> (i % 8) & 1) != 0;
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
                // Bit 0 reports the downstream link connected, bit 1 that the board has no error.
                p[2] = (byte)((DownPort.IsConnected ? 1 : 0) | (IsError ? 0 : 2));
                *(int*)(p + 4) = HandWheels[0].Counter;
                p[8] = (byte)HandWheels[0].Ratio;
                p[9] = (byte)HandWheels[0].AxisNo;
                // Key i sets bit i%8 of byte 10+i/8, so key 17 is bit 1 of byte 12.
                for (int i = 0; i < InPorts.Length; i++)
                    if (InPorts[i])
                        p[10 + i / 8] |= (byte)(1 << (i % 8));
                p[16] = (byte)Feedrate;
                p[17] = (byte)Spindlerate;
                p[18] = (byte)MachineMode;
            }
            UpPort.Write(package);
        }
    }
}
