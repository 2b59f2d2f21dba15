/*
 * Defines the concrete commands as pairs of classes: a Down type built on M2DownCmd and an Up type
 * built on M2UpCmd or M2UpFullCmd. Each constructor allocates a 15-byte CmdData and writes its
 * command code into byte 0. The two classes of a pair share one code and put their shared fields
 * at the same offsets, so Clone can copy a message from one side to the other with those fields
 * kept in place. Up types also carry Alarm at byte 1 and Status at bytes 2-3, and the M2UpFullCmd
 * ones add monitor data at 4-11 and 13-14. Multi-byte fields go through BitConverter and so use
 * host byte order.
 */
using System;
using System.Text;

namespace Simulator
{
    /// <summary>
    /// CMD: NOP
    /// </summary>
    public class M2DownCmd_NOP : M2DownCmd
    {
        /// <summary>
        /// Fifteen bytes is the length every command here allocates, which lets Clone copy between
        /// any two of them; a new array is already zero, so this message is fifteen zero bytes.
        /// </summary>
        public M2DownCmd_NOP()
        {
            CmdData = new byte[15];
            CmdData[0] = 0;
        }
    }

    /// <summary>
    /// CMD: NOP
    /// </summary>
    public class M2UpCmd_NOP : M2UpCmd
    {
        /// <summary>
        /// Alarm (byte 1) and Status (bytes 2-3) stay zero until set through the M2UpCmd setters.
        /// </summary>
        public M2UpCmd_NOP()
        {
            CmdData = new byte[15];
            CmdData[0] = 0;
        }
    }

    /// <summary>
    /// CMD: PRM_RD
    /// </summary>
    public class M2DownCmd_PRM_RD : M2DownCmd
    {
        /// <summary>
        /// 参数ID
        /// </summary>
        public UInt16 ID
        {
            // This class defines nothing at bytes 2-3, which the Up counterpart uses for Status;
            // on a little-endian host an ID of 0x0102 is stored as 0x02 at byte 4 and 0x01 at byte
            // 5.
            get { return BitConverter.ToUInt16(CmdData, 4); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[4] = data[0];
                CmdData[5] = data[1];
            }
        }
        /// <summary>
        /// 参数数据的大小(按字节数)
        /// </summary>
        public byte Size
        {
            // Stored as given; no property in this class reads Size to limit or shape another
            // field.
            get { return CmdData[6]; }
            set { CmdData[6] = value; }
        }

        /// <summary>
        /// Code 1 is what the inherited read-only Cmd reports; bytes 7-14 stay zero because this
        /// request has no data value.
        /// </summary>
        public M2DownCmd_PRM_RD()
        {
            CmdData = new byte[15];
            CmdData[0] = 1;
        }
    }

    /// <summary>
    /// CMD: PRM_RD
    /// </summary>
    public class M2UpCmd_PRM_RD : M2UpCmd
    {
        /// <summary>
        /// 参数ID
        /// </summary>
        public UInt16 ID
        {
            // Same offsets as the request, so a request cloned into this type arrives with ID and
            // Size already in place and only Value left to fill.
            get { return BitConverter.ToUInt16(CmdData, 4); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[4] = data[0];
                CmdData[5] = data[1];
            }
        }
        /// <summary>
        /// 参数数据的大小(按字节数)
        /// </summary>
        public byte Size
        {
            get { return CmdData[6]; }
            set { CmdData[6] = value; }
        }
        /// <summary>
        /// 参数数据
        /// </summary>
        public UInt32 Value
        {
            // Spans bytes 7-10 and is read back in the host byte order it was written in; on
            // little-endian, 0x11223344 becomes 0x44, 0x33, 0x22, 0x11. Bytes 11-14 are not used.
            get { return BitConverter.ToUInt32(CmdData, 7); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[7] = data[0];
                CmdData[8] = data[1];
                CmdData[9] = data[2];
                CmdData[10] = data[3];
            }
        }

        /// <summary>
        /// Shares code 1 with M2DownCmd_PRM_RD; because the settable Cmd lives in M2UpCmd, a caller
        /// can still overwrite it.
        /// </summary>
        public M2UpCmd_PRM_RD()
        {
            CmdData = new byte[15];
            CmdData[0] = 1;
        }
    }

    /// <summary>
    /// CMD: PRM_WR
    /// </summary>
    public class M2DownCmd_PRM_WR : M2DownCmd
    {
        /// <summary>
        /// 参数ID
        /// </summary>
        public UInt16 ID
        {
            // Bytes 4 to 10 match M2UpCmd_PRM_WR exactly, so ID, Size and Value carry over
            // unchanged through Clone.
            get { return BitConverter.ToUInt16(CmdData, 4); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[4] = data[0];
                CmdData[5] = data[1];
            }
        }
        /// <summary>
        /// 参数数据的大小(按字节数)
        /// </summary>
        public byte Size
        {
            get { return CmdData[6]; }
            set { CmdData[6] = value; }
        }
        /// <summary>
        /// 参数数据
        /// </summary>
        public UInt32 Value
        {
            // An unsigned four-byte field, so a signed parameter has to be cast by the caller;
            // (UInt32)(-1) is stored as four 0xFF bytes.
            get { return BitConverter.ToUInt32(CmdData, 7); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[7] = data[0];
                CmdData[8] = data[1];
                CmdData[9] = data[2];
                CmdData[10] = data[3];
            }
        }

