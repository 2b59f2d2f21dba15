/*
 * Gives each command message one byte buffer, CmdData, and lays typed views over it. Base classes
 * map fixed offsets to the command code, alarm, status and monitor fields, and concrete command
 * classes allocate the buffer and add their own fields. Each getter and setter reads or writes
 * CmdData directly, so no property works until a constructor has assigned the buffer. Clone moves
 * one message's bytes into a new instance of another type. OffsetData gives the same kind of typed
 * access, through pointers, at a base offset into any byte array.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Simulator
{
    public class M2Cmd
    {
        /// <summary>
        /// 命令数据
        /// </summary>
        public byte[] CmdData;

        /// <summary>
        /// Builds a new T through its parameterless constructor, found by full name in T's
        /// assembly, then copies this message's bytes over the new buffer. Returns null for an
        /// abstract T, for a T whose constructor leaves CmdData null, or when both buffers are
        /// non-empty and differ in length. A null or empty source yields T with only its
        /// constructor defaults. Byte 0 is copied too, so cloning an M2DownCmd_PRM_RD (code 1) into
        /// M2UpCmd_PRM_WR gives a 15-byte message whose Cmd reads 1, not 2.
        /// </summary>
        public T Clone<T>() where T : M2Cmd
        {
            Type type = typeof(T);
            if (type.IsAbstract)
            {
                return null;
            }

            M2Cmd cmd = type.Assembly.CreateInstance(type.FullName) as M2Cmd;
            if (cmd.CmdData == null)
            {
                return null;
            }
            if (CmdData == null || CmdData.Length == 0)
            {
                return cmd as T;
            }

            if (cmd.CmdData.Length != CmdData.Length)
            {
                return null;
            }

            CmdData.CopyTo(cmd.CmdData, 0);
            return cmd as T;
        }
    }

    public abstract class M2DownCmd : M2Cmd
    {
        /// <summary>
        /// 命令值
        /// </summary>
        public byte Cmd
        {
            // Read-only here; each concrete constructor fixes the code in byte 0.
            get { return CmdData[0]; }
        }
    }

    public abstract class M2UpCmd : M2Cmd
    {
        /// <summary>
        /// 命令值
        /// </summary>
        public byte Cmd
        {
            get { return CmdData[0]; }
            set { CmdData[0] = value; }
        }

        /// <summary>
        /// M2报警值
        /// </summary>
        public byte Alarm
        {
            get { return CmdData[1]; }
            set { CmdData[1] = value; }
        }

        /// <summary>
        /// M2设备状态值
        /// </summary>
        public UInt16 Status
        {
            // Bytes 2-3 in host byte order, the same order the setter writes; on a little-endian
            // host a Status of 0x1234 is stored as 0x34 at byte 2 and 0x12 at byte 3.
            get { return BitConverter.ToUInt16(CmdData, 2); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[2] = data[0];
                CmdData[3] = data[1];
            }
        }
    }

    public abstract class M2UpFullCmd : M2UpCmd
    {
        /// <summary>
        /// 监视数据1(M2-1-Pos)
        /// </summary>
        public int Monitor1
        {
            // Monitor1 and Monitor2 fill bytes 4-11 back to back as signed four-byte values.
            get { return BitConverter.ToInt32(CmdData, 4); }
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
        /// 监视数据2(M2-2-Pos)
        /// </summary>
        public int Monitor2
        {
            get { return BitConverter.ToInt32(CmdData, 8); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[8] = data[0];
                CmdData[9] = data[1];
                CmdData[10] = data[2];
                CmdData[11] = data[3];
            }
        }

        /// <summary>
        /// IO监视数据
        /// </summary>
        public UInt16 IOMonitor
        {
            // Starts at 13 and skips byte 12, which derived commands expose as SMON_1_2 or
            // SEL_MON12; reading it needs a buffer of at least 15 bytes.
            get { return BitConverter.ToUInt16(CmdData, 13); }
            set
            {
                byte[] data = BitConverter.GetBytes(value);
                CmdData[13] = data[0];
                CmdData[14] = data[1];
            }
        }
    }

    public abstract class M2DownSubcmd : M2Cmd
    {
        public byte Cmd
        {
            get { return CmdData[0]; }
        }
    }

    public abstract class M2UpSubcmd : M2Cmd
    {
        /// <summary>
        /// 命令值
        /// </summary>
        public byte Cmd
        {
            get { return CmdData[0]; }
            set { CmdData[0] = value; }
        }
        /// <summary>
        /// 状态值
        /// </summary>
        public byte Status
        {
            // Unlike M2UpCmd, Status here is a single byte at offset 1, not two bytes at 2-3.
            get { return CmdData[1]; }
            set { CmdData[1] = value; }
        }
    }

    /// <summary>
    /// M2命令辅助类
    /// </summary>
    public class OffsetData
    {
        private byte[] sourceData;
        private int dataOffset;

        /// <summary>
        /// Every index is shifted by the base offset; with an offset of 5, this[2] is
        /// sourceData[7].
        /// </summary>
        public byte this[int index] { get { return sourceData[dataOffset + index]; } set { sourceData[dataOffset + index] = value; } }

        /// <summary>
        /// Keeps the array reference itself, so every write through this object lands in the
        /// caller's array.
        /// </summary>
        public OffsetData(byte[] data, int offset = 0)
        {
            sourceData = data;
            dataOffset = offset;
        }

        /// <summary>
        /// Pins the byte at dataOffset + offset and reads the index-th UInt16 from there, so index
        /// advances two bytes at a time; with dataOffset 4, offset 2 and index 1 it reads bytes 8-9
        /// in host byte order.
        /// </summary>
        public unsafe void GetData(out UInt16 value, int offset, int index = 0)
        {
            fixed (byte* p = &sourceData[dataOffset + offset])
            {
                UInt16* pValue = (UInt16*)p;
                value = pValue[index];
            }
        }

        /// <summary>
        /// Same as the UInt16 form, but index advances four bytes per step.
        /// </summary>
        public unsafe void GetData(out UInt32 value, int offset, int index = 0)
        {
            fixed (byte* p = &sourceData[dataOffset + offset])
            {
                UInt32* pValue = (UInt32*)p;
                value = pValue[index];
            }
        }

        /// <summary>
        /// Writes in place through the pinned pointer, using the same offset and index arithmetic
        /// as GetData.
        /// </summary>
        public unsafe void SetData(UInt16 value, int offset, int index = 0)
        {
            fixed (byte* p = &sourceData[dataOffset + offset])
            {
                UInt16* pValue = (UInt16*)p;
                pValue[index] = value;
            }
        }

        public unsafe void SetData(UInt32 value, int offset, int index = 0)
        {
            fixed (byte* p = &sourceData[dataOffset + offset])
            {
                UInt32* pValue = (UInt32*)p;
                pValue[index] = value;
            }
        }
    }
}
