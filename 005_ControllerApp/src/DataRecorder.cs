/*
 * Writes sampled axis data into a native archive file through a double-buffered pipeline with one
 * channel per monitor slot. Open creates the file and counts, for each of the four slots, how many
 * collectible axes use it. It then builds one InnerDataRecorder for each slot that has a non-zero
 * count. Record copies the matching column of each sample row into that slot's buffer; when a
 * buffer fills, SaveSlot signals an event so a background task writes it out while the other
 * buffer keeps filling. Close stops the recorders, drains and ends the task, writes the trailing
 * record and closes the file, in that order.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;

namespace ControllerApp
{
    /// <summary>
    /// 数据记录器
    /// </summary>
    partial class DataRecorder
    {
        /// <summary>
        /// Every per-axis array below holds 32 axes, and the arrays with four entries per axis hold
        /// one entry for each monitor slot.
        /// </summary>
        private const int AXIS_NUMBER = 32;
        private const int NAME_SIZE = 6;
        internal const int DATA_SIZE = 4;

        /// <summary>
        /// 坐标轴信息结构
        /// </summary>
        internal unsafe struct InnerAxesInfo
        {
            /// <summary>
            /// Sized for native interop: 32 names of 6 bytes each (192 bytes), one collect flag per
            /// axis, and four options, data sizes and factors per axis.
            /// </summary>
            internal fixed byte Name[NAME_SIZE * AXIS_NUMBER];
            internal fixed byte IsCollectible[AXIS_NUMBER];
            internal fixed int MonitorOptions[AXIS_NUMBER * 4];
            internal fixed int DataSize[AXIS_NUMBER * 4];
            internal fixed double Factor[AXIS_NUMBER * 4];
        }

        /// <summary>
        /// XML文件保存类
        /// </summary>
        internal unsafe struct InnerPositionInfo
        {
            internal fixed double WorkCoor[AXIS_NUMBER];
            internal fixed double Feedback[AXIS_NUMBER];
            internal fixed long SendPulse[AXIS_NUMBER];
            internal fixed long FeedbackPulse[AXIS_NUMBER];

        }

        /// <summary>
        /// 文件结构体
        /// </summary>
        internal struct Metadata
        {
            internal UInt32 T;
        }

        // 锁定的对象
        private static readonly object locker = new object();

        // 管理线程
        private Task task;

        // 坐标轴信息
        private AxisInfo[] axesInfo;

        // 各槽位记录数据大小
        private int[] optionNumber = null;

        // 记录的数据数量，如反馈脉冲归零，需同时清除此计数
        private int recordedCount;

        // 存储管理线程的关键资源
        private static WaitHandle[] waitHandles;

        // 各槽位待写入的数据
        private int[][] recordDatas = new int[4][];

        // 各槽位的内部记录器
        private InnerDataRecorder[] innerDataRecorder;

        // 内部记录器接口，指向c++对象，内部记录器==元组
        private IntPtr handle;

        // 标记是否已经打开
        private bool isOpened;

        /// <summary>
        /// Created lazily by Instance; the constructor is private, so every caller shares this one
        /// recorder.
        /// </summary>
        private static DataRecorder instance;
        /// <summary>
        /// 数据记录器单例
        /// </summary>
        internal static DataRecorder Instance
        {
            get
            {
                // Double-checked locking. The outer check skips the lock once the instance exists.
                // The inner check stops a second thread that also passed the outer check from
                // creating another instance. Volatile.Write publishes the fully built object.
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            Volatile.Write(ref instance, new DataRecorder());
                        }
                    }
                }
                return instance;
            }
        }

        private DataRecorder()
        {
        }

        /// <summary>
        /// 保存事件
        /// </summary>
        internal event Action SaveFailed;

        /// <summary>
        /// 打开记录器
        /// </summary>
        /// <param name="axesInfo">坐标轴信息</param>
        /// <returns></returns>
        internal bool Open(AxisInfo[] axesInfo, string fileDir)
        {
            // Calling Open again while the recorder is open returns true and leaves the current
            // file and buffers unchanged.
            if (isOpened)
            {
                return true;
            }
            if (string.IsNullOrWhiteSpace(fileDir))
            {
                return false;
            }
            this.axesInfo = axesInfo;
            // The handle is the native recorder object; IntPtr.Zero means the file could not be
            // opened, and Open then returns false.
            handle = OpenFile(fileDir);
            if (handle == IntPtr.Zero)
            {
                return false;
            }
            if (!WritePriorFile())
            {
                return false;
            }
            // Example: if axis 0 is valid in slots 0 and 2, axis 1 is valid in slot 0 only, and
            // axis 2 is not collectible, the counts become [2,0,1,0].
            optionNumber = new int[4];// 记录位的数量统计
            for (int i = 0; i < axesInfo.Length; i++)
            {
                AxisInfo info = axesInfo[i];
                if (info.AllowCollect)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (info.MonitorOptions[j] != MonitorOption.MON_INVALID)
                        {
                            optionNumber[j]++;
                        }
                    }
                }
            }
            // A slot with a count of zero gets neither a data array nor a recorder, so every later
            // loop checks optionNumber before it touches innerDataRecorder.
            innerDataRecorder = new InnerDataRecorder[4];
            for (int i = 0; i < 4; i++)// 计算各缓存区需要记录的数据量
            {
                if (optionNumber[i] != 0)
                {
                    recordDatas[i] = new int[optionNumber[i]];
                    innerDataRecorder[i] = new InnerDataRecorder(optionNumber[i], DATA_SIZE, i, handle, SaveSlot);
                }
            }
            recordedCount = 0;
            isOpened = true;

            // Creates the events that SaveSlot signals and the task that waits on them.
            CreateSaveTask();
            return true;
        }

        /// <summary>
        /// 创建保存任务组
        /// </summary>
        private void CreateSaveTask()
        {
            // 管理线程
            waitHandles = new WaitHandle[5];
            // Events 0 to 3 belong to the slots, and event 4 is the stop signal. They are
            // manual-reset, so each one stays set until the task resets it.
            for (int i = 0; i < 4; i++)
            {
                waitHandles[i] = new ManualResetEvent(false);
            }
            waitHandles[4] = new ManualResetEvent(false);
            task = Task.Factory.StartNew(() =>
              {
                  int i;
                  while (true)
                  {
                      // WaitAny returns the lowest index among the events that are set. So when
                      // slot events and the stop event are set together, the task handles the
                      // pending slot saves before it sees index 4.
                      i = WaitHandle.WaitAny(waitHandles);
                      if (i >= 0 && i < 4)
                      {
                          if (optionNumber[i] != 0)
                          {
                              ((ManualResetEvent)waitHandles[i]).Reset();// 执行前需重置事件
                              if (!innerDataRecorder[i].Save())// 此处不应该需要锁定，因为在获取数据阶段不会同时使用FirstFifo与SecondFifo
                              {
                                  // A failed save raises SaveFailed on the task thread, and the
                                  // loop keeps waiting.
                                  SaveFailed?.Invoke();
                              }
                          }
                      }
                      else if (i == 4)
                      {
                          // The loop ends with i equal to 4, so the reset after the loop clears
                          // the stop event.
                          break;
                      }
                  }
                  ((ManualResetEvent)waitHandles[i]).Reset();// 执行前需重置事件
              });
        }

        /// <summary>
        /// 数据记录
        /// </summary>
        /// <param name="data">采样数据</param>
        internal bool Record(int[,] data)
        {
            // Before Open or after Close, nothing is recorded and the method returns false.
            if (!isOpened)
            {
                return false;
            }
            for (int i = 0; i < 4; i++)
            {
                if (optionNumber[i] != 0)
                {
                    // 将监控数据写入缓冲区
                    int index = 0;
                    // The index packs only collectible axes that have a valid option for slot i,
                    // in axis order, which matches the count made in Open. Data is indexed as
                    // [axis, slot], so it needs a row for every entry in axesInfo and at least
                    // four columns.
                    for (int j = 0; j < axesInfo.Length; j++)
                    {
                        AxisInfo info = axesInfo[j];
                        if (!info.AllowCollect || info.MonitorOptions[i] == MonitorOption.MON_INVALID)
                        {
                            continue;
                        }
                        recordDatas[i][index++] = data[j, i];
                    }
                    //写入序列
                    if (!innerDataRecorder[i].Write(recordDatas[i]))
                    {
                        // If a slot recorder refuses the write, the method returns false at once.
                        // Slots earlier in the loop have already stored this sample, and
                        // recordedCount is not increased.
                        return false;
                    }

                }
            }
            // Goes up by one for each complete sample row, and WriteEndFile reports it as the
            // record count of every active slot.
            recordedCount++;
            return true;
        }

        /// <summary>
        /// 关闭记录器
        /// </summary>
        /// <returns></returns>
        internal bool Close()
        {
            if (!isOpened)
            {
                return true;
            }
            for (int i = 0; i < 4; i++)
            {
                if (optionNumber[i] != 0)
                {
                    // Disabling the recorder blocks further writes. Flipping TagA makes the partly
                    // filled active buffer the one that InnerDataRecorder.Save reads, so the final
                    // save flushes it.
                    innerDataRecorder[i].Enable = false;
                    innerDataRecorder[i].TagA = !innerDataRecorder[i].TagA;
                }
            }
            // The save task must finish flushing before the end record is written and the file is
            // closed. The & operator does not short-circuit, so every step runs even if an earlier
            // one fails.
            bool result = Save();
            result &= WriteEndFile();
            result &= CloseFile();
            isOpened = false;
            return result;
        }

        /// <summary>
        /// 槽位保存
        /// </summary>
        /// <param name="slot"></param>
        private void SaveSlot(int slot)
        {
            // InnerDataRecorder calls this when it swaps buffers; it only sets the event, and the
            // actual write happens on the save task.
            if (optionNumber[slot] == 0) return;
            ((ManualResetEvent)waitHandles[slot]).Set();
        }

        /// <summary>
        /// 数据保存
        /// </summary>
        /// <returns>是否成功</returns>
        private bool Save()
        {
            // Sets the event of every active slot and then the stop event. Because WaitAny prefers
            // lower indices, the task saves each slot before it exits, and task.Wait blocks until
            // that happens.
            for (int i = 0; i < 4; i++)
            {
                if (optionNumber[i] != 0)
                {
                    ((ManualResetEvent)DataRecorder.waitHandles[i]).Set();
                }
            }
            ((ManualResetEvent)DataRecorder.waitHandles[4]).Set();
            task.Wait();
            // Returns true no matter how the slot saves went; their failures are reported only
            // through SaveFailed.
            return true;

        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <returns></returns>
        private IntPtr OpenFile(string fileDir)
        {
            //目录是否存在
            if (!Directory.Exists(fileDir))
            {
                // Creates the directory, including any missing parent directories.
                Directory.CreateDirectory(fileDir);
            }

            //文件处理类
            IntPtr ptrHandle = ZipNativeMethodsEx.GetAxesDataRecoder();
            //生成文件
            string fileName = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss", DateTimeFormatInfo.InvariantInfo) + ".whadr";
            // The file name is the local time at opening, in year-month-day-hour-minute-second
            // form with the .whadr extension, so two opens in the same second give the same name.
            string fileFullName = Path.Combine(fileDir, fileName);
            //写入文件
            if (!ZipNativeMethodsEx.OpenWriteZipFile(ptrHandle, fileFullName))
            {
                return IntPtr.Zero;
            }
            return ptrHandle;
        }

        /// <summary>
        /// 写后置文件
        /// </summary>
        /// <returns></returns>
        private bool WriteEndFile()
        {
            //计数
            int[] tCount = new int[4];
            //设置标签
            for (int i = 0; i < 4; i++)
            {
                if (optionNumber[i] != 0)
                {
                    // Slots that recorded nothing keep a count of 0.
                    tCount[i] = recordedCount;
                }
            }
            // The position block is default-initialized, so every field sent to the native end
            // record is zero.
            InnerPositionInfo z = new InnerPositionInfo();
            //写入XML
            return ZipNativeMethodsEx.WriteEndXml(handle, ref z, tCount);
        }

        /// <summary>
        /// 关闭文件
        /// </summary>
        /// <returns></returns>
        private bool CloseFile()
        {
            for (int i = 0; i < 4; i++)
            {
                if (optionNumber[i] != 0)
                {
                    // Frees the unmanaged buffers and the event of each active slot, then closes
                    // the native file and returns its result.
                    innerDataRecorder[i].Dispose();
                    waitHandles[i].Dispose();
                }
            }
            return ZipNativeMethodsEx.CloseWriteZipFile(handle);
        }
    }
}