        /// <summary>
        /// Apart from this code byte, the request uses the same offsets as M2UpCmd_PRM_RD: ID at
        /// 4-5, Size at 6, Value at 7-10.
        /// </summary>
        public M2DownCmd_PRM_WR()
        {
            CmdData = new byte[15];
            CmdData[0] = 2;
        }
    }

    /// <summary>
    /// CMD: PRM_WR
    /// </summary>
    public class M2UpCmd_PRM_WR : M2UpCmd
    {
        /// <summary>
        /// 参数ID
        /// </summary>
        public UInt16 ID
        {
            get { return BitConverter.ToUInt16(CmdData, 4); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[4] = data[0];
                CmdData[5] = data[1];
            }
        }
        /// <summary>
        /// 参数数据的大小(按字节数)
        /// </summary>
        public byte Size
        {
            get { return CmdData[6]; }
            set { CmdData[6] = value; }
        }
        /// <summary>
        /// 参数数据
        /// </summary>
        public UInt32 Value
        {
            get { return BitConverter.ToUInt32(CmdData, 7); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[7] = data[0];
                CmdData[8] = data[1];
                CmdData[9] = data[2];
                CmdData[10] = data[3];
            }
        }

        /// <summary>
        /// Code 2, matching M2DownCmd_PRM_WR; Alarm and Status at bytes 1-3 start at zero.
        /// </summary>
        public M2UpCmd_PRM_WR()
        {
            CmdData = new byte[15];
            CmdData[0] = 2;
        }
    }

    /// <summary>
    /// CMD: ID_RD
    /// </summary>
    public class M2DownCmd_ID_RD : M2DownCmd
    {
        /// <summary>
        /// 设备代码
        /// </summary>
        public byte DeviceCode
        {
            // DeviceCode, Offset and Size are single bytes at 4, 5 and 6, so no byte order applies
            // and each is limited to 0-255.
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }
        /// <summary>
        /// 偏移
        /// </summary>
        public byte Offset
        {
            get { return CmdData[5]; }
            set { CmdData[5] = value; }
        }
        /// <summary>
        /// 数据字节数
        /// </summary>
        public byte Size
        {
            get { return CmdData[6]; }
            set { CmdData[6] = value; }
        }

        /// <summary>
        /// Code 3; bytes 7-14 stay zero in the request, while the reply uses 7-10 for its ID bytes.
        /// </summary>
        public M2DownCmd_ID_RD()
        {
            CmdData = new byte[15];
            CmdData[0] = 3;
        }
    }

    /// <summary>
    /// CMD: ID_RD
    /// </summary>
    public class M2UpCmd_ID_RD : M2UpCmd
    {
        /// <summary>
        /// 设备代码
        /// </summary>
        public byte DeviceCode
        {
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }
        /// <summary>
        /// 偏移
        /// </summary>
        public byte Offset
        {
            get { return CmdData[5]; }
            set { CmdData[5] = value; }
        }
        /// <summary>
        /// 数据字节数
        /// </summary>
        public byte Size
        {
            get { return CmdData[6]; }
            set { CmdData[6] = value; }
        }
        /// <summary>
        /// ID
        /// </summary>
        public byte Id0
        {
            // The four ID bytes are separate single-byte fields at 7 to 10 rather than one
            // integer, so their order in CmdData is fixed whatever the host endianness.
            get { return CmdData[7]; }
            set { CmdData[7] = value; }
        }
        /// <summary>
        /// ID
        /// </summary>
        public byte Id1
        {
            get { return CmdData[8]; }
            set { CmdData[8] = value; }
        }
        /// <summary>
        /// ID
        /// </summary>
        public byte Id2
        {
            get { return CmdData[9]; }
            set { CmdData[9] = value; }
        }
        /// <summary>
        /// ID
        /// </summary>
        public byte Id3
        {
            get { return CmdData[10]; }
            set { CmdData[10] = value; }
        }

        /// <summary>
        /// Code 3, as in M2DownCmd_ID_RD; DeviceCode, Offset and Size sit at the request's offsets,
        /// so a cloned request keeps them.
        /// </summary>
        public M2UpCmd_ID_RD()
        {
            CmdData = new byte[15];
            CmdData[0] = 3;
        }
    }

    /// <summary>
    /// CMD: CONFIG
    /// </summary>
    public class M2DownCmd_CONFIG : M2DownCmd
    {
        /// <summary>
        /// 参数配置模式
        /// </summary>
        public byte CFG_MODE
        {
            // The only field after the code; a raw byte with no range check.
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }

        /// <summary>
        /// Code 4; every byte other than 0 and 4 stays zero.
        /// </summary>
        public M2DownCmd_CONFIG()
        {
            CmdData = new byte[15];
            CmdData[0] = 4;
        }
    }

    /// <summary>
    /// CMD: CONFIG
    /// </summary>
    public class M2UpCmd_CONFIG : M2UpCmd
    {
        /// <summary>
        /// 参数配置模式
        /// </summary>
        public byte CFG_MODE
        {
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }

        /// <summary>
        /// Code 4, with CFG_MODE also at byte 4, so a clone of the request carries the mode over.
        /// </summary>
        public M2UpCmd_CONFIG()
        {
            CmdData = new byte[15];
            CmdData[0] = 4;
        }
    }

    /// <summary>
    /// CMD: ALM_RD
    /// </summary>
    public class M2DownCmd_ALM_RD : M2DownCmd
    {
        /// <summary>
        /// 模式
        /// </summary>
        public byte ALARM_RD_MODE
        {
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }

        /// <summary>
        /// Code 5; only ALARM_RD_MODE at byte 4 follows.
        /// </summary>
        public M2DownCmd_ALM_RD()
        {
            CmdData = new byte[15];
            CmdData[0] = 5;
        }
    }

    /// <summary>
    /// CMD: ALM_RD
    /// </summary>
    public class M2UpCmd_ALM_RD : M2UpFullCmd
    {
        /// <summary>
        /// 模式
        /// </summary>
        public byte ALARM_RD_MODE
        {
            // Byte 4 is also the first byte of Monitor1, which this class inherits from
            // M2UpFullCmd (bytes 4-7), and ALM_DATA takes 5-6 of that same range. Setting Monitor1
            // therefore rewrites ALARM_RD_MODE and ALM_DATA, and setting either of them changes
            // what Monitor1 reads.
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }
        /// <summary>
        /// 就ALM-DATA
        /// </summary>
        public UInt16 ALM_DATA
        {
            // Two bytes at 5-6 in host byte order; byte 7, between ALM_DATA and Monitor2, has no
            // field of its own in this class.
            get { return BitConverter.ToUInt16(CmdData, 5); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[5] = data[0];
                CmdData[6] = data[1];
            }
        }

        /// <summary>
        /// Code 5; the only reply in this group built on M2UpFullCmd, so it also exposes Monitor2
        /// at 8-11 and IOMonitor at 13-14.
        /// </summary>
        public M2UpCmd_ALM_RD()
        {
            CmdData = new byte[15];
            CmdData[0] = 5;
        }
    }

    /// <summary>
    /// CMD: ALM_CLR
    /// </summary>
    public class M2DownCmd_ALM_CLR : M2DownCmd
    {
        /// <summary>
        /// 清除模式
        /// </summary>
        public byte ClearMode
        {
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }

        /// <summary>
        /// Code 6; ClearMode at byte 4 is the only request field.
        /// </summary>
        public M2DownCmd_ALM_CLR()
        {
            CmdData = new byte[15];
            CmdData[0] = 6;
        }
    }

    /// <summary>
    /// CMD: ALM_CLR
    /// </summary>
    public class M2UpCmd_ALM_CLR : M2UpCmd
    {
        /// <summary>
        /// 清除模式
        /// </summary>
        public byte ClearMode
        {
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }

        /// <summary>
        /// Code 6; the reply keeps ClearMode at byte 4, so a cloned request carries the mode back.
        /// </summary>
        public M2UpCmd_ALM_CLR()
        {
            CmdData = new byte[15];
            CmdData[0] = 6;
        }
    }

    /// <summary>
    /// CMD: SYNC_SET
    /// </summary>
    public class M2DownCmd_SYNC_SET : M2DownCmd
    {
        /// <summary>
        /// Code 13; this command has no fields, so the message is the code byte followed by
        /// fourteen zeros.
        /// </summary>
        public M2DownCmd_SYNC_SET()
        {
            CmdData = new byte[15];
            CmdData[0] = 13;
        }
    }

    /// <summary>
    /// CMD: SYNC_SET
    /// </summary>
    public class M2UpCmd_SYNC_SET : M2UpCmd
    {
        /// <summary>
        /// Code 13; only the inherited Alarm and Status can be set on this reply.
        /// </summary>
        public M2UpCmd_SYNC_SET()
        {
            CmdData = new byte[15];
            CmdData[0] = 13;
        }
    }

    /// <summary>
    /// CMD: CONNECT
    /// </summary>
    public class M2DownCmd_CONNECT : M2DownCmd
    {
        /// <summary>
        /// M3通信协议版本
        /// </summary>
        public byte Ver
        {
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }
        /// <summary>
        /// 命令模式:<br/>
        /// 通讯频率设定。<br/>
        /// 0：用全双工模式通讯；<br/>
        /// 1：用半双工模式通讯；
        /// </summary>
        public byte CmdMode
        {
            // The property stores any byte without checking it against the two modes listed.
            get { return CmdData[5]; }
            set { CmdData[5] = value; }
        }
        /// <summary>
        /// 命令循环时间
        /// </summary>
        public byte CmdTime
        {
            // A raw byte of 0-255; no unit conversion happens here.
            get { return CmdData[6]; }
            set { CmdData[6] = value; }
        }

