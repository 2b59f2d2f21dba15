/*
 * Double-buffers one slot's records. Write appends to the active buffer, which is A while TagA is
 * true and B otherwise. When the active buffer is full, Write flips TagA, calls the save callback
 * with its slot, resets the other buffer and writes the record there. Save sends the inactive
 * buffer, the one that just filled, to the native recorder as Count × optionCount values.
 */
using System;

namespace ControllerApp
{
    class InnerDataRecorder
    {
        // 缓冲区A
        private FifoManager dataA;

        // 缓冲区B
        private FifoManager dataB;

        private Action<int> dataSaveAction;

        // 内部记录器的指针
        private IntPtr handle;

        private int slot;

        private int optionCount;// 记录几个轴

        internal InnerDataRecorder(int optionCount, int dataSize, int slot, IntPtr handle, Action<int> dataSaveAction)
        {
            TagA = true;
            Enable = true;
            this.slot = slot;
            this.handle = handle;
            this.optionCount = optionCount;
            this.dataSaveAction = dataSaveAction;
            dataA = new FifoManager(optionCount, dataSize);
            dataB = new FifoManager(optionCount, dataSize);
        }

        internal bool TagA { get; set; }

        internal bool Enable { get; set; }

        internal void Dispose()
        {
            dataA.Dispose();
            dataB.Dispose();
        }

        /// <summary>
        /// 数据写入
        /// </summary>
        /// <param name="data"></param>
        internal bool Write(int[] data)
        {
            // After Close disables the recorder, every write returns false and stores nothing.
            if (!Enable)
            {
                return false;
            }
            if (TagA)
            {
                if (dataA.Full)
                {
                    TagA = false;
                    // The callback only signals the save thread, which reads this full buffer
                    // while new records go into the other one.
                    dataSaveAction(slot);

                    dataB.Reset();
                    dataB.Write(data);
                }
                else
                {
                    dataA.Write(data);
                }
            }
            else
            {
                if (dataB.Full)
                {
                    TagA = true;
                    dataSaveAction(slot);

                    dataA.Reset();
                    dataA.Write(data);
                }
                else
                {
                    dataB.Write(data);
                }
            }

            return true;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        internal bool Save()
        {
            if (TagA)
            {
                // When TagA is true, A is active and B holds the finished data. The length is a
                // count of values, for example 60000 records × 3 = 180000.
                return ZipNativeMethodsEx.RecordData(handle, slot, dataB.Data, dataB.Count * optionCount);
            }
            else
            {
                return ZipNativeMethodsEx.RecordData(handle, slot, dataA.Data, dataA.Count * optionCount);
            }
        }
    }
}
