/*
 * Builds fixed 15-byte command frames for the Lambda-3E exchange. Each down and up class owns a
 * CmdData array: its constructor allocates the array and writes the command code into byte 0, and
 * its properties read or write named fields at fixed byte offsets, either by array indexing or
 * through pinned pointer casts. Down and up classes come in pairs that share a code and mostly
 * share field offsets, so M2Cmd.Clone<T> can copy one frame's bytes into a new instance of another
 * type of the same length. OffsetData is a separate view that reads and writes bytes, 16-bit
 * values and 32-bit values relative to a base offset in any byte array. Multi-byte fields use the
 * machine's native byte order, and the unsafe blocks need the project to allow unsafe code.
 */
using System;
using System.Collections.Generic;
using System.Timers;

namespace Simulator
{
    #region Lambda-3E 커맨드 순서 메커니즘
    /// <summary>
    /// Base of every frame class here. It declares CmdData but never allocates it; each concrete
    /// constructor does that.
    /// </summary>
    public class M2Cmd
    {
        /// <summary>
        /// Raw frame bytes. Every concrete class in this file sets this to a new 15-byte array with
        /// the command code in byte 0. All typed properties index into this one array, so replacing
        /// it changes what every property reads.
        /// </summary>
        public byte[] CmdData;
        /// <summary>
        /// Builds a new T and copies this frame's bytes into it, which lets a frame be re-typed.
        /// For example, an M2DownCmd_PRM_RD copied into an M2UpCmd_PRM_RD keeps code 1, ID and
        /// Size, because both are 15 bytes with the same offsets. Returns null when T is abstract,
        /// when T's constructor leaves CmdData null, or when the two lengths differ. When this
        /// frame has no bytes, the new instance comes back with its constructor defaults.
        /// </summary>
        public T Clone<T>() where T : M2Cmd
        {
            System.Type t = typeof(T);
            // Abstract types cannot be instantiated, so they are rejected before reflection is
            // tried.
            if (t.IsAbstract)
                return null;

            // Creates T by its full name through its public parameterless constructor, which is
            // where the concrete classes allocate CmdData and set the code byte.
            var clone = t.Assembly.CreateInstance(t.FullName) as M2Cmd;
            // A target whose constructor did not allocate CmdData has nowhere to receive the copy.
            if (clone.CmdData == null)
                return null;

            // With nothing to copy, the clone keeps its own constructor bytes, including its own
            // command code.
            if (this.CmdData == null || this.CmdData.Length == 0)
                return clone as T;

            // Copying needs equal lengths. Between the classes in this file it never fails,
            // because every one of them allocates 15 bytes.
            if (clone.CmdData.Length != this.CmdData.Length)
                return null;

            // The whole source array overwrites the clone's array, byte 0 included, so the clone
            // carries the source's command code and not the one T's constructor set. For example,
            // cloning M2DownCmd_NOP (code 0) into M2UpCmd_PRM_RD gives a frame whose Cmd reads 0.
            this.CmdData.CopyTo(clone.CmdData, 0);
            return clone as T;
        }
    }

    /// <summary>
    /// Base for down frames. Cmd only reads byte 0, because each subclass constructor fixes the
    /// code.
    /// </summary>
    public abstract class M2DownCmd : M2Cmd
    {
        public Byte Cmd { get { return this.CmdData[0]; } }
    }

    /// <summary>
    /// Base for up frames. Their first four bytes are the code, one alarm byte and a 16-bit status.
    /// Every property is writable, so a reply can be filled in field by field.
    /// </summary>
    public abstract class M2UpCmd : M2Cmd
    {
        public Byte Cmd { get { return this.CmdData[0]; } set { this.CmdData[0] = value; } }
        public Byte Alarm { get { return this.CmdData[1]; } set { this.CmdData[1] = value; } }
        /// <summary>
        /// Reads or writes bytes 2 and 3 as one UInt16 through a pinned pointer in native order. On
        /// a little-endian host, status 0x0102 is stored as 0x02 followed by 0x01.
        /// </summary>
        public UInt16 Status { get { unsafe { fixed (byte* st = CmdData) { return *((UInt16*)(st + 2)); } } } set { unsafe { fixed (byte* st = CmdData) { *((UInt16*)(st + 2)) = value; } } } }
    }

