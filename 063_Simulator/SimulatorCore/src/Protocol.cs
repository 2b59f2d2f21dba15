using System.Runtime.InteropServices;

namespace Simulator
{
    // Codes and structures of the controller bus protocol that every simulator speaks with the host.
    // The files name them but hold no numbers. Taken from the host code (007): an APPINFO code carries
    // the application in its high byte (PLC 0x31: 0x3101/0x3102; latch 0x11: 0x11nn; encoder 0x10:
    // 0x10nn; bus servo 0x30) and a broadcast carries it in the low byte (0x0011, 0x0010, port
    // protection 0x0013, PWM 0x0016); SYSINFO update 0xFF00-0xFF02 and controller base info 0x62
    // are the frames of 007's FirmWareUpdate (the other SYSINFO codes are chosen). From the
    // simulators: an APPINFO package and its answers are 0x06 (the read-encoder answer is
    // DCMD_APPINFO in 030 and 0x06 in 037, a latch answer UCMD_INTERNAL_CMD in 026 and 0x06 in 057).
    // The other byte commands are chosen here: the periodic ones lie in 0x20-0x3F or are 0x71, the
    // codes PhoenixPort may drop under backlog.

    /// <summary>Commands of a package from the host to a controller (byte 0).</summary>
    public enum DCMD : byte
    {
        DCMD_BASE_INFO = 0x01,
        DCMD_DYN_INFO = 0x02,
        DCMD_INMAP_INFO = 0x03,
        DCMD_OUTMAP_INFO = 0x04,
        DCMD_SYNOUTMAP_INFO = 0x05,
        DCMD_SYSINFO = 0x10,
        DCMD_APPINFO = 0x06,
        DCMD_UPKERNELINFO = 0x06,
        DCMD_PULSE = 0x20,
        DCMD_PULSE128 = 0x21,
        DCMD_ZEROPULSE = 0x22,
        DCMD_OUTMAP = 0x30,
        UCMD_INMAP = (byte)UCMD.UCMD_INMAP,
        UCMD_AXEINFO = (byte)UCMD.UCMD_AXEINFO,
        DCMD_TUNNEL_NONRT = 0xB0,
        DCMD_TUNNEL_DISRT = 0xB1,
        DCMD_TUNNEL_UNDRT = 0xB2,
        DCMD_TUNNEL_START = 0xD0,
        DCMD_TUNNEL_END = 0xD7,
        DCMD_TUNNEL_DISRT_START = 0xD8,
        DCMD_TUNNEL_DISRT_END = 0xDF,
        DCMD_TUNNEL_UNDRT_START = 0xE0,
        DCMD_TUNNEL_UNDRT_END = 0xE7,
    }

    /// <summary>Commands of a package from a controller to the host (byte 0).</summary>
    public enum UCMD : byte
    {
        UCMD_SYSINFO = 0x10,
        UCMD_UPKERNELINFO = 0x06,
        UCMD_LATCH = 0x13,
        UCMD_COMMON_INFO = 0x14,
        UCMD_INTERNAL_CMD = 0x06,
        UCMD_FEEDBACK = 0x20,
        UCMD_AXEINFO = 0x21,
        UCMD_INMAP = 0x71,
        UCMD_TUNNEL_NONRT = 0xB0,
        UCMD_TUNNEL_DISRT = 0xB1,
        UCMD_TUNNEL_UNDRT = 0xB2,
    }

    /// <summary>Sub-commands of DCMD_SYSINFO / UCMD_SYSINFO (bytes 2-3).</summary>
    public enum CMD_SYSINFO : ushort
    {
        Pnn_BASE_INFO = 0x62,
        Pnn_DYN_INFO = 2,
        Pnn_INMAP_INFO = 3,
        Pnn_OUTMAP_INFO = 4,
        Pnn_SYNOUTMAP_INFO = 5,
        Pnn_CONNECT_NEXT = 6,
        Pnn_READ_DATA = 7,
        Pnn_GETOUTMAP = 8,
        Pnn_UPDATE_START = 0xFF00,
        Pnn_UPDATE_DATA = 0xFF01,
        Pnn_UPDATE_END = 0xFF02,
    }

    /// <summary>Application of an APPINFO code: its high byte, or its low byte when the high one is 0.</summary>
    public enum CMD_APP : byte
    {
        ReadEncoder = 0x10,
        Latch = 0x11,
        PortProtect = 0x13,
        BusServo = 0x30,
        PLC = 0x31,
        PhxCycle = 0x32,
    }

