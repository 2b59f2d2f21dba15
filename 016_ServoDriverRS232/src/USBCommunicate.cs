/*
 * Sends block data to the drive over USB, with every device call channelled through one static
 * background dispatcher thread. A caller's work is wrapped as a Func<bool> and queued. In
 * synchronous mode the caller sleeps in 1 ms steps until the dispatcher marks the item finished,
 * then takes its result. In asynchronous mode the caller gets true at once. Work issued from the
 * dispatcher thread itself runs inline. Open, Close, CheckUSBInsert and SendAndReceiveBlockData go
 * through the dispatcher. The IsOpen and IsBusy flags are changed from inside the queued work. A
 * failed transfer closes the port unless exactly one USB device is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ServoDriverRS232
{
    /// <summary>
    /// USB通信类
    /// </summary>
    public class USBCommunicate
    {
        /// <summary>
        /// Backing field for m_Instance, which creates the object on first access and returns the
        /// same one afterwards.
        /// </summary>
        private static USBCommunicate instance = null;
        /// <summary>
        /// Static, so every instance and the static DoWorkItemThread share one queue and one
        /// dispatcher thread, which is started when this field is initialised.
        /// </summary>
        private static WorkItemThreadDispatcher workItemThreadDispatcher = new WorkItemThreadDispatcher();

        /// <summary>
        /// 轴控制器通信实例
        /// </summary>
        public static USBCommunicate m_Instance
        {
            get
            {
                if (instance == null)
                    instance = new USBCommunicate();
                return instance;
            }
        }

        /// <summary>
        /// 轴控制器信息
        /// </summary>
        public ControllerInfo[] ControllerInfo { get; private set; }

        /// <summary>
        /// 是否打开通信
        /// </summary>
        public bool IsOpen { get; set; }

        /// <summary>
        /// USB接口忙状态
        /// </summary>
        public bool IsBusy { get; set; }

        /// <summary>
        /// 连接的轴序号
        /// </summary>
        public int AxisNo { get; set; }

        /// <summary>
        /// Lambda线控通信对象
        /// </summary>
        public Lambda5Communication Lambda5Com { get; set; }

        public USBCommunicate()
        {
            AxisNo = 0;
            IsOpen = false;
            IsBusy = false;
            // The Lambda5Communication object receives this instance, and all device calls in this
            // class go through it.
            Lambda5Com = new Lambda5Communication(this);
        }

        /// <summary>
        /// 打开USB通信
        /// </summary>
        public bool Open(ControllerInfo[] info)
        {
            // ControllerInfo is stored before the work is queued, so it is already set when the
            // dispatcher thread reads it.
            ControllerInfo = info;
            return workItemThreadDispatcher.DoWorkItemThread(() =>
            {
                // IsOpen becomes true only when the device opens; a failed open leaves the flag
                // unchanged and returns false.
                if (Lambda5Com.Open(ControllerInfo))
                {
                    IsOpen = true;
                    return true;
                }
                return false;
            });
        }

        /// <summary>
        /// 关闭USB通信
        /// </summary>
        public void Close()
        {
            // Queued synchronously by default, so Close returns only after the device is closed
            // and both flags are cleared.
            workItemThreadDispatcher.DoWorkItemThread(() =>
            {
                Lambda5Com.Close();
                IsOpen = false;
                IsBusy = false;
                return true;
            });
        }

        /// <summary>
        /// 检测是否插入USB设备
        /// </summary>
        /// <returns></returns>
        public bool CheckUSBInsert()
        {
            // The method group is queued, so the insertion check runs on the dispatcher thread and
            // its boolean result is returned.
            return workItemThreadDispatcher.DoWorkItemThread(Lambda5Com.CheckUSBInsert);
        }

        /// <summary>
        /// 获取USB设备数量
        /// </summary>
        /// <returns></returns>
        public int GetUSBDeviceNumber()
        {
            // Runs directly on the caller's thread and does not go through the dispatcher.
            return Lambda5Com.GetUSBDeviceNumber();
        }

        /// <summary>
        /// 切换到USB线程执行
        /// </summary>
        /// <param name="workFunc">工作函数委托</param>
        /// <param name="isSync">是否同步执行</param>
        /// <returns>函数返回值</returns>
        public static bool DoWorkItemThread(Func<bool> workFunc, bool isSync = true)
        {
            // With isSync false the call returns true immediately, and the work function's own
            // result is lost.
            return workItemThreadDispatcher.DoWorkItemThread(workFunc, isSync);
        }

        /// <summary>
        /// 发送和接收数据块
        /// </summary>
        /// <param name="bufferWrite">写数据块</param>
        /// <param name="bufferRead">读数据块</param>
        /// <returns>发送和接收是否成功</returns>
        public bool SendAndReceiveBlockData(DataBlockBufferWrite bufferWrite, DataBlockBufferRead bufferRead, int rdTimeout, int wrTimeout)
        {
            Console.WriteLine("Read time out:{0}ms;Write time out:{1}ms.", rdTimeout, wrTimeout);
            return workItemThreadDispatcher.DoWorkItemThread(() =>
            {
                IsBusy = true; //标记为忙

                // The timeouts are set again on every call, so each transfer uses the values
                // passed to it rather than those of the previous transfer.
                Lambda5Com.SetTimeout(rdTimeout, wrTimeout); //重新设置超时时间

                bool ret = Transfer(bufferWrite, bufferRead); //收发数据传输
                if (ret == false)
                {
                    // When exactly one device is present, the port stays open after a failure.
                    // Otherwise it is closed and IsOpen is cleared, so later transfers fail at
                    // once until Open succeeds again.
                    if (Lambda5Com.GetUSBDeviceNumber() != 1) //只有一个USB设备时不进行关闭
                    {
                        Lambda5Com.Close(); //关闭USB接口
                        IsOpen = false;
                    }
                }

                IsBusy = false; //标记为空闲

                return ret;
            });
        }

        /// <summary>
        /// 收发数据块数据
        /// </summary>
        /// <param name="bufferWrite">写数据块</param>
        /// <param name="bufferRead">读数据块</param>
        /// <returns>发送和接收是否成功</returns>
        private bool Transfer(DataBlockBufferWrite bufferWrite, DataBlockBufferRead bufferRead)
        {
            Console.WriteLine("发送和接收数据块");
            // A closed connection fails immediately without touching the device.
            if (IsOpen == false)
                return false;

            if (Lambda5Com.Send(bufferWrite) == false)
            {
                // Leftover bytes are flushed so that a later exchange does not read data from this
                // failed exchange.
                Lambda5Com.FlushBuffer(); //收发失败清空缓冲数据
                return false;
            }

            // The read block is emptied before receiving, so it holds only this reply.
            bufferRead.Clear(); //清空读数据块

            if (Lambda5Com.Receive(bufferRead) == false)
            {
                Lambda5Com.FlushBuffer(); //收发失败清空缓冲数据
                return false;
            }

            return true;
        }

        /// <summary>
        /// 工作项目线程调度器
        /// </summary>
        private class WorkItemThreadDispatcher
        {
            private Thread dispatcherThread;
            private AutoResetEvent autoResetEvent;
            /// <summary>
            /// Work items waiting for the dispatcher thread; producers and the consumer lock this
            /// queue, except for the consumer's empty check.
            /// </summary>
            private Queue<WorkItem> queueWorkItems;

            public WorkItemThreadDispatcher()
            {
                // 100 is only the starting capacity; the queue grows as needed.
                queueWorkItems = new Queue<WorkItem>(100);
                autoResetEvent = new AutoResetEvent(false);
                dispatcherThread = new Thread(DispatcherThreadCallback);
                // A background thread does not keep the process alive, so the endless loop below
                // does not block application exit.
                dispatcherThread.IsBackground = true;
                dispatcherThread.Start();
            }

            /// <summary>
            /// 切换到调度线程调用工作函数
            /// </summary>
            /// <param name="workFunc">工作函数</param>
            /// <param name="isSync">是否需要同步执行</param>
            /// <returns>返回是否执行成功</returns>
            public bool DoWorkItemThread(Func<bool> workFunc, bool isSync = true)
            {
                int currentThreadId = Thread.CurrentThread.ManagedThreadId;
                int dispatcherThreadId = dispatcherThread.ManagedThreadId;

                // Running inline here avoids a self-deadlock: work already on the dispatcher
                // thread that queued more work and waited would block the only thread able to run
                // it.
                if (currentThreadId == dispatcherThreadId) //已经是调度线程，直接调用工作函数
                {
                    return workFunc();
                }

                // A new WorkItem is created for each call; its flags start cleared, so Return is
                // false unless the work function sets it.
                WorkItem workItem = new WorkItem();
                workItem.Return = false;
                workItem.IsFinish = false;
                workItem.IsSync = isSync;
                workItem.WorkFunc = workFunc;

                return DoWorkItemThread(workItem);
            }

            /// <summary>
            /// 切换到调度线程调用工作函数
            /// </summary>
            /// <param name="usbWorkItem">工作线程项目实例</param>
            /// <returns>函数返回值</returns>
            private bool DoWorkItemThread(WorkItem usbWorkItem)
            {
                //将工作项目添加到队列
                lock (queueWorkItems)
                {
                    // Several caller threads can enqueue at once, so the queue is locked while the
                    // item is added.
                    queueWorkItems.Enqueue(usbWorkItem);
                }

                //投递唤醒信号
                autoResetEvent.Set();

                // The synchronous caller polls IsFinish every millisecond; the dispatcher sets
                // Return before IsFinish, so the value read afterwards is the function's result.
                if (usbWorkItem.IsSync)
                {
                    //同步执行
                    while (usbWorkItem.IsSync && (usbWorkItem.IsFinish == false))
                    {
                        Thread.Sleep(1);
                    }
                    return usbWorkItem.Return;
                }
                else
                {
                    //异步执行
                    return true;
                }
            }

            /// <summary>
            /// 调度线程回调函数
            /// </summary>
            private void DispatcherThreadCallback()
            {
                while (true) //线程循环
                {
                    WorkItem queueWorkItem = null;

                    try
                    {
                        // When the queue is empty the thread waits for the signal for at most 5 ms
                        // and then checks again, so even a missed signal delays an item by only a
                        // few milliseconds.
                        if (queueWorkItems.Count == 0)
                        {
                            autoResetEvent.WaitOne(5);
                            continue;
                        }

                        lock (queueWorkItems)
                        {
                            // Only one item is taken per pass, so items run one at a time in the
                            // order they were queued.
                            queueWorkItem = queueWorkItems.Dequeue();
                        }

                        if (queueWorkItem == null)
                            continue;

                        //调用工作函数
                        if (queueWorkItem.WorkFunc != null)
                        {
                            // An item with no work function is still marked finished, and its
                            // Return stays false.
                            queueWorkItem.Return = queueWorkItem.WorkFunc();
                        }

                        //标记完成执行
                        queueWorkItem.IsFinish = true;
                    }
                    catch (Exception e)
                    {
                        //标记完成执行
                        if (queueWorkItem != null) queueWorkItem.IsFinish = true;
                        // A throwing work function is logged and the loop continues. Because the
                        // item is marked finished first, a synchronous caller stops waiting and
                        // receives false, since Return was never assigned.
                        LogManager.WriteLog(LogLevel.Warning, "WorkItemThreadDispatcher.DispatcherThreadCallback", "工作线程出现异常：" + e.Message);
                        continue;
                    }
                }
            }

            /// <summary>
            /// 单个工作项目的信息
            /// </summary>
            private class WorkItem
            {
                public Func<bool> WorkFunc { get; set; }
                public bool Return { get; set; }
                public bool IsSync { get; set; }
                public bool IsFinish { get; set; }
                /// <summary>
                /// IsUsing is read and written only by WorkItemPool.
                /// </summary>
                public bool IsUsing { get; set; }
            }

            /// <summary>
            /// 工作项目的连接池，用于动态分配和还原
            /// </summary>
            private class WorkItemPool
            {
                /// <summary>
                /// The pool is static, so all dispatchers share it. It is locked while it is
                /// searched, grown or trimmed.
                /// </summary>
                private static List<WorkItem> workItemPool = new List<WorkItem>(100);

                /// <summary>
                /// 从池中分配一个WorkItem
                /// </summary>
                public static WorkItem Alloc()
                {
                    WorkItem workItem = null;

                    lock (workItemPool)
                    {
                        // Reuses the first item not in use; when all items are in use, a new item
                        // is appended, so the pool grows with peak demand.
                        workItem = workItemPool.Find(d => !d.IsUsing);

                        if (workItem == null)
                        {
                            workItem = new WorkItem();
                            workItemPool.Add(workItem);
                        }
                    }

                    // Every field is reset before the item is handed out, so no state from an
                    // earlier use leaks into the new one.
                    workItem.WorkFunc = null;
                    workItem.Return = false;
                    workItem.IsSync = true;
                    workItem.IsFinish = false;
                    workItem.IsUsing = true;

                    return workItem;
                }

                /// <summary>
                /// 释放一个WorkItem
                /// </summary>
                /// <param name="workItem"></param>
                public static void Free(WorkItem workItem)
                {
                    workItem.WorkFunc = null;
                    // Clearing WorkFunc drops the reference to the delegate; clearing IsUsing
                    // makes the item available to Alloc again.
                    workItem.IsUsing = false;

                    //当空闲元素较多时去除一些
                    if (workItemPool.Count >= 1000)
                    {
                        lock (workItemPool)
                        {
                            //空闲元素数量，列表统计
                            var destWorkItemList = workItemPool.Where(d => !d.IsUsing);
                            if (destWorkItemList == null)
                                return;
                            // Trimming starts only when the pool holds at least 1000 items and at
                            // least 100 of them are idle.
                            int idleItemCount = destWorkItemList.Count();
                            if (idleItemCount < 100)
                                return;
                            //去除部分空闲元素，至少保留50个
                            int removeItemCount = 0;
                            do
                            {
                                // Idle items are removed from the end of the list. Because the
                                // check comes after each removal, 120 idle items lead to 71
                                // removals and leave 49 idle.
                                WorkItem findItem = workItemPool.FindLast(d => !d.IsUsing);
                                if (findItem == null)
                                    return;
                                workItemPool.Remove(findItem);
                            } while ((idleItemCount - (++removeItemCount)) >= 50);
                        }
                    }
                }
            }
        }
    }
}