    /// <summary>
    /// Up frame extended with monitor fields in bytes 4 through 11 and 13 through 14. Byte 12 is
    /// left for the SMON_1_2 or SEL_MON12 property that the subclasses declare.
    /// </summary>
    public abstract class M2UpFullCmd : M2UpCmd
    {
        /// <summary>
        /// Monitor1 covers bytes 4-7 as a signed 32-bit value. Any subclass field placed in this
        /// range shares its storage.
        /// </summary>
        public Int32 Monitor1 { get { unsafe { fixed (byte* st = CmdData) { return *((Int32*)(st + 4)); } } } set { unsafe { fixed (byte* st = CmdData) { *((Int32*)(st + 4)) = value; } } } }
        /// <summary>
        /// Monitor2 covers bytes 8-11, directly after Monitor1.
        /// </summary>
        public Int32 Monitor2 { get { unsafe { fixed (byte* st = CmdData) { return *((Int32*)(st + 8)); } } } set { unsafe { fixed (byte* st = CmdData) { *((Int32*)(st + 8)) = value; } } } }
        /// <summary>
        /// IOMonitor starts at byte 13, so its two bytes end exactly at the fifteenth byte (13 + 2
        /// = 15). This requires CmdData to be at least 15 bytes long.
        /// </summary>
        public UInt16 IOMonitor { get { unsafe { fixed (byte* st = CmdData) { return *((UInt16*)(st + 13)); } } } set { unsafe { fixed (byte* st = CmdData) { *((UInt16*)(st + 13)) = value; } } } }
    }

    /// <summary>
    /// Sub-command down base with the same read-only code byte as M2DownCmd.
    /// </summary>
    public abstract class M2DownSubcmd : M2Cmd
    {
        public Byte Cmd { get { return this.CmdData[0]; } }
    }

    /// <summary>
    /// Sub-command up base. Unlike M2UpCmd, its status is a single byte at offset 1, with no alarm
    /// byte.
    /// </summary>
    public abstract class M2UpSubcmd : M2Cmd
    {
        public Byte Cmd { get { return this.CmdData[0]; } set { this.CmdData[0] = value; } }
        public Byte Status { get { return this.CmdData[1]; } set { this.CmdData[1] = value; } }
    }
    #endregion


    #region Cmd Offset 사용 객체
    /// <summary>
    /// 커맨드, 서브 커맨드 사용 클래스<br />
    /// 커맨드 값을 이용하여 Access하는 값들 접근 방법제공.
    /// </summary>
    public class OffsetData
    {
        /// <summary>
        /// Backing array held by reference, not copied. Writes through this view show up in the
        /// caller's array, and the caller's writes show up here.
        /// </summary>
        private Byte[] sourceData;
        /// <summary>
        /// Base added to every index and offset, so one array can hold several records that are
        /// each addressed from zero.
        /// </summary>
        private Int32 dataOffset;

        /// <summary>
        /// Byte access relative to dataOffset: with dataOffset 4, this[2] is sourceData[6]. The
        /// array does the range check, so an out-of-range total throws IndexOutOfRangeException.
        /// </summary>
        public Byte this[Int32 index]
        {
            get { return this.sourceData[this.dataOffset + index]; }
            set { this.sourceData[this.dataOffset + index] = value; }
        }

        /// <summary>
        /// Offset defaults to 0, which makes the view address the array directly.
        /// </summary>
        public OffsetData(Byte[] data, Int32 offset = 0)
        {
            this.sourceData = data;
            this.dataOffset = offset;
        }

        /// <summary>
        /// Reads a UInt16 starting at byte dataOffset + offset + index * 2, in native order. Index
        /// counts 16-bit elements: dataOffset 4, offset 2, index 3 reads bytes 12 and 13. The
        /// pointer path does no range check, so the caller must keep both bytes inside the array.
        /// </summary>
        public void GetData(out UInt16 value, Int32 offset, Int32 index = 0)
        {
            unsafe
            {
                // Pinning keeps the garbage collector from moving the array while the raw pointer
                // is in use.
                fixed (Byte* sd = this.sourceData)
                {
                    UInt16* head = (UInt16*)(sd + this.dataOffset + offset);
                    value = head[index];
                }
            }
        }

        /// <summary>
        /// Same addressing as the UInt16 overload, but index steps by 4 bytes: dataOffset 4, offset
        /// 0, index 1 reads bytes 8 to 11.
        /// </summary>
        public void GetData(out UInt32 value, Int32 offset, Int32 index = 0)
        {
            unsafe
            {
                fixed (Byte* sd = this.sourceData)
                {
                    UInt32* head = (UInt32*)(sd + this.dataOffset + offset);
                    value = head[index];
                }
            }
        }