        /// <summary>
        /// Code 14; Ver, CmdMode and CmdTime fill bytes 4-6.
        /// </summary>
        public M2DownCmd_CONNECT()
        {
            CmdData = new byte[15];
            CmdData[0] = 14;
        }
    }

    /// <summary>
    /// CMD: CONNECT
    /// </summary>
    public class M2UpCmd_CONNECT : M2UpCmd
    {
        /// <summary>
        /// M3通信协议版本
        /// </summary>
        public byte Ver
        {
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }
        /// <summary>
        /// 命令模式:<br/>
        /// 通讯频率设定。<br/>
        /// 0：用全双工模式通讯；<br/>
        /// 1：用半双工模式通讯；
        /// </summary>
        public byte CmdMode
        {
            get { return CmdData[5]; }
            set { CmdData[5] = value; }
        }
        /// <summary>
        /// 命令循环时间
        /// </summary>
        public byte CmdTime
        {
            get { return CmdData[6]; }
            set { CmdData[6] = value; }
        }

        /// <summary>
        /// Code 14; the same three fields sit at 4-6 as in the request, so Clone returns them
        /// unchanged.
        /// </summary>
        public M2UpCmd_CONNECT()
        {
            CmdData = new byte[15];
            CmdData[0] = 14;
        }
    }

    /// <summary>
    /// CMD: DISCONNECT
    /// </summary>
    public class M2DownCmd_DISCONNECT : M2DownCmd
    {
        /// <summary>
        /// Code 15; like SYNC_SET it carries only the code.
        /// </summary>
        public M2DownCmd_DISCONNECT()
        {
            CmdData = new byte[15];
            CmdData[0] = 15;
        }
    }

    /// <summary>
    /// CMD: DISCONNECT
    /// </summary>
    public class M2UpCmd_DISCONNECT : M2UpCmd
    {
        /// <summary>
        /// Code 15, mirroring the request with no extra fields.
        /// </summary>
        public M2UpCmd_DISCONNECT()
        {
            CmdData = new byte[15];
            CmdData[0] = 15;
        }
    }

    /// <summary>
    /// CMD: PPRM_WR
    /// </summary>
    public class M2DownCmd_PPRM_WR : M2DownCmd
    {
        /// <summary>
        /// 参数ID
        /// </summary>
        public UInt16 ID
        {
            // Repeats the PRM_WR layout: ID at 4-5, Size at 6, Value at 7-10.
            get { return BitConverter.ToUInt16(CmdData, 4); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[4] = data[0];
                CmdData[5] = data[1];
            }
        }
        /// <summary>
        /// 参数数据的大小(按字节数)
        /// </summary>
        public byte Size
        {
            get { return CmdData[6]; }
            set { CmdData[6] = value; }
        }
        /// <summary>
        /// 参数数据
        /// </summary>
        public UInt32 Value
        {
            get { return BitConverter.ToUInt32(CmdData, 7); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[7] = data[0];
                CmdData[8] = data[1];
                CmdData[9] = data[2];
                CmdData[10] = data[3];
            }
        }

        /// <summary>
        /// Code 28 is the only byte that tells this request apart from M2DownCmd_PRM_WR.
        /// </summary>
        public M2DownCmd_PPRM_WR()
        {
            CmdData = new byte[15];
            CmdData[0] = 28;
        }
    }

    /// <summary>
    /// CMD: PPRM_WR
    /// </summary>
    public class M2UpCmd_PPRM_WR : M2UpCmd
    {
        /// <summary>
        /// 参数ID
        /// </summary>
        public UInt16 ID
        {
            get { return BitConverter.ToUInt16(CmdData, 4); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[4] = data[0];
                CmdData[5] = data[1];
            }
        }
        /// <summary>
        /// 参数数据的大小(按字节数)
        /// </summary>
        public byte Size
        {
            get { return CmdData[6]; }
            set { CmdData[6] = value; }
        }
        /// <summary>
        /// 参数数据
        /// </summary>
        public UInt32 Value
        {
            get { return BitConverter.ToUInt32(CmdData, 7); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[7] = data[0];
                CmdData[8] = data[1];
                CmdData[9] = data[2];
                CmdData[10] = data[3];
            }
        }

        /// <summary>
        /// Code 28, with the same field offsets as the request.
        /// </summary>
        public M2UpCmd_PPRM_WR()
        {
            CmdData = new byte[15];
            CmdData[0] = 28;
        }
    }