    /// <summary>Sub-commands of DCMD_APPINFO (bytes 2-3, little endian).</summary>
    public enum CMD_APPINFO : ushort
    {
        Pnn_ReadEncoder_All = 0x0010,
        Pnn_ReadEncoderResponse_Base = 0x0010,
        Pnn_Latch_All = 0x0011,
        Pnn_Port_Protect = 0x0013,
        Pnn_ReadEncoder_Axis0 = 0x1000, Pnn_ReadEncoder_Axis1, Pnn_ReadEncoder_Axis2, Pnn_ReadEncoder_Axis3,
        Pnn_ReadEncoder_Axis4, Pnn_ReadEncoder_Axis5, Pnn_ReadEncoder_Axis6, Pnn_ReadEncoder_Axis7,
        Pnn_ReadEncoder_Axis8, Pnn_ReadEncoder_Axis9, Pnn_ReadEncoder_Axis10, Pnn_ReadEncoder_Axis11,
        Pnn_ReadEncoder_Axis12, Pnn_ReadEncoder_Axis13, Pnn_ReadEncoder_Axis14, Pnn_ReadEncoder_Axis15,
        Pnn_ReadEncoder_0 = Pnn_ReadEncoder_Axis0,
        Pnn_ReadEncoder_15 = Pnn_ReadEncoder_Axis15,
        Pnn_Latch_Axis0 = 0x1100, Pnn_Latch_Axis1, Pnn_Latch_Axis2, Pnn_Latch_Axis3,
        Pnn_Latch_Axis4, Pnn_Latch_Axis5, Pnn_Latch_Axis6, Pnn_Latch_Axis7,
        Pnn_Latch_Axis8, Pnn_Latch_Axis9, Pnn_Latch_Axis10, Pnn_Latch_Axis11,
        Pnn_Latch_Axis12, Pnn_Latch_Axis13, Pnn_Latch_Axis14, Pnn_Latch_Axis15,
        Pnn_Latch1 = Pnn_Latch_Axis0,
        Pnn_axis0_Latch = Pnn_Latch_Axis0, Pnn_axis1_Latch, Pnn_axis2_Latch, Pnn_axis3_Latch,
        Pnn_axis4_Latch, Pnn_axis5_Latch, Pnn_axis6_Latch, Pnn_axis7_Latch,
        PnExt_Latch_0 = Pnn_Latch_Axis0, PnExt_Latch_1, PnExt_Latch_2, PnExt_Latch_3, PnExt_Latch_4,
        Pnn_LatchResponse_Axis0 = Pnn_Latch_Axis0, Pnn_LatchResponse_Axis1, Pnn_LatchResponse_Axis2,
        Pnn_LatchResponse_Axis3, Pnn_LatchResponse_Axis4,
        Pnn_APP_BUSSERVO_INIT = 0x3001,
        Pnn_APP_PLC_CONFIG = 0x3101,
        Pnn_APP_PLC_DATA = 0x3102,
        Pnn_APP_PHX_CYCLE = 0x3202,
    }

    /// <summary>EX45A's APPINFO codes (low byte, byte 2 of the package).</summary>
    public enum ControllerCMD_APPINFO : ushort
    {
        APPEX45A_CONFIGPORTPROTECT = CMD_APPINFO.Pnn_Port_Protect,
        APPEX45A_PWM = 0x0016,
    }

    /// <summary>EX45A's up commands.</summary>
    public enum ControllerCMD_EX45A : byte
    {
        EX45A_UCMD_INMAP = UCMD.UCMD_INMAP,
    }

    /// <summary>Answer byte 4 of a PLC APPINFO package.</summary>
    public enum CMD_BINDING : byte
    {
        Binding_State_Succ = 0,
        Binding_State_InvalidPckg = 1,
    }

    /// <summary>Byte 4 of Pnn_APP_PLC_CONFIG.</summary>
    public enum CMD_PLC_CONFIG : byte
    {
        ScanPeroid_Default = 0,
        ScanPeroid_Fixed = 1,
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct CONTROLLER_BASE_INFO_V2
    {
        public fixed sbyte szName[12];
        public ushort nFirmwareVersion;
        public ushort nFirmwareBuildNo;
        public byte nNumofAxis;
        public byte nFlags;
        public ushort nMaxPPC;
        public ushort nNccmdFifoLength;
        /// <summary>Control period in µs.</summary>
        public short nControlPeroid;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CONTROLLER_DYN_INFO_V1
    {
        /// <summary>Run time in µs.</summary>
        public long nTotalTime;
        public int nErrorCode;
        public ushort nRemainedNccmdCount;
        public ushort nErrorCount;
    }

    /// <summary>
    /// CRC-8 (polynomial 0x07, start 0) of a package: the last byte of a package (index package[1]-1)
    /// holds the CRC of the bytes before it.
    /// </summary>
    public static class CRC8
    {
        public static byte Caculate(byte[] data, byte length)
        {
            byte crc = 0;
            for (int i = 0; i < length && i < data.Length; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            return crc;
        }

        /// <summary>True when the byte at length-1 is the CRC of the bytes before it.</summary>
        public static bool Verify(byte[] package, byte length)
        {
            return length >= 1 && length <= package.Length && Caculate(package, (byte)(length - 1)) == package[length - 1];
        }
    }

    // PortType and LatchMode moved here from 020's LatchPortInfo.cs and EncoderLatcher.cs, so that
    // every simulator uses one declaration; LatchMode gains the edge modes the newer devices use.
    public enum PortType
    {
        Input,
        Output,
    }
    public enum LatchMode
    {
        EA_Falling,
        EA_Rising,
        EA_Both,
        TrailingEdge = EA_Falling,
        RisingEdge = EA_Rising,
        AllEdge = EA_Both,
    }
}
