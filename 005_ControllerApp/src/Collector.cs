using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Bravevia.MotionControl;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;
using static Bravevia.Phoenix.Localization.Localizer;

namespace ControllerApp
{
    /// <summary>
    /// 数据采集器类，实现了 ICollector 接口
    /// </summary>
    public partial class Collector : ICollector, IDisposable
    {
        /// <summary>
        /// 轴个数
        /// </summary>
        public const int AxisNum = 32;
        /// <summary>
        /// 监控项的数量
        /// </summary>
        public const int OptionNum = 4;
        /// <summary>
        /// 写入数据的数量
        /// </summary>
        public const int DataNumber = 60000;

        /// <summary>
        /// 存储监控数据的字典
        /// </summary>
        Dictionary<int, List<int>> options;
        Axes axes;
        List<Controller> controllers;
        DataMonitor[] dataMonitor;
        IntPtr handle;
        /// <summary>
        /// Counts the samples accepted per slot since Start; slot 0 drives progress.
        /// </summary>
        int[] peridNum;
        Task task;

        /// <summary>
        /// One argument object is reused for every event, so a handler that keeps it sees its value
        /// change later.
        /// </summary>
        CollectorEventArg arg = new CollectorEventArg();

        /// <summary>
        /// Serialises the per-slot flushes started by RecordData(int).
        /// </summary>
        object locker = new object();

        /// <summary>
        /// 数据采集器的构造函数，初始化数据采集器的各项参数
        /// </summary>
        /// <param name="axes"> 轴组 </param>
        /// <param name="controllers"> 控制器列表 </param>
        public Collector(Axes axes, List<Controller> controllers)
        {
            this.controllers = controllers;
            this.axes = axes;

            peridNum = new int[OptionNum];
            // One recorder handle per collector, reused by every Start and Stop and by all slots.
            handle = ZipNativeMethods.GetAxesDataRecoder();
            Debug.Assert(handle != null);

            options = new Dictionary<int, List<int>>();
        }

        /// <summary>
        /// 获取数据采集是否处于活动状态
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// 获取或设置采集的最大时间
        /// </summary>
        public int MaxCollectTime { get; set; }

        /// <summary>
        /// 获取或设置采集事件处理程序
        /// </summary>
        public EventHandler<CollectorEventArg> CollectEventHandler { get; set; }

        /// <summary>
        /// 写入数据方法
        /// </summary>
        /// <param name="type">MONITOR_SLOT类型 </param>
        /// <param name="SN"> 控制器序列号 </param>
        /// <param name="data">数据项的整数数组 </param>
        public void Write(MONITOR_SLOT type, uint SN, int[] data)
        {
            if (!IsActive) return;

            int opt = (int)type;

            // Slots without monitored axes get no DataMonitor in Start, so they are skipped before
            // any indexing.
            if (options[opt].Count == 0) return;

            //筛选监视的数据
            int[] temp = new int[options[opt].Count];
            for (int i = 0; i < temp.Length; i++)
            {
                // data is indexed by TargetIndex, so it must be longer than the largest monitored
                // TargetIndex. Columns follow the axis order from Start.
                temp[i] = data[options[opt][i]];
            }

            // dataMonitor is an array of structs, and calling through the element updates it in
            // place. Copying the element to a local first would lose the Label and Count changes.
            if (dataMonitor[(int)type].Write(temp))
            {
                // Only accepted samples are counted, so samples arriving after Enable is cleared
                // do not move progress.
                peridNum[opt]++;
            }

            if (opt == 0)
            {
                // Progress counts slot 0 samples against DataNumber per unit of MaxCollectTime.
                // With MaxCollectTime 2, 120000 samples give 100 and 30000 samples give 25.
                // Nothing here caps the value at 100.
                arg.ProgressValue = ((double)(peridNum[0]) * 100) / (DataNumber * MaxCollectTime * 1d);
            }

            // The handler is invoked directly for every sample on the caller's thread, so it must
            // be set before collection starts.
            CollectEventHandler.Invoke(this, arg);
        }