    /// <summary>
    /// CMD: POS_SET
    /// </summary>
    public class M2DownCmd_POS_SET : M2DownCmd
    {
        /// <summary>
        /// 位置设定命令
        /// </summary>
        public byte PS_SUBCMD
        {
            // This one-byte subcommand at 4 pushes POS_DATA to start at 5, one byte later than the
            // four-byte TPOS of POSING and related commands.
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }
        /// <summary>
        /// 位置数据
        /// </summary>
        public UInt32 POS_DATA
        {
            // Bytes 5-8 in host byte order; bytes 9-14 are not used by this command.
            get { return BitConverter.ToUInt32(CmdData, 5); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[5] = data[0];
                CmdData[6] = data[1];
                CmdData[7] = data[2];
                CmdData[8] = data[3];
            }
        }

        /// <summary>
        /// Code 32; with every byte outside 0 and 4-8 left zero.
        /// </summary>
        public M2DownCmd_POS_SET()
        {
            CmdData = new byte[15];
            CmdData[0] = 32;
        }
    }

    /// <summary>
    /// CMD: POS_SET
    /// </summary>
    public class M2UpCmd_POS_SET : M2UpCmd
    {
        /// <summary>
        /// 位置设定命令
        /// </summary>
        public byte PS_SUBCMD
        {
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }
        /// <summary>
        /// 位置数据
        /// </summary>
        public UInt32 POS_DATA
        {
            get { return BitConverter.ToUInt32(CmdData, 5); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[5] = data[0];
                CmdData[6] = data[1];
                CmdData[7] = data[2];
                CmdData[8] = data[3];
            }
        }

        /// <summary>
        /// Code 32; PS_SUBCMD and POS_DATA sit where the request puts them.
        /// </summary>
        public M2UpCmd_POS_SET()
        {
            CmdData = new byte[15];
            CmdData[0] = 32;
        }
    }

    /// <summary>
    /// CMD: BRK_ON
    /// </summary>
    public class M2DownCmd_BRK_ON : M2DownCmd
    {
        /// <summary>
        /// The only field here; bytes 1-11 and 13-14 of this request stay zero.
        /// </summary>
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 33.
        /// </summary>
        public M2DownCmd_BRK_ON()
        {
            CmdData = new byte[15];
            CmdData[0] = 33;
        }
    }

    /// <summary>
    /// CMD: BRK_ON
    /// </summary>
    public class M2UpCmd_BRK_ON : M2UpFullCmd
    {
        /// <summary>
        /// Byte 12 is the one byte M2UpFullCmd leaves free between Monitor2 (8-11) and IOMonitor
        /// (13-14), so SMON_1_2 never overlaps the monitor fields.
        /// </summary>
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 33; SMON_1_2 shares byte 12 with the request, so a clone keeps it.
        /// </summary>
        public M2UpCmd_BRK_ON()
        {
            CmdData = new byte[15];
            CmdData[0] = 33;
        }
    }

