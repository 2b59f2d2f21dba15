/*
 * Wraps a fixed-size reply frame with a forward-only read position. Reads step through the bytes
 * from index 0 in little-endian order. The checksum helpers treat the last byte of the whole array
 * as the frame checksum.
 */
using System;

namespace ServoDriverRS232
{
    public class DataBlockBufferRead : IBufferRead
    {
        public DataBlockBufferRead()
            : this(256)
        {
        }

        /// <summary>
        /// Index of the last byte read; -1 means nothing read yet, so the first ReadByte returns
        /// Buffer[0].
        /// </summary>
        int index = -1;

        public DataBlockBufferRead(int capacity)
        {
            Buffer = new byte[capacity];
        }

        /// <summary>
        /// 内部缓冲区
        /// </summary>
        public byte[] Buffer { get; private set; }

        #region IBufferRead 成员

        /// <summary>
        /// Reading past the end steps the position back and returns the final byte again instead of
        /// throwing.
        /// </summary>
        public byte ReadByte()
        {
            try
            {
                index++;
                return Buffer[index];
            }
            catch
            {
                index--;
                return Buffer[index];
            }
        }

        /// <summary>
        /// Little-endian: bytes 0x34 then 0x12 give 0x1234. C# evaluates operands left to right, so
        /// the first increment reads the low byte. Unlike ReadByte, reading past the end throws
        /// IndexOutOfRangeException here.
        /// </summary>
        public short ReadInt16()
        {
            return (short)(Buffer[++index] | (Buffer[++index] << 8));
        }

        public int ReadInt32()
        {
            return Buffer[++index] | (Buffer[++index] << 8) | (Buffer[++index] << 16) | (Buffer[++index] << 24);
        }
        #endregion

        public void Clear()
        {
            index = -1; //防止上次的数据影响

            Array.Clear(Buffer, 0, Buffer.Length);
        }

        public byte GetErrorCode()
        {
            return Buffer[Buffer.Length - 2];
        }

        /// <summary>
        /// Adds every byte but the last with byte wraparound and returns the two's complement, so
        /// bytes summing to 35 give 221. In a valid frame all bytes, the checksum included, total 0
        /// modulo 256.
        /// </summary>
        public byte GetCheckSum()
        {
            byte checkSum = 0;
            for (int i = 0; i < Buffer.Length - 1; i++)
            {
                checkSum += Buffer[i];
            }

            return (byte)(~(checkSum) + 1);
        }

        public bool Check()
        {
            return GetCheckSum() == Buffer[Buffer.Length - 1];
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
