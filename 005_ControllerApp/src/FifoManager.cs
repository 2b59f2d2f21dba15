/*
 * A fixed-size unmanaged buffer for 60000 records of optionCount values, each value dataSize bytes
 * wide. Write appends whole records at position Count, Reset only rewinds Count and Full without
 * clearing memory, and Dispose frees the memory.
 */
using System;
using System.Runtime.InteropServices;

namespace ControllerApp
{
    class FifoManager
    {
        // 缓冲区可容纳的数据条数
        private const int DATA_NUMBER = 60000;
        private int dataSize;

        internal bool Full { get; set; }

        internal int Count { get; set; }

        internal IntPtr Data { get; set; }

        internal FifoManager(int optionCount, int dataSize)
        {
            Full = false;
            Count = 0;
            this.dataSize = dataSize;
            Data = Marshal.AllocHGlobal(DATA_NUMBER * optionCount * dataSize);
        }

        internal void Dispose()
        {
            Marshal.FreeHGlobal(Data);
        }

        internal void Write(int[] data)
        {
            // The offset is Count × record length × dataSize; with 3 values of 4 bytes, record 10
            // starts at byte 120. Marshal.Copy writes 4 bytes per int, so offsets line up only
            // when dataSize is 4.
            Marshal.Copy(data, 0, Data + Count * data.Length * dataSize, data.Length);
            Count++;
            // Write does not check Full itself, so the caller must swap or reset the buffer once
            // it is full.
            if (Count == DATA_NUMBER)
            {
                Full = true;
            }
        }

        internal void Reset()
        {
            Full = false;
            Count = 0;
        }
    }
}