    /// <summary>
    /// CMD: BRK_OFF
    /// </summary>
    public class M2DownCmd_BRK_OFF : M2DownCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 34; same layout as BRK_ON, only the code differs.
        /// </summary>
        public M2DownCmd_BRK_OFF()
        {
            CmdData = new byte[15];
            CmdData[0] = 34;
        }
    }

    /// <summary>
    /// CMD: BRK_OFF
    /// </summary>
    public class M2UpCmd_BRK_OFF : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 34, laid out like the BRK_ON reply.
        /// </summary>
        public M2UpCmd_BRK_OFF()
        {
            CmdData = new byte[15];
            CmdData[0] = 34;
        }
    }

    /// <summary>
    /// CMD: SENS_ON
    /// </summary>
    public class M2DownCmd_SENS_ON : M2DownCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 35; again SMON_1_2 at byte 12 is the only field.
        /// </summary>
        public M2DownCmd_SENS_ON()
        {
            CmdData = new byte[15];
            CmdData[0] = 35;
        }
    }

    /// <summary>
    /// CMD: SENS_ON
    /// </summary>
    public class M2UpCmd_SENS_ON : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 35.
        /// </summary>
        public M2UpCmd_SENS_ON()
        {
            CmdData = new byte[15];
            CmdData[0] = 35;
        }
    }

    /// <summary>
    /// CMD: SENS_OFF
    /// </summary>
    public class M2DownCmd_SENS_OFF : M2DownCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 36.
        /// </summary>
        public M2DownCmd_SENS_OFF()
        {
            CmdData = new byte[15];
            CmdData[0] = 36;
        }
    }

    /// <summary>
    /// CMD: SENS_OFF
    /// </summary>
    public class M2UpCmd_SENS_OFF : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 36; monitor fields come from M2UpFullCmd.
        /// </summary>
        public M2UpCmd_SENS_OFF()
        {
            CmdData = new byte[15];
            CmdData[0] = 36;
        }
    }

    /// <summary>
    /// CMD: HOLD
    /// </summary>
    public class M2DownCmd_HOLD : M2DownCmd
    {
        /// <summary>
        /// 位置定模式下的动作选择
        /// </summary>
        public UInt16 OPTION
        {
            // In Down messages bytes 2-3 hold OPTION, but in Up messages the same bytes are
            // Status; cloning this request into M2UpCmd_HOLD therefore makes Status read the
            // OPTION value until it is set.
            get { return BitConverter.ToUInt16(CmdData, 2); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[2] = data[0];
                CmdData[3] = data[1];
            }
        }
        /// <summary>
        /// 保持功能
        /// </summary>
        public byte HOLD_MOD
        {
            // Sits where the reply's Monitor1 begins.
            get { return CmdData[4]; }
            set { CmdData[4] = value; }
        }
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 37.
        /// </summary>
        public M2DownCmd_HOLD()
        {
            CmdData = new byte[15];
            CmdData[0] = 37;
        }
    }

    /// <summary>
    /// CMD: HOLD
    /// </summary>
    public class M2UpCmd_HOLD : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 37; the reply defines no HOLD_MOD, so after a clone that byte appears as the low
        /// byte of Monitor1 on a little-endian host.
        /// </summary>
        public M2UpCmd_HOLD()
        {
            CmdData = new byte[15];
            CmdData[0] = 37;
        }
    }

    /// <summary>
    /// CMD: LTMOD_ON
    /// </summary>
    public class M2DownCmd_LTMOD_ON : M2DownCmd
    {
        /// <summary>
        /// 位置捕捉数据选择
        /// </summary>
        public byte LT_SGN
        {
            // Byte 1 holds LT_SGN here, the byte that Up messages read as Alarm; a clone into the
            // reply copies LT_SGN into Alarm.
            get { return CmdData[1]; }
            set { CmdData[1] = value; }
        }
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 40.
        /// </summary>
        public M2DownCmd_LTMOD_ON()
        {
            CmdData = new byte[15];
            CmdData[0] = 40;
        }
    }

    /// <summary>
    /// CMD: LTMOD_ON
    /// </summary>
    public class M2UpCmd_LTMOD_ON : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        public M2UpCmd_LTMOD_ON()
        {
            CmdData = new byte[15];
            CmdData[0] = 40;
        }
    }

    /// <summary>
    /// CMD: LTMOD_OFF
    /// </summary>
    public class M2DownCmd_LTMOD_OFF : M2DownCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 41; unlike LTMOD_ON this request has no LT_SGN, so byte 1 stays zero.
        /// </summary>
        public M2DownCmd_LTMOD_OFF()
        {
            CmdData = new byte[15];
            CmdData[0] = 41;
        }
    }

    /// <summary>
    /// CMD: LTMOD_OFF
    /// </summary>
    public class M2UpCmd_LTMOD_OFF : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        public M2UpCmd_LTMOD_OFF()
        {
            CmdData = new byte[15];
            CmdData[0] = 41;
        }
    }

    /// <summary>
    /// CMD: SMON
    /// </summary>
    public class M2DownCmd_SMON : M2DownCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 48; SMON_1_2 at byte 12 is its only field.
        /// </summary>
        public M2DownCmd_SMON()
        {
            CmdData = new byte[15];
            CmdData[0] = 48;
        }
    }

    /// <summary>
    /// CMD: SMON
    /// </summary>
    public class M2UpCmd_SMON : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 48; reading Monitor1, Monitor2 and IOMonitor here gives whatever was last written
        /// into bytes 4-11 and 13-14.
        /// </summary>
        public M2UpCmd_SMON()
        {
            CmdData = new byte[15];
            CmdData[0] = 48;
        }
    }

    /// <summary>
    /// CMD: SV_ON
    /// </summary>
    public class M2DownCmd_SV_ON : M2DownCmd
    {
        /// <summary>
        /// 选项
        /// </summary>
        public UInt16 Option
        {
            // Option word at bytes 2-3, read in host byte order.
            get { return BitConverter.ToUInt16(CmdData, 2); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[2] = data[0];
                CmdData[3] = data[1];
            }
        }
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 49.
        /// </summary>
        public M2DownCmd_SV_ON()
        {
            CmdData = new byte[15];
            CmdData[0] = 49;
        }
    }

    /// <summary>
    /// CMD: SV_ON
    /// </summary>
    public class M2UpCmd_SV_ON : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        public M2UpCmd_SV_ON()
        {
            CmdData = new byte[15];
            CmdData[0] = 49;
        }
    }

    /// <summary>
    /// CMD: SV_OFF
    /// </summary>
    public class M2DownCmd_SV_OFF : M2DownCmd
    {
        /// <summary>
        /// Same byte 12 as SMON_1_2 in the other commands, under a different name.
        /// </summary>
        public byte SEL_MON12
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 50.
        /// </summary>
        public M2DownCmd_SV_OFF()
        {
            CmdData = new byte[15];
            CmdData[0] = 50;
        }
    }

    /// <summary>
    /// CMD: SV_OFF
    /// </summary>
    public class M2UpCmd_SV_OFF : M2UpFullCmd
    {
        public byte SEL_MON12
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        public M2UpCmd_SV_OFF()
        {
            CmdData = new byte[15];
            CmdData[0] = 50;
        }
    }

    /// <summary>
    /// CMD: INTERPOLATE
    /// </summary>
    public class M2DownCmd_INTERPOLATE : M2DownCmd
    {
        /// <summary>
        /// 定位动作属性
        /// </summary>
        public UInt16 Option
        {
            get { return BitConverter.ToUInt16(CmdData, 2); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[2] = data[0];
                CmdData[3] = data[1];
            }
        }
        /// <summary>
        /// 目标位置
        /// </summary>
        public UInt32 TPOS
        {
            // TPOS and VFF fill 4-7 and 8-11 back to back, leaving byte 12 for SMON_1_2; both are
            // unsigned, so signed targets need a cast by the caller.
            get { return BitConverter.ToUInt32(CmdData, 4); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[4] = data[0];
                CmdData[5] = data[1];
                CmdData[6] = data[2];
                CmdData[7] = data[3];
            }
        }
        /// <summary>
        /// 结束速度
        /// </summary>
        public UInt32 VFF
        {
            get { return BitConverter.ToUInt32(CmdData, 8); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[8] = data[0];
                CmdData[9] = data[1];
                CmdData[10] = data[2];
                CmdData[11] = data[3];
            }
        }
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 52.
        /// </summary>
        public M2DownCmd_INTERPOLATE()
        {
            CmdData = new byte[15];
            CmdData[0] = 52;
        }
    }

    /// <summary>
    /// CMD: INTERPOLATE
    /// </summary>
    public class M2UpCmd_INTERPOLATE : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 52; in the reply bytes 4-11 are Monitor1 and Monitor2, so a cloned request shows
        /// TPOS and VFF there, read as signed values.
        /// </summary>
        public M2UpCmd_INTERPOLATE()
        {
            CmdData = new byte[15];
            CmdData[0] = 52;
        }
    }

    /// <summary>
    /// CMD: POSING
    /// </summary>
    public class M2DownCmd_POSING : M2DownCmd
    {
        /// <summary>
        /// 定位动作属性
        /// </summary>
        public UInt16 Option
        {
            // Option, TPOS, VFF and SMON_1_2 use the same offsets as INTERPOLATE; only the code
            // byte differs.
            get { return BitConverter.ToUInt16(CmdData, 2); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[2] = data[0];
                CmdData[3] = data[1];
            }
        }
        /// <summary>
        /// 目标位置
        /// </summary>
        public UInt32 TPOS
        {
            get { return BitConverter.ToUInt32(CmdData, 4); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[4] = data[0];
                CmdData[5] = data[1];
                CmdData[6] = data[2];
                CmdData[7] = data[3];
            }
        }
        /// <summary>
        /// 结束速度
        /// </summary>
        public UInt32 VFF
        {
            get { return BitConverter.ToUInt32(CmdData, 8); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[8] = data[0];
                CmdData[9] = data[1];
                CmdData[10] = data[2];
                CmdData[11] = data[3];
            }
        }
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 53.
        /// </summary>
        public M2DownCmd_POSING()
        {
            CmdData = new byte[15];
            CmdData[0] = 53;
        }
    }

    /// <summary>
    /// CMD: POSING
    /// </summary>
    public class M2UpCmd_POSING : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 53.
        /// </summary>
        public M2UpCmd_POSING()
        {
            CmdData = new byte[15];
            CmdData[0] = 53;
        }
    }

    /// <summary>
    /// CMD: FEED
    /// </summary>
    public class M2DownCmd_FEED : M2DownCmd
    {
        /// <summary>
        /// 定位动作属性
        /// </summary>
        public UInt16 Option
        {
            get { return BitConverter.ToUInt16(CmdData, 2); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[2] = data[0];
                CmdData[3] = data[1];
            }
        }
        /// <summary>
        /// 移动速度
        /// </summary>
        public UInt32 TSPD
        {
            // TSPD starts at 8, where POSING keeps VFF, so bytes 4-7 stay zero in this request.
            get { return BitConverter.ToUInt32(CmdData, 8); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[8] = data[0];
                CmdData[9] = data[1];
                CmdData[10] = data[2];
                CmdData[11] = data[3];
            }
        }
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 54.
        /// </summary>
        public M2DownCmd_FEED()
        {
            CmdData = new byte[15];
            CmdData[0] = 54;
        }
    }

    /// <summary>
    /// CMD: FEED
    /// </summary>
    public class M2UpCmd_FEED : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 54; a cloned FEED request would show TSPD as Monitor2 in this reply.
        /// </summary>
        public M2UpCmd_FEED()
        {
            CmdData = new byte[15];
            CmdData[0] = 54;
        }
    }

    /// <summary>
    /// CMD: LATCH
    /// </summary>
    public class M2DownCmd_LATCH : M2DownCmd
    {
        /// <summary>
        /// 位置捕捉数据选择
        /// </summary>
        public byte LT_SGN
        {
            // LATCH uses the POSING layout with LT_SGN added in byte 1.
            get { return CmdData[1]; }
            set { CmdData[1] = value; }
        }

        /// <summary>
        /// 定位动作属性
        /// </summary>
        public UInt16 Option
        {
            get { return BitConverter.ToUInt16(CmdData, 2); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[2] = data[0];
                CmdData[3] = data[1];
            }
        }
        /// <summary>
        /// 目标位置
        /// </summary>
        public UInt32 TPOS
        {
            get { return BitConverter.ToUInt32(CmdData, 4); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[4] = data[0];
                CmdData[5] = data[1];
                CmdData[6] = data[2];
                CmdData[7] = data[3];
            }
        }
        /// <summary>
        /// 结束速度
        /// </summary>
        public UInt32 VFF
        {
            get { return BitConverter.ToUInt32(CmdData, 8); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[8] = data[0];
                CmdData[9] = data[1];
                CmdData[10] = data[2];
                CmdData[11] = data[3];
            }
        }
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 56.
        /// </summary>
        public M2DownCmd_LATCH()
        {
            CmdData = new byte[15];
            CmdData[0] = 56;
        }
    }

    /// <summary>
    /// CMD: LATCH
    /// </summary>
    public class M2UpCmd_LATCH : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 56.
        /// </summary>
        public M2UpCmd_LATCH()
        {
            CmdData = new byte[15];
            CmdData[0] = 56;
        }
    }

    /// <summary>
    /// CMD: EX_POSING
    /// </summary>
    public class M2DownCmd_EX_POSING : M2DownCmd
    {
        /// <summary>
        /// 位置捕捉数据选择
        /// </summary>
        public byte LT_SGN
        {
            // Same offsets as LATCH: LT_SGN at 1, Option at 2-3, TPOS at 4-7, VFF at 8-11,
            // SMON_1_2 at 12.
            get { return CmdData[1]; }
            set { CmdData[1] = value; }
        }
        /// <summary>
        /// 定位动作属性
        /// </summary>
        public UInt16 Option
        {
            get { return BitConverter.ToUInt16(CmdData, 2); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[2] = data[0];
                CmdData[3] = data[1];
            }
        }
        /// <summary>
        /// 目标位置
        /// </summary>
        public UInt32 TPOS
        {
            get { return BitConverter.ToUInt32(CmdData, 4); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[4] = data[0];
                CmdData[5] = data[1];
                CmdData[6] = data[2];
                CmdData[7] = data[3];
            }
        }
        /// <summary>
        /// 结束速度
        /// </summary>
        public UInt32 VFF
        {
            get { return BitConverter.ToUInt32(CmdData, 8); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[8] = data[0];
                CmdData[9] = data[1];
                CmdData[10] = data[2];
                CmdData[11] = data[3];
            }
        }
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 57.
        /// </summary>
        public M2DownCmd_EX_POSING()
        {
            CmdData = new byte[15];
            CmdData[0] = 57;
        }
    }

    /// <summary>
    /// CMD: EX_POSING
    /// </summary>
    public class M2UpCmd_EX_POSING : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 57.
        /// </summary>
        public M2UpCmd_EX_POSING()
        {
            CmdData = new byte[15];
            CmdData[0] = 57;
        }
    }

    /// <summary>
    /// CMD: ZRET
    /// </summary>
    public class M2DownCmd_ZRET : M2DownCmd
    {
        /// <summary>
        /// 位置捕捉数据选择
        /// </summary>
        public byte LT_SGN
        {
            // Follows FEED's layout with LT_SGN added in byte 1; bytes 4-7 stay zero because there
            // is no TPOS.
            get { return CmdData[1]; }
            set { CmdData[1] = value; }
        }
        /// <summary>
        /// 定位动作属性
        /// </summary>
        public UInt16 Option
        {
            get { return BitConverter.ToUInt16(CmdData, 2); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[2] = data[0];
                CmdData[3] = data[1];
            }
        }
        /// <summary>
        /// 移动速度
        /// </summary>
        public UInt32 TSPD
        {
            get { return BitConverter.ToUInt32(CmdData, 8); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[8] = data[0];
                CmdData[9] = data[1];
                CmdData[10] = data[2];
                CmdData[11] = data[3];
            }
        }
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 58.
        /// </summary>
        public M2DownCmd_ZRET()
        {
            CmdData = new byte[15];
            CmdData[0] = 58;
        }
    }

    /// <summary>
    /// CMD: ZRET
    /// </summary>
    public class M2UpCmd_ZRET : M2UpFullCmd
    {
        public byte SMON_1_2
        {
            get { return CmdData[12]; }
            set { CmdData[12] = value; }
        }

        /// <summary>
        /// Code 58; like each reply built on M2UpFullCmd, its bytes 4-14 hold monitor data plus
        /// SMON_1_2.
        /// </summary>
        public M2UpCmd_ZRET()
        {
            CmdData = new byte[15];
            CmdData[0] = 58;
        }
    }
}