        /// <summary>
        /// Writes a UInt16 at the same position that GetData(out UInt16, ...) reads, so a value set
        /// with a given offset and index reads back unchanged.
        /// </summary>
        public void SetData(UInt16 value, Int32 offset, Int32 index = 0)
        {
            unsafe
            {
                fixed (Byte* sd = this.sourceData)
                {
                    UInt16* head = (UInt16*)(sd + this.dataOffset + offset);
                    head[index] = value;
                }
            }
        }

        /// <summary>
        /// 32-bit counterpart of the setter. It writes bytes dataOffset + offset + index * 4
        /// through that position + 3, with no range check.
        /// </summary>
        public void SetData(UInt32 value, Int32 offset, Int32 index = 0)
        {
            unsafe
            {
                fixed (Byte* sd = this.sourceData)
                {
                    UInt32* head = (UInt32*)(sd + this.dataOffset + offset);
                    head[index] = value;
                }
            }
        }
    }
    #endregion

    #region 커맨드 세트 클래스
    /// <summary>
    /// NOP down 커맨드 <br />
    /// 0면 응답한다.
    /// </summary>
    public class M2DownCmd_NOP : M2DownCmd
    {
        /// <summary>
        /// Code 0 carries no fields. The other 14 bytes stay zero as allocated.
        /// </summary>
        public M2DownCmd_NOP()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 0;
        }
    }

    /// <summary>
    /// NOP up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_NOP : M2UpCmd
    {
        /// <summary>
        /// Up NOP shares code 0. Alarm, Status and every later byte start at zero.
        /// </summary>
        public M2UpCmd_NOP()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 0;
        }
    }

    /// <summary>
    /// 파라미터 읽기 down 커맨드<br />
    /// 응답 :1면
    /// </summary>
    public class M2DownCmd_PRM_RD : M2DownCmd
    {
        /// <summary>
        /// ID occupies bytes 4-5. This class names none of bytes 1-3, so they stay zero unless
        /// written through CmdData.
        /// </summary>
        public UInt16 ID { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 4)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 4)) = value; } } } }
        /// <summary>
        /// Size is the single byte right after ID.
        /// </summary>
        public Byte Size { get { return this.CmdData[6]; } set { this.CmdData[6] = value; } }

        public M2DownCmd_PRM_RD()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 1;
        }
    }

    /// <summary>
    /// 파라미터 읽기 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_PRM_RD : M2UpCmd
    {
        /// <summary>
        /// Same ID and Size offsets as the down read frame, so Clone from M2DownCmd_PRM_RD carries
        /// them over unchanged.
        /// </summary>
        public UInt16 ID { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 4)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 4)) = value; } } } }
        public Byte Size { get { return this.CmdData[6]; } set { this.CmdData[6] = value; } }
        /// <summary>
        /// Value takes bytes 7-10. The setter writes through an Int32 pointer after an explicit
        /// cast, which in the default unchecked context keeps the bit pattern: 0xFFFFFFFF is stored
        /// as FF FF FF FF and reads back as 0xFFFFFFFF.
        /// </summary>
        public UInt32 Value { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 7)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 7)) = (Int32)value; } } } }

        /// <summary>
        /// Code 1 matches M2DownCmd_PRM_RD, which the up frame pairs with.
        /// </summary>
        public M2UpCmd_PRM_RD()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 1;
        }
    }

    /// <summary>
    /// 파라미터 쓰기 down 커맨드 <br />
    /// 응답: 1면
    /// </summary>
    public class M2DownCmd_PRM_WR : M2DownCmd
    {
        /// <summary>
        /// The write frame uses the same ID, Size and Value layout as the read frames, so any two
        /// of these classes clone field for field.
        /// </summary>
        public UInt16 ID { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 4)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 4)) = value; } } } }
        public Byte Size { get { return this.CmdData[6]; } set { this.CmdData[6] = value; } }
        /// <summary>
        /// Value starts at byte 7, so it is never 4-byte aligned within the array. The pointer read
        /// still works on the usual x86 and x64 hosts.
        /// </summary>
        public UInt32 Value { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 7)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 7)) = (Int32)value; } } } }

        public M2DownCmd_PRM_WR()
        {
            this.CmdData = new Byte[15];
            // Code 2 identifies the parameter write frame.
            this.CmdData[0] = 2;
        }
    }

    /// <summary>
    /// 파라미터 쓰기 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_PRM_WR : M2UpCmd
    {
        public UInt16 ID { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 4)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 4)) = value; } } } }
        public Byte Size { get { return this.CmdData[6]; } set { this.CmdData[6] = value; } }
        public UInt32 Value { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 7)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 7)) = (Int32)value; } } } }

        /// <summary>
        /// Code 2 again, so the up frame matches its down counterpart.
        /// </summary>
        public M2UpCmd_PRM_WR()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 2;
        }
    }

    /// <summary>
    /// ID 읽기 down 커맨드 <br />
    /// 응답 2면
    /// </summary>
    public class M2DownCmd_ID_RD : M2DownCmd
    {
        /// <summary>
        /// DeviceCode, Offset and Size take bytes 4, 5 and 6, one byte each.
        /// </summary>
        public Byte DeviceCode { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }
        public Byte Offset { get { return this.CmdData[5]; } set { this.CmdData[5] = value; } }
        public Byte Size { get { return this.CmdData[6]; } set { this.CmdData[6] = value; } }

        public M2DownCmd_ID_RD()
        {
            this.CmdData = new Byte[15];
            // Code 3 marks the ID read frame.
            this.CmdData[0] = 3;
        }
    }

    /// <summary>
    /// ID 읽기 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_ID_RD : M2UpCmd
    {
        public Byte DeviceCode { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }
        public Byte Offset { get { return this.CmdData[5]; } set { this.CmdData[5] = value; } }
        public Byte Size { get { return this.CmdData[6]; } set { this.CmdData[6] = value; } }
        /// <summary>
        /// Id0 to Id3 take bytes 7-10, the same span that Value uses in the parameter frames.
        /// </summary>
        public Byte Id0 { get { return this.CmdData[7]; } set { this.CmdData[7] = value; } }
        public Byte Id1 { get { return this.CmdData[8]; } set { this.CmdData[8] = value; } }
        public Byte Id2 { get { return this.CmdData[9]; } set { this.CmdData[9] = value; } }
        public Byte Id3 { get { return this.CmdData[10]; } set { this.CmdData[10] = value; } }

        public M2UpCmd_ID_RD()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 3;
        }
    }

    /// <summary>
    /// CONFIG down 커맨드 <br />
    /// 응답 3면
    /// </summary>
    public class M2DownCmd_CONFIG : M2DownCmd
    {
        /// <summary>
        /// CFG_MODE at byte 4 is the only named field after the code.
        /// </summary>
        public Byte CFG_MODE { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }

        public M2DownCmd_CONFIG()
        {
            this.CmdData = new Byte[15];
            // Code 4 marks the CONFIG frame. Bytes 5-14 stay zero.
            this.CmdData[0] = 4;
        }
    }

    /// <summary>
    /// CONFIG up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_CONFIG : M2UpCmd
    {
        public Byte CFG_MODE { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }

        public M2UpCmd_CONFIG()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 4;
        }
    }

    /// <summary>
    /// 알람 읽기 down 커맨드 <br />
    /// 응답 4면
    /// </summary>
    public class M2DownCmd_ALM_RD : M2DownCmd
    {
        /// <summary>
        /// ALARM_RD_MODE at byte 4 is the only field this down frame names.
        /// </summary>
        public Byte ALARM_RD_MODE { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }

        public M2DownCmd_ALM_RD()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 5;
        }
    }

    /// <summary>
    /// 알람 읽기 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_ALM_RD : M2UpFullCmd
    {
        /// <summary>
        /// ALARM_RD_MODE at byte 4 and ALM_DATA at bytes 5-6 lie inside the bytes 4-7 of Monitor1
        /// inherited from M2UpFullCmd. Writing either one changes what Monitor1 reads, and the
        /// reverse.
        /// </summary>
        public Byte ALARM_RD_MODE { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }
        /// <summary>
        /// ALM_DATA starts at odd offset 5 and is read through a pinned UInt16 pointer in native
        /// order.
        /// </summary>
        public UInt16 ALM_DATA { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 5)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 5)) = value; } } } }

        public M2UpCmd_ALM_RD()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 5;
        }
    }

    /// <summary>
    /// 알람 초기화 down 커맨드 <br />
    /// 응답 5면
    /// </summary>
    public class M2DownCmd_ALM_CLR : M2DownCmd
    {
        /// <summary>
        /// ClearMode at byte 4 is the only field after the code.
        /// </summary>
        public Byte ClearMode { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }

        public M2DownCmd_ALM_CLR()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 6;
        }
    }

    /// <summary>
    /// 알람 초기화 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_ALM_CLR : M2UpCmd
    {
        /// <summary>
        /// The up frame repeats ClearMode at the same byte, so Clone from the down frame keeps it.
        /// </summary>
        public Byte ClearMode { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }

        public M2UpCmd_ALM_CLR()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 6;
        }
    }

    /// <summary>
    /// 동기설정 down 커맨드 <br />
    /// 응답 13면
    /// </summary>
    public class M2DownCmd_SYNC_SET : M2DownCmd
    {
        /// <summary>
        /// Code 13 with no named fields; only byte 0 is set.
        /// </summary>
        public M2DownCmd_SYNC_SET()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 13;
        }
    }

    /// <summary>
    /// 동기설정 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_SYNC_SET : M2UpCmd
    {
        public M2UpCmd_SYNC_SET()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 13;
        }
    }

    /// <summary>
    /// CONNECT/TID-PC down 커맨드 <br />
    /// 응답 14면
    /// </summary>
    public class M2DownCmd_CONNECT : M2DownCmd
    {
        /// <summary>
        /// Ver, CmdMode and CmdTime are consecutive single bytes at 4, 5 and 6.
        /// </summary>
        public Byte Ver { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }
        public Byte CmdMode { get { return this.CmdData[5]; } set { this.CmdData[5] = value; } }
        public Byte CmdTime { get { return this.CmdData[6]; } set { this.CmdData[6] = value; } }

        public M2DownCmd_CONNECT()
        {
            this.CmdData = new Byte[15];
            // Code 14 marks the CONNECT frame.
            this.CmdData[0] = 14;
        }
    }

    /// <summary>
    /// CONNECT up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_CONNECT : M2UpCmd
    {
        /// <summary>
        /// Same three bytes as the down CONNECT frame, so a cloned reply starts with the values
        /// that were sent.
        /// </summary>
        public Byte Ver { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }
        public Byte CmdMode { get { return this.CmdData[5]; } set { this.CmdData[5] = value; } }
        public Byte CmdTime { get { return this.CmdData[6]; } set { this.CmdData[6] = value; } }

        public M2UpCmd_CONNECT()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 14;
        }
    }

    /// <summary>
    /// DISCONNECT down 커맨드 <br />
    /// 응답 15면
    /// </summary>
    public class M2DownCmd_DISCONNECT : M2DownCmd
    {
        /// <summary>
        /// Code 15 with no fields.
        /// </summary>
        public M2DownCmd_DISCONNECT()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 15;
        }
    }

    /// <summary>
    /// DISCONNECT up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_DISCONNECT : M2UpCmd
    {
        public M2UpCmd_DISCONNECT()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 15;
        }
    }

    /// <summary>
    /// 공통 파라미터 이니셜 쓰기 down 커맨드 <br />
    /// 응답 28면
    /// </summary>
    public class M2DownCmd_PPRM_WR : M2DownCmd
    {
        /// <summary>
        /// Same ID, Size and Value layout as the PRM frames, under code 28.
        /// </summary>
        public UInt16 ID { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 4)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 4)) = value; } } } }
        public Byte Size { get { return this.CmdData[6]; } set { this.CmdData[6] = value; } }
        public UInt32 Value { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 7)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 7)) = (Int32)value; } } } }

        public M2DownCmd_PPRM_WR()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 28;
        }
    }

    /// <summary>
    /// 공통 파라미터 이니셜 쓰기 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_PPRM_WR : M2UpCmd
    {
        public UInt16 ID { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 4)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 4)) = value; } } } }
        public Byte Size { get { return this.CmdData[6]; } set { this.CmdData[6] = value; } }
        public UInt32 Value { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 7)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 7)) = (Int32)value; } } } }

        public M2UpCmd_PPRM_WR()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 28;
        }
    }

    /// <summary>
    /// 위치설정 down 커맨드 <br />
    /// 응답 32면
    /// </summary>
    public class M2DownCmd_POS_SET : M2DownCmd
    {
        /// <summary>
        /// PS_SUBCMD at byte 4 is followed by POS_DATA at bytes 5-8, so the 32-bit field starts one
        /// byte past the 4-byte boundary that Monitor1 uses.
        /// </summary>
        public Byte PS_SUBCMD { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }
        public UInt32 POS_DATA { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 5)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 5)) = (Int32)value; } } } }

        public M2DownCmd_POS_SET()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 32;
        }
    }

    /// <summary>
    /// 위치설정 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_POS_SET : M2UpCmd
    {
        public Byte PS_SUBCMD { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }
        /// <summary>
        /// The up frame keeps PS_SUBCMD and POS_DATA at the same offsets. It inherits M2UpCmd only,
        /// with no monitor fields.
        /// </summary>
        public UInt32 POS_DATA { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 5)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 5)) = (Int32)value; } } } }

        public M2UpCmd_POS_SET()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 32;
        }
    }

    /// <summary>
    /// 다이나믹 브레이크 ON down 커맨드 <br />
    /// 응답 33면
    /// </summary>
    public class M2DownCmd_BRK_ON : M2DownCmd
    {
        /// <summary>
        /// SMON_1_2 is byte 12, the one byte between Monitor2 and IOMonitor in the up layout.
        /// </summary>
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_BRK_ON()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 33;
        }
    }

    /// <summary>
    /// 다이나믹 브레이크 ON up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_BRK_ON : M2UpFullCmd
    {
        /// <summary>
        /// The up frame reports through the inherited M2UpFullCmd fields and uses the same byte 12
        /// slot as the down frame.
        /// </summary>
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_BRK_ON()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 33;
        }
    }

    /// <summary>
    /// 다이나믹 브레이크 OFF down 커맨드<br />
    /// 응답 34면
    /// </summary>
    public class M2DownCmd_BRK_OFF : M2DownCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_BRK_OFF()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 34;
        }
    }

    /// <summary>
    /// 다이나믹 브레이크 OFF up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_BRK_OFF : M2UpFullCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_BRK_OFF()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 34;
        }
    }

    /// <summary>
    /// 서보온 down 커맨드 <br />
    /// 응답 35면
    /// </summary>
    public class M2DownCmd_SENS_ON : M2DownCmd
    {
        /// <summary>
        /// SMON_1_2 is again byte 12; this down frame names no other field.
        /// </summary>
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_SENS_ON()
        {
            this.CmdData = new Byte[15];
            // Code 35 pairs this frame with M2UpCmd_SENS_ON.
            this.CmdData[0] = 35;
        }
    }

    /// <summary>
    /// 서보온 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_SENS_ON : M2UpFullCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_SENS_ON()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 35;
        }
    }

    /// <summary>
    /// 서보오프 down 커맨드 <br />
    /// 응답 36면
    /// </summary>
    public class M2DownCmd_SENS_OFF : M2DownCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_SENS_OFF()
        {
            this.CmdData = new Byte[15];
            // Code 36 pairs this frame with M2UpCmd_SENS_OFF.
            this.CmdData[0] = 36;
        }
    }

    /// <summary>
    /// 서보오프 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_SENS_OFF : M2UpFullCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_SENS_OFF()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 36;
        }
    }

    /// <summary>
    /// 홀드 성정 down 커맨드 - 관리용 <br />
    /// 응답 37면
    /// </summary>
    public class M2DownCmd_HOLD : M2DownCmd
    {
        /// <summary>
        /// OPTION uses bytes 2-3. Down frames do not otherwise name these bytes; in an up frame
        /// they are Status.
        /// </summary>
        public UInt16 OPTION { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 2)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 2)) = value; } } } }
        /// <summary>
        /// HOLD_MOD is byte 4.
        /// </summary>
        public Byte HOLD_MOD { get { return this.CmdData[4]; } set { this.CmdData[4] = value; } }
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_HOLD()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 37;
        }
    }

    /// <summary>
    /// 홀드 성정 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_HOLD : M2UpFullCmd
    {
        /// <summary>
        /// Up HOLD has no HOLD_MOD property. Here byte 4 is part of Monitor1.
        /// </summary>
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_HOLD()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 37;
        }
    }

    /// <summary>
    /// LT 모드 설정 ON down 커맨드 - 관리용 <br />
    /// 응답 40면
    /// </summary>
    public class M2DownCmd_LTMOD_ON : M2DownCmd
    {
        /// <summary>
        /// LT_SGN uses byte 1, the position that M2UpCmd calls Alarm.
        /// </summary>
        public Byte LT_SGN { get { return this.CmdData[1]; } set { this.CmdData[1] = value; } }
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_LTMOD_ON()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 40;
        }
    }

    /// <summary>
    /// LT 모드 설정 ON up 커맨드
    /// </summary>
    public class M2UpCmd_LTMOD_ON : M2UpFullCmd
    {
        /// <summary>
        /// The reply does not carry LT_SGN. Its byte 1 is the inherited Alarm.
        /// </summary>
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_LTMOD_ON()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 40;
        }
    }

    /// <summary>
    /// LT 모드 설정 OFF down 커맨드 - 관리용 <br />
    /// 응답 41면
    /// </summary>
    public class M2DownCmd_LTMOD_OFF : M2DownCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_LTMOD_OFF()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 41;
        }
    }

    /// <summary>
    /// LT 모드 설정 OFF up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_LTMOD_OFF : M2UpFullCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_LTMOD_OFF()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 41;
        }
    }

    /// <summary>
    /// 서보온 down 커맨드 <br />
    /// 응답 48면
    /// </summary>
    public class M2DownCmd_SMON : M2DownCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_SMON()
        {
            this.CmdData = new Byte[15];
            // Code 48, paired with M2UpCmd_SMON.
            this.CmdData[0] = 48;
        }
    }

    /// <summary>
    /// 서보온 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_SMON : M2UpFullCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_SMON()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 48;
        }
    }

    /// <summary>
    /// SERVO ON down 커맨드 <br />
    /// 응답 49면
    /// </summary>
    public class M2DownCmd_SV_ON : M2DownCmd
    {
        /// <summary>
        /// Option uses bytes 2-3, the slot that replies call Status.
        /// </summary>
        public UInt16 Option { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 2)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 2)) = value; } } } }
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_SV_ON()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 49;
        }
    }

    /// <summary>
    /// SERVO ON up 커맨드<br />
    /// 응답
    /// </summary>
    public class M2UpCmd_SV_ON : M2UpFullCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_SV_ON()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 49;
        }
    }

    /// <summary>
    /// SERVO OFF down 커맨드 <br />
    /// 응답 50면
    /// </summary>
    public class M2DownCmd_SV_OFF : M2DownCmd
    {
        /// <summary>
        /// SEL_MON12 names the same byte 12 that other frames call SMON_1_2.
        /// </summary>
        public Byte SEL_MON12 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_SV_OFF()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 50;
        }
    }

    /// <summary>
    /// SERVO OFF up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_SV_OFF : M2UpFullCmd
    {
        public Byte SEL_MON12 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_SV_OFF()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 50;
        }
    }

    /// <summary>
    /// 보간이송 down 커맨드<br />
    /// 응답 52면
    /// </summary>
    public class M2DownCmd_INTERPOLATE : M2DownCmd
    {
        /// <summary>
        /// Option (2-3), TPOS (4-7), VFF (8-11) and SMON_1_2 (12) fill the frame through byte 12;
        /// bytes 13-14 stay zero.
        /// </summary>
        public UInt16 Option { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 2)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 2)) = value; } } } }
        /// <summary>
        /// TPOS is stored through an Int32 pointer after an explicit cast, so values above
        /// Int32.MaxValue keep their bits and read back unchanged.
        /// </summary>
        public UInt32 TPOS { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 4)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 4)) = (Int32)value; } } } }
        public UInt32 VFF { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 8)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 8)) = (Int32)value; } } } }
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_INTERPOLATE()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 52;
        }
    }

    /// <summary>
    /// 보간이송 up 커맨드<br />
    /// 응답
    /// </summary>
    public class M2UpCmd_INTERPOLATE : M2UpFullCmd
    {
        /// <summary>
        /// The reply names only byte 12. Position and monitor data go through the inherited
        /// Monitor1, Monitor2 and IOMonitor.
        /// </summary>
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_INTERPOLATE()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 52;
        }
    }

    /// <summary>
    /// 단독이송 down 커맨드 <br />
    /// 응답 53면
    /// </summary>
    public class M2DownCmd_POSING : M2DownCmd
    {
        public UInt16 Option { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 2)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 2)) = value; } } } }
        /// <summary>
        /// Same TPOS and VFF offsets as the interpolation frame, under code 53.
        /// </summary>
        public UInt32 TPOS { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 4)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 4)) = (Int32)value; } } } }
        public UInt32 VFF { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 8)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 8)) = (Int32)value; } } } }
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_POSING()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 53;
        }
    }

    /// <summary>
    /// 단독이송 up 커맨드 <br />
    /// 응답
    /// </summary>
    public class M2UpCmd_POSING : M2UpFullCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_POSING()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 53;
        }
    }

    /// <summary>
    /// 이송 셋 다운 커맨드<br />
    /// 응답 53면
    /// </summary>
    public class M2DownCmd_FEED : M2DownCmd
    {
        public UInt16 Option { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 2)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 2)) = value; } } } }
        /// <summary>
        /// TSPD sits at bytes 8-11, the VFF slot. This class names none of bytes 4-7, so they stay
        /// zero unless written through CmdData.
        /// </summary>
        public UInt32 TSPD { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 8)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 8)) = (Int32)value; } } } }
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_FEED()
        {
            this.CmdData = new Byte[15];
            // Code 54, the same value M2UpCmd_FEED uses.
            this.CmdData[0] = 54;
        }
    }

    /// <summary>
    /// 이송 셋 업 커맨드 <br />
    /// 응답 53면
    /// </summary>
    public class M2UpCmd_FEED : M2UpFullCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_FEED()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 54;
        }
    }

    /// <summary>
    /// LTMOD OFF Latch down 커맨드
    /// </summary>
    public class M2DownCmd_LATCH : M2DownCmd
    {
        /// <summary>
        /// LT_SGN at byte 1 is combined with the Option, TPOS and VFF layout of the POSING frame.
        /// </summary>
        public Byte LT_SGN { get { return this.CmdData[1]; } set { this.CmdData[1] = value; } }
        public UInt16 Option { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 2)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 2)) = value; } } } }

        public UInt32 TPOS { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 4)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 4)) = (Int32)value; } } } }
        public UInt32 VFF { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 8)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 8)) = (Int32)value; } } } }
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_LATCH()
        {
            this.CmdData = new Byte[15];
            // Code 56 pairs this frame with M2UpCmd_LATCH.
            this.CmdData[0] = 56;
        }
    }

    /// <summary>
    /// LTMOD OFF Latch up 커맨드
    /// </summary>
    public class M2UpCmd_LATCH : M2UpFullCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_LATCH()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 56;
        }
    }

    /// <summary>
    /// 확장 Posing down 커맨드
    /// </summary>
    public class M2DownCmd_EX_POSING : M2DownCmd
    {
        /// <summary>
        /// Same layout as the LATCH frame, field for field, under code 57.
        /// </summary>
        public Byte LT_SGN { get { return this.CmdData[1]; } set { this.CmdData[1] = value; } }
        public UInt16 Option { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 2)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 2)) = value; } } } }
        public UInt32 TPOS { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 4)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 4)) = (Int32)value; } } } }
        public UInt32 VFF { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 8)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 8)) = (Int32)value; } } } }
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_EX_POSING()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 57;
        }
    }

    /// <summary>
    /// 확장 Posing up 커맨드
    /// </summary>
    public class M2UpCmd_EX_POSING : M2UpFullCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_EX_POSING()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 57;
        }
    }

    /// <summary>
    /// 원점 복귀 down 커맨드
    /// </summary>
    public class M2DownCmd_ZRET : M2DownCmd
    {
        /// <summary>
        /// LT_SGN and Option are followed by TSPD at bytes 8-11, the layout FEED uses. Bytes 4-7
        /// are not named.
        /// </summary>
        public Byte LT_SGN { get { return this.CmdData[1]; } set { this.CmdData[1] = value; } }
        public UInt16 Option { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt16*)(st + 2)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((UInt16*)(st + 2)) = value; } } } }
        public UInt32 TSPD { get { unsafe { fixed (byte* st = this.CmdData) { return *((UInt32*)(st + 8)); } } } set { unsafe { fixed (byte* st = this.CmdData) { *((Int32*)(st + 8)) = (Int32)value; } } } }
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2DownCmd_ZRET()
        {
            this.CmdData = new Byte[15];
            this.CmdData[0] = 58;
        }
    }

    /// <summary>
    /// 원점 복귀 up 커맨드
    /// </summary>
    public class M2UpCmd_ZRET : M2UpFullCmd
    {
        public Byte SMON_1_2 { get { return this.CmdData[12]; } set { this.CmdData[12] = value; } }

        public M2UpCmd_ZRET()
        {
            // Code 58, matching M2DownCmd_ZRET.
            this.CmdData = new Byte[15];
            this.CmdData[0] = 58;
        }
    }
    #endregion
}