        /// <summary>
        /// 开始数据采集方法
        /// </summary>
        /// <param name="workCoor">工作坐标监控数据字典（ByAxisID,Value 数组）</param>
        /// <param name="path">要采集的文件路径</param>
        /// <returns>开始是否成功</returns>
        public bool Start(Dictionary<int, double> workCoor, string path)
        {
            // Rejecting here, before any state changes, also keeps the progress denominator above
            // zero.
            if (MaxCollectTime <= 0)
            {
                _ = Log.Warning(string.Format(LS("APP.WrongMaxCollectTime", "最大采集时间未正确设置。")));
                return false;
            }

            arg.ProgressValue = 0;

            // Dictionary.Add throws on an existing key, so options must be empty here. Stop and a
            // failed Start clear it.
            for (int i = 0; i < OptionNum; i++)
            {
                options.Add(i, new List<int>());
                peridNum[i] = 0;
            }

            //存储需要监控的轴索引。
            for (int i = 0; i < axes.Length; i++)
            {
                // Only axes on controller 0 with collection switched on are recorded, and
                // Monitor.Instance is indexed with the same i as axes. An axis adds its
                // TargetIndex to each slot whose option is not MON_INVALID, so slots can hold
                // different axis counts.
                if (axes[i].ControlIndex == 0 && Monitor.Instance[i].IsCollect) //控制器索引为0
                {
                    for (int j = 0; j < OptionNum; j++) //4个监控槽
                    {
                        if (Monitor.Instance[i].Options[j] != (byte)MonitorOption.MON_INVALID)
                        {
                            options[j].Add(axes[i].TargetIndex);
                        }
                    }
                }
            }

            dataMonitor = new DataMonitor[OptionNum];
            for (int i = 0; i < OptionNum; i++)
            {
                if (options[i].Count != 0)
                {
                    // Each DataMonitor allocates two native blocks of DataNumber rows. With 3 axes
                    // that is 60000 * 3 * 4 = 720000 bytes per block. The int overload of
                    // RecordData is passed as the fill callback.
                    dataMonitor[i] = new DataMonitor(options[i].Count, i, handle, RecordData);
                }
            }

            // &= on bool does not short-circuit, so all three steps always run even after one
            // fails.
            bool ret = CreateFile(path);
            ret &= WriteMetaXml();
            ret &= WriteBeginXML(workCoor);
            
            if (!ret)
            {
                // Clearing options lets the next Start add the slot keys again.
                options.Clear();
                ZipNativeMethods.CloseWriteZipFile(handle);
            }
            // IsActive turns true only after the file and headers are written, so earlier samples
            // are ignored.
            return IsActive = ret;
        }

        /// <summary>
        /// 停止采集方法
        /// </summary>
        /// <param name="workCoor">工作坐标字典（ByAxisID,Value 数组）</param>
        /// <returns>停止是否成功</returns>
        public bool Stop(Dictionary<int, double> workCoor)
        {
            // IsActive goes false first so Write drops incoming samples while the buffers are
            // flushed.
            IsActive = false;
            arg.ProgressValue = 0;
            // Queued flushes still read Label, so they finish before it is flipped.
            if (task != null)
            {
                task.Wait();
            }
            for (int i = 0; i < OptionNum; i++)
            {
                if (options[i].Count != 0)
                {
                    // Flipping Label makes the buffer that was being filled the one RecordData
                    // writes, so the final partial buffer reaches the file. Enable is cleared
                    // first so Write cannot swap buffers during the flush.
                    dataMonitor[i].Enable = false;
                    dataMonitor[i].Label = !dataMonitor[i].Label;
                }
            }
            // The final flush runs as a task. Waiting on it ensures all data is written before the
            // end record and the close.
            RecordData();
            task.Wait();

            // & also runs CloseFile when WriteEndXml fails, so the file is closed and the buffers
            // are freed either way.
            bool ret = WriteEndXml(workCoor) & CloseFile();
            // Cleared so the next Start can add the slot keys again.
            options.Clear();
            return ret;
        }

