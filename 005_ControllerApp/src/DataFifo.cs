/*
 * Buffers monitor samples in one concurrent queue per axis and slot, and hands them out as aligned
 * frames. MonitorEx calls Enqueue for each sample. When a queue reaches 1000 entries,
 * TryDispatchData checks whether every non-empty queue holds at least 1000. If so, it dequeues
 * 1000 frames, each an axis-by-slot matrix, and raises DataDispatcher with them. A forced dispatch
 * when monitoring stops drains as many frames as the shortest monitored queue holds, using the
 * owner's IsMonitor matrix. Reset empties all queues before a new run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Bravevia.MotionControl;

namespace ControllerApp
{
    /// <summary>
    /// 服务于Monitor的FIFO，多一个对齐算法，和超长数据控制。
    /// </summary>
    internal class DataFifo
    {
        #region 事件定义
        public event EventHandler<DataDispatcherEventArg> DataDispatcher;
        #endregion
        #region 成员变量
        private object locker = new object();
        private MonitorEx owner;
        //几行几列
        private ConcurrentQueue<int>[,] dataFifo;
        /// <summary>
        /// Number of frames in a normal dispatch, and the queue length that triggers a dispatch
        /// attempt.
        /// </summary>
        private const int DATA_COUNT = 1000;
        private int axisCount;
        private int slotCount;
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="axisCount">轴数</param>
        /// <param name="slotCount">队列个数</param>
        public DataFifo(MonitorEx owner, int axisCount, int slotCount)
        {
            this.owner = owner;
            this.axisCount = axisCount;
            this.slotCount = slotCount;
            this.dataFifo = new ConcurrentQueue<int>[axisCount, slotCount];
            for (int i = 0; i < axisCount; i++)
            {
                for (int j = 0; j < slotCount; j++)
                {
                    this.dataFifo[i, j] = new ConcurrentQueue<int>();
                }
            }
        }
        #endregion
        #region 方法
        // 重置队列
        public void Reset()
        {
            for (int i = 0; i < this.axisCount; i++)
            {
                int temp;
                for (int j = 0; j < this.slotCount; j++)
                {
                    // Empties each queue in place by dequeuing until IsEmpty; the queue objects
                    // themselves are kept.
                    while (!this.dataFifo[i, j].IsEmpty)
                    {
                        this.dataFifo[i, j].TryDequeue(out temp);
                    }
                }
            }
        }

        /// <summary>
        /// 入队
        /// </summary>
        /// <param name="axisIndex">轴编号</param>
        /// <param name="slotIndex">插槽号</param>
        /// <param name="value">采样值</param>
        public void Enqueue(int axisIndex, int slotIndex, int value)
        {
            this.dataFifo[axisIndex, slotIndex].Enqueue(value);

            //若到最大存储数据，尝试Dispatch数据
            if (this.dataFifo[axisIndex, slotIndex].Count == DATA_COUNT)
            {
                this.TryDispatchData();
            }
        }

        /// <summary>
        /// 尝试分发数据
        /// </summary>
        /// <param name="forceDispatch">是否强制分发，将不足1000个数据的队列中抽取数据分发</param>
        internal bool TryDispatchData(bool forceDispatch = false)
        {
            // The lock stops two triggers from building frames out of the same queues at once;
            // Enqueue itself runs outside it.
            lock(locker)
            {
                //如果采集器数据足够对齐，对齐数据并通知外界；否则不做处理。
                if (true == this.IsEnoughToAlign())
                {
                    Queue<int[,]> datas = new Queue<int[,]>();
                    int temp = 0;
                    // Example: queues holding 1200 and 0 entries give 1000 frames. The first queue
                    // keeps 200, and the empty queue's cell is 0 in every frame.
                    for (int i = 0; i < DATA_COUNT; i++)
                    {
                        int[,] oneFrame = new int[this.axisCount, this.slotCount];
                        for (int j = 0; j < this.axisCount; j++)
                        {
                            for (int k = 0; k < this.slotCount; k++)
                            {
                                // A failed TryDequeue writes 0, so a slot with no data shows up as
                                // zeros instead of shrinking the frame.
                                oneFrame[j, k] = this.dataFifo[j, k].TryDequeue(out temp) ? temp : 0;
                            }
                        }

                        datas.Enqueue(oneFrame);
                    }

                    // Subscribers receive the frames on the calling thread while the lock is still
                    // held.
                    this.DataDispatcher.Invoke(this, new DataDispatcherEventArg(datas));
                    return true;
                }
                else if (true == forceDispatch)
                {
                    // Only monitored cells count towards the minimum, so unmonitored queues do not
                    // reduce the frame count. Example: monitored queues holding 300 and 250 give
                    // 250 frames, and 50 samples stay in the first queue until the next Reset.
                    int queueMinCount = Int32.MaxValue;
                    for (int i = 0; i < this.axisCount; i++)
                    {
                        for (int j = 0; j < this.slotCount; j++)
                        {
                            if (true == this.owner.IsMonitor[i, j])
                            {
                                int count = this.dataFifo[i, j].Count;
                                queueMinCount = count < queueMinCount ? count : queueMinCount;
                            }
                        }
                    }

                    Queue<int[,]> datas = new Queue<int[,]>();
                    int temp;
                    for (int i = 0; i < queueMinCount; i++)
                    {
                        int[,] oneFrame = new int[this.axisCount, this.slotCount];
                        for (int j = 0; j < this.axisCount; j++)
                        {
                            for (int k = 0; k < this.slotCount; k++)
                            {
                                oneFrame[j, k] = this.dataFifo[j, k].TryDequeue(out temp) ? temp : 0;
                            }
                        }

                        datas.Enqueue(oneFrame);
                    }

                    this.DataDispatcher.Invoke(this, new DataDispatcherEventArg(datas));
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 是否足够对齐, 对于不足1000的队列，若为空，不影响数据组合
        /// </summary>
        private bool IsEnoughToAlign()
        {
            // Empty queues count as aligned, so this returns true when every non-empty queue holds
            // at least 1000. It returns false when all queues are empty.
            bool hasData = false;
            for (int i = 0; i < this.axisCount; i++)
            {
                for (int j = 0; j < this.slotCount; j++)
                {
                    if (0 != this.dataFifo[i, j].Count && this.dataFifo[i, j].Count < DATA_COUNT)
                    {
                        return false;
                    }

                    hasData |= 0 != this.dataFifo[i, j].Count;
                }
            }

            return hasData;
        }
        #endregion
    }
}
