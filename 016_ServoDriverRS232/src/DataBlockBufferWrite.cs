/*
 * Fills a fixed-size send frame front to back, tracking the write position in Length. Multi-byte
 * values are written little-endian. The frame ends with a checksum byte that makes the written
 * bytes sum to zero modulo 256.
 */
using System;

namespace ServoDriverRS232
{
    public class DataBlockBufferWrite : IBufferWrite
    {
        public DataBlockBufferWrite()
            : this(256)
        {
        }

        public DataBlockBufferWrite(int capacity)
        {
            Buffer = new byte[capacity];
        }

        /// <summary>
        /// 已写入的数据长度
        /// </summary>
        public int Length { get; protected set; }

        /// <summary>
        /// 内部缓冲区
        /// </summary>
        public byte[] Buffer { get; private set; }

        #region IBufferWrite 成员

        /// <summary>
        /// Writing past capacity throws IndexOutOfRangeException; the array never grows.
        /// </summary>
        public void WriteByte(byte value)
        {
            Buffer[Length++] = value;
        }

        public void WriteInt16(short value)
        {
            Buffer[Length++] = (byte)(value);
            Buffer[Length++] = (byte)(value >> 8);
        }

        /// <summary>
        /// Value 1000 is written as E8 03 00 00; negative values go out in two's complement the
        /// same way.
        /// </summary>
        public void WriteInt32(int value)
        {
            Buffer[Length++] = (byte)(value);
            Buffer[Length++] = (byte)(value >> 8);
            Buffer[Length++] = (byte)(value >> 16);
            Buffer[Length++] = (byte)(value >> 24);
        }
        #endregion

        public void Clear()
        {
            Length = 0;
            Array.Clear(Buffer, 0, Buffer.Length);
        }

        /// <summary>
        /// Sums only the first Length bytes, so the checksum lands right after the payload. For 02
        /// 00 07 0B 0F the sum is 35 and the appended byte is 221.
        /// </summary>
        public void WriteCheckSum()
        {
            byte checkSum = 0;
            for (int i = 0; i < Length; i++)
            {
                checkSum += Buffer[i];
            }

            WriteByte((byte)(~(checkSum) + 1));
        }

        public override string ToString()
        {
            string str = string.Empty;
            foreach (byte b in Buffer)
            {
                str += (b.ToString() + " ");
            }

            return str;
        }
    }
}
