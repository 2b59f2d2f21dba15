/*
 * Simulates an input-only board. On each control period, when the host pipe is connected, the
 * InPorts states are packed into an in-map package and written to the up port. FillDynInfo reports
 * the run time and the up port's error count.
 */
using System.Collections.Generic;

namespace Simulator
{
    /// <summary>
    /// EX36 input board: 32 inputs sent to the host in each control period as four bytes of the
    /// in-map (bytes 4-7); it has no outputs.
    /// </summary>
    public class EX36 : ControllerSimulator
    {
        public bool[] InPorts = new bool[32];

        public unsafe EX36()
        {
            m_strInMap = "..4###\0";
            m_strOutMap = "..\0";
            m_baseInfo.nFirmwareVersion = 1;
            m_baseInfo.nControlPeroid = 1000;
            fixed (sbyte* p = m_baseInfo.szName)
            {
                p[0] = (sbyte)'E'; p[1] = (sbyte)'X'; p[2] = (sbyte)'3'; p[3] = (sbyte)'6'; p[4] = (sbyte)'A';
            }
        }

        protected override unsafe void FillDynInfo(CONTROLLER_DYN_INFO_V1* p)
        {
            // The product of interval, count and 1000: an interval of 1 with a count of 500 gives
            // 500000.
            p->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000L;
            int e = UpPort.m_nNumofError;
            // Clamped to the ushort range: 70000 errors are reported as 65535.
            p->nErrorCount = (ushort)(e > 65535 ? 65535 : e);
        }

        protected override void OnControlPeriod()
        {
            // With no connected host pipe, nothing is built or sent for this period.
            if (UpPort.m_WritePipe == null || !UpPort.m_WritePipe.IsConnected)
                return;
            // Length is the in-map string length plus two: 7 + 2 = 9 bytes. Byte 2 sets bit 0 for
            // a connected down port and bit 1 when there is no error.
            byte[] package = new byte[m_strInMap.Length + 2];
            package[0] = (byte)UCMD.UCMD_INMAP;
            package[1] = (byte)package.Length;
            package[2] = (byte)((DownPort.IsConnected ? 1 : 0) | (IsError ? 0 : 2));
            // Input i sets bit i%8 of byte 4+i/8. For example, input 10 is bit 2 of byte 5.
            for (int i = 0; i < InPorts.Length; i++)
                if (InPorts[i])
                    package[4 + i / 8] |= (byte)(1 << (i % 8));
            UpPort.Write(package);
        }
    }
}