        /// <summary>
        /// 创建采集文件方法
        /// </summary>
        /// <param name="path">文件路径（可为 null）</param>
        /// <returns>创建是否成功</returns>
        private bool CreateFile(string path)
        {
            if (path == null)
            {
                if (!Directory.Exists(Path))
                {
                    Directory.CreateDirectory(Path);
                }
                // Path is concatenated without a separator, so it must end with one. The invariant
                // format keeps the timestamp digits and dashes independent of the current culture.
                path = Path + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "_1" + ".whadr";
            }

            ZipNativeMethods.OpenWriteZipFile(handle, path);

            return true;
        }

        /// <summary>
        /// 关闭采集文件方法
        /// </summary>
        /// <returns>关闭是否成功</returns>
        private bool CloseFile()
        {
            bool ret = ZipNativeMethods.CloseWriteZipFile(handle);

            for (int i = 0; i < OptionNum; i++)
            {
                if (options[i].Count != 0)
                {
                    dataMonitor[i].Dispose();
                    dataMonitor[i] = default(DataMonitor);
                }
            }
            return ret;
        }

        /// <summary>
        /// 记录数据方法
        /// </summary>
        /// <param name="option">监控项索引</param>
        private void RecordData(int option)
        {
            Action flush = () =>
            {
                // This runs on a pool thread when a buffer fills. The lock keeps flushes through
                // the shared handle one at a time. RecordData reads Label when the task runs,
                // which points at the just-filled buffer as long as no further swap has happened.
                // Each task follows the previous one, so waiting on the task field waits for all
                // queued flushes.
                lock (locker)
                {
                    dataMonitor[option].RecordData();
                }
            };
            task = task == null ? Task.Factory.StartNew(flush) : task.ContinueWith(t => flush());
        }

        /// <summary>
        /// 记录所有监控项数据方法
        /// </summary>
        private void RecordData()
        {
            // A queued or running flush is waited for first, so the final flush does not overlap it.
            if (task != null)
            {
                task.Wait();
            }

            task = Task.Factory.StartNew(() =>
            {
                lock (locker)
                {
                    for (int i = 0; i < OptionNum; i++)
                    {
                        if (options[i].Count != 0)
                        {
                            dataMonitor[i].RecordData();
                        }
                    }
                }
            });
        }

