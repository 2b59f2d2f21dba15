using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    #region packet codes of the controller apps

    /// <summary>
    /// Codes at bytes 1..2 of an app packet. CMD and ENABLE follow from the packets built here;
    /// the others are numbered in order.
    /// </summary>
    public enum ProtPackage : ushort
    {
        ENABLE = 0x00,
        DRILL = 0x24,
        SEND_TOTAL_PULSE = 0x26,
        CMD = 0x0300,
    }

    public enum CommandType : ushort
    {
        DemarcateCurveSet = 0x40,
        DemarcateCurveEnable,
        EX3210FlyCut,
        EX30PWMControllSwitch,
        LD3210FlyCut,
        GT56XX_NanoMicroConnectionConfig,
        GT56XX_FlyCutExecute,
        Follow,
        sub_FollowParaSet,
        Follow_v1,
    }

    public enum CommandID : byte
    {
        SetData = 1,
        GetData = 2,
    }

    public enum DataStatus
    {
        Idle,
        Reading,
    }

    #endregion

    #region latch

    public enum LatchType
    {
        LATCH_L,
        LATCH_H,
        LATCH_LH,
    }

    public enum LatchStep
    {
        LATCH_NONE,
        LATCH_WRITING,
        LATCH_READING,
        LATCH_LEAVE,
    }

    public enum LatchScene
    {
        LATCH_MULTIAXIS_SINGLEPORT,
        LATCH_SINGLEAXIS_MULTIPORT,
    }

    /// <summary>One latched position and the level that latched it.</summary>
    public struct LatchPos
    {
        public int Pos;
        public LatchType Type;
    }

    /// <summary>One latched position and the ports (with their levels) that latched it.</summary>
    public struct LatchPosEx
    {
        public int Pos;
        public string[] LatchPort;
        public LatchType[] Type;
    }

    public struct AxisLatchInfo
    {
        public string LatchPort;
        public LatchType Type;
    }

    /// <summary>Latch state of one axis as kept by the Latch app.</summary>
    public struct LatchAxisConfig
    {
        public LatchStep Step;
        public LatchType Type;
        public byte EnablePort;
        public byte[] LatchPort;
        public uint[] LatchType;
        public uint LeaveTimems;
        public List<LatchPos> LatchPosList;
        public List<LatchPosEx> LatchPosExList;
    }

    #endregion

    #region app settings

    public struct PWMConfig
    {
        public byte Enable;
        public ushort DutyCycle;
        public ushort Frequency;
    }

    public struct PWMEnable
    {
        public byte Switch;
        public byte ByteID;
        public byte Mask;
        public byte[] Data;
    }

    public struct EX30FlyCutControllSwitchConfig
    {
        public byte Switch;
        public byte ByteID;
        public byte Mask;
        public byte[] Data;
    }

    public struct LDFlyCutSetConfig
    {
        public byte EnCmd;
        public int XAxisFeed;
        public int XAxisPGFDR;
        public int YAxisFeed;
        public int YAxisPGFDR;
        public ushort Forward;
        public byte AxisIndex0;
        public byte AxisIndex1;
        public byte Mode;
    }

    public struct DemarcateCurveConfig
    {
        public uint ID;
        public ushort StepValue;
        public byte Count;
        public byte[] Cap;
    }

    /// <summary>What an output port does when the host link is lost.</summary>
    public enum ConfigPortAttribute
    {
        PORT_HOLD = 0,
        PORT_CLOSE = 1,
        PORT_OPEN = 2,
        PORT_FOLLOW = 3,
        PORT_REVERSEFOLLOW = 4,
        Hold = PORT_HOLD,
        Close = PORT_CLOSE,
        Open = PORT_OPEN,
        Follow = PORT_FOLLOW,
        RFollow = PORT_REVERSEFOLLOW,
    }

    /// <summary>Protection of one port as sent to the controller.</summary>
    public struct ConfigPort
    {
        public ConfigPortAttribute attribute;
        public byte type;
        public byte value;
    }

    /// <summary>Serial port of the controller.</summary>
    public enum RSTYPE
    {
        RS_232 = 0,
        ALL_TYPE = 3,
    }

    /// <summary>Baud rate code as the controller firmware takes it.</summary>
    public enum BAUDRATE : byte
    {
    }

    public enum LAMBDA_PLC_ERROR
    {
        // Byte 3 of the controller's PLC answer; simulator 063 answers 3 to a data packet without data.
        PLC_PKG_NOERROR = 0,
        PLC_PKG_ERROR_DATA = 3,
        PLC_PKG_ERROR_INVALID_PACKAGE = 1,
        PLC_PACKET_OVERTIME = 4,
        PLC_FILE_CRC_ERROR,
        PLC_IS_WORKING,
        // Names ControllerApp (005) reads; OPEN, PARM and UNZIP are never set by LambdaPLC.
        NO_ERROR = PLC_PKG_NOERROR,
        DATA = PLC_PKG_ERROR_DATA,
        PACKET = PLC_PKG_ERROR_INVALID_PACKAGE,
        TIMEOUT = PLC_PACKET_OVERTIME,
        CRC = PLC_FILE_CRC_ERROR,
        OPEN,
        PARM,
        UNZIP,
    }

    /// <summary>Rows of monitored servo data: the command and feedback rows, then the two optional rows.</summary>
    public enum MONITOR_SLOT
    {
        MON_COM_CMD = 0,
        PFEED = 1,
        USER1 = 2,
        USER2 = 3,
        OPTION0 = MON_COM_CMD,
        OPTION1 = PFEED,
        OPTION2 = USER1,
        OPTION3 = USER2,
    }

    /// <summary>What a monitor option row samples (the option byte sent to the controller).</summary>
    public enum MONITOR_VALUE
    {
        S_POS,
        RE_S_POS,
    }

    public enum READ_ABS_STATE
    {
        READ_ABS_INVALID,
        READ_ABS_READING,
        READ_ABS_SUCCEED,
        READ_ABS_TIMEOUT,
        READ_ABS_STATE_SUCCESS = READ_ABS_SUCCEED,
    }

    /// <summary>Absolute encoder data of one axis: status, turns and position within a turn.</summary>
    public struct AbsData
    {
        public byte Status;
        public ushort CycleNum;
        public uint NonCycle;
    }

    /// <summary>Two axes whose feedback difference the MCC watches.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct DoubleAxesGroup
    {
        public int GroupIndex;
        public int First;
        public int Second;
    }

    #endregion

    #region NC command issuer

    public enum STATE
    {
        RUN = 1,
        PAUSE = 2,
        STOP = 3,
        ABORT = 4,
    }

    public enum PauseReason
    {
        Pause = 0,
    }

    #endregion

    #region shared buffers and checksums

    /// <summary>Ring of fixed-size blocks shared with the driver; one block is left free to tell full from empty.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct BLOCKRINGBUFFER
    {
        public int nBlockSize;
        public int nNumofBlock;
        public volatile int nReadIndex;
        public volatile int nWriteIndex;
        public byte* pData;

        /// <summary>Stores count bytes as one block; false when the ring is full or the block too long.</summary>
        public bool Write(byte* block, int count)
        {
            int next = (nWriteIndex + 1) % nNumofBlock;
            if (count > nBlockSize || next == nReadIndex)
            {
                return false;
            }
            Buffer.MemoryCopy(block, pData + nWriteIndex * nBlockSize, nBlockSize, count);
            nWriteIndex = next;
            return true;
        }

        /// <summary>Copies the oldest block (nBlockSize bytes) to block; false when the ring is empty.</summary>
        public bool Read(byte* block)
        {
            if (nNumofBlock == 0 || nReadIndex == nWriteIndex)
            {
                return false;
            }
            Buffer.MemoryCopy(pData + nReadIndex * nBlockSize, block, nBlockSize, nBlockSize);
            nReadIndex = (nReadIndex + 1) % nNumofBlock;
            return true;
        }
    }

    /// <summary>Ring of DataLen-byte items that the kernel fills and this side reads.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public unsafe struct RingBufferEx
    {
        public int DataLen;
        public int Count;
        public volatile int ReadIndex;
        public volatile int WriteIndex;
        public byte* Data;

        public bool Read(byte* item)
        {
            if (Count == 0 || ReadIndex == WriteIndex)
            {
                return false;
            }
            Buffer.MemoryCopy(Data + ReadIndex * DataLen, item, DataLen, DataLen);
            ReadIndex = (ReadIndex + 1) % Count;
            return true;
        }
    }

    public static unsafe class Crc32
    {
        private static readonly uint[] table = MakeTable();

        private static uint[] MakeTable()
        {
            uint[] t = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                }
                t[i] = c;
            }
            return t;
        }

        /// <summary>CRC-32 (IEEE 802.3) of len bytes.</summary>
        public static uint MemCRC32(byte* data, uint len)
        {
            uint crc = 0xFFFFFFFFu;
            for (uint i = 0; i < len; i++)
            {
                crc = table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFFu;
        }

        /// <summary>CRC-8 (polynomial 0x07, start 0) of len bytes.</summary>
        public static byte CalCrc8(byte* data, ushort len)
        {
            byte crc = 0;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 0x80) != 0 ? (byte)((crc << 1) ^ 0x07) : (byte)(crc << 1);
                }
            }
            return crc;
        }
    }

    #endregion
}