        /// <summary>
        /// 获取BusOption因子方法
        /// </summary>
        /// <param name="axisIndex">轴索引</param>
        /// <param name="option">采集项</param>
        /// <returns>BusOption因子</returns>
        private double GetBusOptionFactor(int axisIndex, int option)
        {
            // An out-of-range index gives factor 0.
            if (axisIndex < 0 || axisIndex >= axes.Length)
            {
                return 0;
            }

            double ret = 0;
            MonitorOption mo = (MonitorOption)option;

            // The factor scales raw counts by the per-pulse value and by the integer value of the
            // direction enum. With FeedBackPerPulse 0.001 and a direction value of -1, a raw 2000
            // becomes -2.0. MON_SEND uses PerPulse only when CommMode is 0. MON_FEED takes its
            // sign from EncoderDirection. MON_TRQ is a fixed 0.01, so 1500 becomes 15. All other
            // options give 0.
            switch (mo)
            {
                case MonitorOption.MON_SEND:
                    if (axes[axisIndex].CommMode == 0)
                    {
                        ret = axes[axisIndex].PerPulse * (int)axes[axisIndex].AxisDirection;
                    }
                    else
                    {
                        ret = axes[axisIndex].FeedBackPerPulse * (int)axes[axisIndex].AxisDirection;
                    }
                    break;
                case MonitorOption.MON_POS:
                case MonitorOption.MON_MPOS:
                case MonitorOption.MON_PERR:
                case MonitorOption.MON_APOS:
                case MonitorOption.MON_LPOS:
                case MonitorOption.MON_IPOS:
                case MonitorOption.MON_TPOS:
                case MonitorOption.MON_FSPD:
                case MonitorOption.MON_CSPD:
                case MonitorOption.MON_TSPD:
                    ret = axes[axisIndex].FeedBackPerPulse * (int)axes[axisIndex].AxisDirection;
                    break;
                case MonitorOption.MON_TRQ:
                    ret = 0.01;
                    break;
                case MonitorOption.MON_FEED:
                    ret = axes[axisIndex].FeedBackPerPulse * (int)axes[axisIndex].EncoderDirection;
                    break;
                default:
                    ret = 0;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 获取或设置采集文件的保存路径
        /// </summary>
        public string Path { get; set; }

        #region IDisposable Support.

        bool disposedValue = false; // 要检测冗余调用 

        /// <summary>
        /// 释放资源方法
        /// </summary>
        /// <param name="disposing">是否释放</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops. The finalizer path frees nothing, so
            // native buffers are released only by CloseFile or Dispose(true).
            if (!disposedValue)
            {
                if (disposing)
                {
                    options = null;
                    if (task != null)
                    {
                        task.Dispose();
                    }
                    if (dataMonitor != null)
                    {
                        for (int i = 0; i < OptionNum; i++)
                        {
                            dataMonitor[i].Dispose();
                        }
                    }
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~Collector()
        {
            Dispose(false);
        }

        /// <summary>
        /// 释放资源方法
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// 数据监控结构方法
        /// </summary>
        public struct DataMonitor
        {
            /// <summary>
            /// 标签，指示当前活动数据块
            /// </summary>
            public bool Label;
            /// <summary>
            /// 是否启用数据监控
            /// </summary>
            public bool Enable;
            /// <summary>
            /// 数据长度
            /// </summary>
            public int Len;

            CollectData DataA;
            CollectData DataB;
            int option;
            Action<int> action;
            IntPtr handle;

            /// <summary>
            /// DataMonitor结构的构造函数
            /// </summary>
            /// <param name="optionCount">监控项数量</param>
            /// <param name="option">监控项索引</param>
            /// <param name="handle">句柄</param>
            /// <param name="action">用于数据处理的动作委托</param>
            public DataMonitor(int optionCount, int option, IntPtr handle, Action<int> action)
            {
                Label = true;
                Len = optionCount;
                DataA = new CollectData(optionCount);
                DataB = new CollectData(optionCount);
                Enable = true;
                this.option = option;
                this.handle = handle;
                this.action = action;
            }

            /// <summary>
            /// 释放方法
            /// </summary>
            public void Dispose()
            {
                DataA.Dispose();
                DataB.Dispose();
            }

            /// <summary>
            /// 写入数据方法
            /// </summary>
            /// <param name="data">数据数组</param>
            /// <returns>写入是否成功</returns>
            public bool Write(int[] data)
            {
                if (!Enable) return false;

                // Double buffering: Label true means DataA is being filled, false means DataB. A
                // full buffer is swapped out on the next write, so every recorded full buffer
                // holds exactly DataNumber rows. That write flips Label, hands the full buffer to
                // action, and starts the other buffer with the current sample.
                if (Label)
                {
                    if (DataA.Full)
                    {
                        Label = false;
                        action(option);
                        DataB.Reset();
                        DataB.Write(data);
                    }
                    else
                    {
                        DataA.Write(data);
                    }
                }
                else
                {
                    if (DataB.Full)
                    {
                        Label = true;
                        action(option);
                        DataA.Reset();
                        DataA.Write(data);
                    }
                    else
                    {
                        DataB.Write(data);
                    }
                }
                return true;
            }

            /// <summary>
            /// 记录数据方法
            /// </summary>
            public void RecordData()
            {
                // This writes the buffer opposite to Label, which is the one not being filled.
                // Count * Len is the number of int values: 60000 rows of 3 axes give 180000.
                if (!Label)
                {
                    ZipNativeMethods.RecordData(handle, option, DataA.Data, DataA.Count * Len);
                }
                else
                {
                    ZipNativeMethods.RecordData(handle, option, DataB.Data, DataB.Count * Len);
                }
            }
        }
        /// <summary>
        /// 采集数据结构方法
        /// </summary>
        private struct CollectData
        {
            /// <summary>
            /// 指示是否已满
            /// </summary>
            public bool Full;
            /// <summary>
            /// 数据计数
            /// </summary>
            public int Count;
            /// <summary>
            /// 数据指针
            /// </summary>
            public IntPtr Data;

            /// <summary>
            /// CollectData结构的构造函数
            /// </summary>
            /// <param name="lenth">数据长度</param>
            public CollectData(int lenth)
            {
                Full = false;
                Count = 0;
                // The block holds DataNumber rows of lenth ints and is not zeroed. Reset only
                // rewinds Count, so old rows stay until overwritten.
                Data = Marshal.AllocHGlobal(DataNumber * lenth * sizeof(int));
            }

            /// <summary>
            /// 释放方法
            /// </summary>
            public void Dispose()
            {
                Marshal.FreeHGlobal(Data);
            }

            /// <summary>
            /// 写入数据方法
            /// </summary>
            /// <param name="data">数据数组</param>
            public void Write(int[] data)
            {
                // Each row starts Count * data.Length ints into the block, so with 3 ints per row,
                // row 10 starts at byte 120. data.Length must equal the row length given to the
                // constructor. Callers must stop writing once Full is set, because nothing here
                // checks the end of the block.
                Marshal.Copy(data, 0, Data + Count * data.Length * sizeof(int), data.Length);
                Count++;
                if (Count == DataNumber)
                {
                    Full = true;
                }
            }

            /// <summary>
            /// 重置方法
            /// </summary>
            public void Reset()
            {
                Full = false;
                Count = 0;
            }
        }

        /// <summary>
        /// 枚举MonitorOption提供采集数据的各种选项
        /// 当使用 Data 获取采集的数据时，选项的含义如下：
        /// MON_SEND：当前指令位置，单位 mm；
        /// MON_FEED：当前反馈位置，单位 mm；
        /// MON_POS：发送到 Servo Driver 之内的位置；
        /// MON_MPOS：当前机械位置，单位 Pulse；
        /// MON_PERR：当前 Driver 位置误差，单位 Pulse；
        /// MON_APOS：当前辅助编码器反馈位置，单位 Pulse；
        /// MON_LPOS：当前负载编码器反馈位置，单位 Pulse；
        /// MON_IPOS：中间编码器位置；
        /// MON_TPOS：编码器反复原点信号，单位 Pulse；
        /// MON_FSPD：当前反复速度；
        /// MON_CSPD：当前指令速度；
        /// MON_TSPD：发送到云台的速度；
        /// MON_TRQ：当前输出力矩;
        /// MON_OMN1：保留；
        /// MON_OMN2：保留；
        /// MON_INVALID：无效采集项；
        /// MON_TATAL：监控项。
        /// 当使用 DataEx/StopExWithCoorAlign 获取采集的数据时，选项的含义如下：
        /// 对于总线协议和指令点动模式来说，各监控项的含义与使用 Data 获取采集数据时一致;
        /// 对于 PWM、PUL 协议和正反脉冲、AB 脉冲点动模式来说，各监控项的含义如下：
        /// MON_SEND：发送的虚拟反馈位置，单位 Pulse；
        /// MON_FEED：反馈编码器的当前位置，单位 Pulse；
        /// MON_POS：发送到伺服驱动器的指令脉冲数，单位 Pulse；
        /// MON_MPOS：虚拟规划曲线输出的当前机械位置（相对于回零位置），单位 Pulse；
        /// MON_PERR：当前指令脉冲数与反馈位置之间的误差，单位 Pulse；
        /// MON_APOS：当前辅助编码器反馈位置，单位 Pulse；
        /// MON_LPOS：反馈编码器当前位置，单位 Pulse；
        /// MON_IPOS：将反馈编码器当前位置换算到电机一侧，单位 Pulse；
        /// MON_TPOS：（1）PWM、PUL 协议：伺服电机插补发出的绝对位置指令脉冲数；（2）正反脉冲、AB 脉冲模式：脉冲输出当前位置，单位 Pulse；
        /// MON_FSPD：反馈速度，单位根据第二个字节自适应的速度单位，需除以 65536 得到最终单位；
        /// MON_CSPD：规划速度，单位根据第二个字节自适应的速度单位，需除以 65536 得到最终单位；
        /// MON_TSPD：输出速度，单位根据第二个字节自适应的速度单位，需除以 65536 得到最终单位；
        /// MON_TRQ：输出力矩；
        /// MON_OMN1：保留；
        /// MON_OMN2：保留；
        /// MON_INVALID：无效采集项；
        /// MON_TOTAL：监控项。
        /// </summary>
        public enum MonitorOption
        {
            /// <summary>
            /// 当前指令位置
            /// </summary>
            MON_SEND = 160,
            /// <summary>
            /// 当前反馈位置
            /// </summary>
            MON_FEED = 161,
            /// <summary>
            /// 发送到 Servo Driver 之内的位置
            /// </summary>
            MON_POS = 0,
            /// <summary>
            /// 当前机械位置
            /// </summary>
            MON_MPOS = 1,
            /// <summary>
            /// 当前 Driver 位置误差
            /// </summary>
            MON_PERR = 2,
            /// <summary>
            /// 当前辅助编码器反馈位置
            /// </summary>
            MON_APOS = 3,
            /// <summary>
            /// 当前负载编码器反馈位置
            /// </summary>
            MON_LPOS = 4,
            /// <summary>
            /// 中间编码器位置
            /// </summary>
            MON_IPOS = 5,
            /// <summary>
            /// 编码器反复原点信号
            /// </summary>
            MON_TPOS = 6,
            /// <summary>
            /// 当前反复速度
            /// </summary>
            MON_FSPD = 8,
            /// <summary>
            /// 当前指令速度
            /// </summary>
            MON_CSPD = 9,
            /// <summary>
            /// 发送到云台的速度
            /// </summary>
            MON_TSPD = 10,
            /// <summary>
            /// 当前输出力矩
            /// </summary>
            MON_TRQ = 11,
            /// <summary>
            /// 保留
            /// </summary>
            MON_OMN1 = 14,
            /// <summary>
            /// 保留
            /// </summary>
            MON_OMN2 = 15,
            /// <summary>
            /// 无效采集项
            /// </summary>
            MON_INVALID = 255,
            /// <summary>
            /// 监控项
            /// </summary>
            MON_TATAL = 16,
        }

        /// <summary>
        /// 文件中包含的轴的参数信息方法
        /// </summary>
        public struct AxesInfo
        {
            /// <summary>
            /// 轴子系统名
            /// </summary>
            public unsafe fixed byte Name[64 * 3];
            /// <summary>
            /// 是否开启采集数据
            /// </summary>
            public unsafe fixed byte Collect[32];
            /// <summary>
            /// 监控项
            /// </summary>
            public unsafe fixed int MoniorOption[32 * 4];
            /// <summary>
            /// 数据长度
            /// </summary>
            public unsafe fixed int DataLen[32 * 4];
            /// <summary>
            /// 因子
            /// </summary>
            public unsafe fixed double Factor[32 * 4];
        }

        /// <summary>
        /// 文件中包含的数据采集时的时间元信息
        /// </summary>
        public struct MetaInfo
        {
            /// <summary>
            /// 数据采集周期
            /// </summary>
            public uint Period;
        }

        /// <summary>
        /// 文件中包含的数据采集时的工作坐标系信息
        /// </summary>
        public struct PosInfo
        {
            /// <summary>
            /// 工作坐标，第一条记录采集开始时的工作坐标，最后一条记录采集结束时的工作坐标，中间数据为0，由采集设备在采集过程更新150ms时间内的数据
            /// </summary>
            public unsafe fixed double WorkCoor[32];
            /// <summary>
            /// 反馈数据
            /// </summary>
            public unsafe fixed double Feedback[32];
            /// <summary>
            /// 指令位置(单位：脉冲)
            /// </summary>
            public unsafe fixed long SendPulse[32];
            /// <summary>
            /// 反馈位置(单位：脉冲)
            /// </summary>
            public unsafe fixed long FeedbackPulse[32];
        }
    }
}
