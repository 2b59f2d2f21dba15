/*
 * Measures PLC timer cycles. Each TimerPerfManager takes four Stopwatch timestamps per cycle and
 * turns them into read, write and total times in milliseconds. Each result is fed to two
 * statistics objects. TimerScanPerf keeps running min, average and max for as long as it is
 * enabled. TimerStatsPerf collects a fixed number of samples and then stops. Both write their
 * figures at fixed offsets into a reused 128-byte buffer in native byte layout.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Bravevia.Phoenix.Plc {
    // 统计测试对象
    internal class TimerPerfManager {
        /// <summary>
        /// One cycle consists of four Record calls in order: read start, read end, write start,
        /// write end.
        /// </summary>
        public const int TIMESTAMP_COUNT = 4;

        public TimerScanPerf CurrentScanPerf { get; }
        public TimerStatsPerf CurrentStatsPerf { get; }

        private readonly long[] timestamps = new long[TIMESTAMP_COUNT];
        private int recordCounter = 0;

        public TimerPerfManager(IInput input) {
            // ReferCount is the number of public instance properties on the input's runtime type
            // whose names start with "Refer_".
            int referCnt = (from pi in input.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public) where pi.Name.StartsWith("Refer_") select pi).Count();
            CurrentScanPerf = new TimerScanPerf(referCnt);
            CurrentStatsPerf = new TimerStatsPerf(referCnt);
        }

        /// <summary>
        /// Each call stores one timestamp. On the fourth call it computes read time as 0→1, write
        /// time as 2→3 and total time as 0→3, passes them to both perf objects, and rewinds the
        /// counter. Skipping or repeating a call shifts the pairing for the rest of the run.
        /// </summary>
        public void Record()
        {
            timestamps[recordCounter++] = Stopwatch.GetTimestamp();
            if (recordCounter == 4)
            {
                double readElapsedTime = CalElapsedTimeFromTimestamps(timestamps[0], timestamps[1]);
                double writeElapsedTime = CalElapsedTimeFromTimestamps(timestamps[2], timestamps[3]);
                double elapsedTime = CalElapsedTimeFromTimestamps(timestamps[0], timestamps[3]);
                CurrentScanPerf.CalPerf( readElapsedTime, writeElapsedTime, elapsedTime );
                CurrentStatsPerf.CalPerf( readElapsedTime, writeElapsedTime, elapsedTime );

                recordCounter = 0;
            }
        }

        /// <summary>
        /// Converts Stopwatch ticks to milliseconds. For example, 20,000 ticks at a frequency of
        /// 10,000,000 per second is 2.0 ms.
        /// </summary>
        public static double CalElapsedTimeFromTimestamps( long start, long stop ) {
            return ( stop - start ) * 1000.0 / Stopwatch.Frequency;
        }
    }

    // 所有统计实例的公共基类
    internal abstract class BaseTimerPerf {
        public int ReferCount { get; protected set; }
        public int OverflowCounter { get; protected set; }
        public int Counter { get; protected set; }
        /// <summary>
        /// The overflow threshold in milliseconds. Only samples strictly above it are counted, so
        /// with the default of 2, a sample of exactly 2.0 ms does not overflow.
        /// </summary>
        public double OverflowTime { get; set; } = 2;
        public double ReadElapsedTime { get; protected set; }
        public double WriteElapsedTime { get; protected set; }
        public double ElapsedTime { get; protected set; }
        public double MinElapsedTime { get; protected set; }
        public double AvgElapsedTime { get; protected set; }
        public double MaxElapsedTime { get; protected set; }

        public bool IsEnabled { get; set; }

        // 统计数据的Buffer.长度位128以保持实时性.
        // 由于这个数据会被频繁地访问,不过可能会受复制消耗的影响.
        // 于是这个buffer设计成常驻保存的内存.
        protected readonly byte[] reportBuffer = new byte[128];
        /// <summary>
        /// Each read rewrites the shared reportBuffer in place and returns that same array, so a
        /// caller holding a previous result sees it change.
        /// </summary>
        public abstract byte[] ReportBuffer { get; }

        // 计算耗时, 并且计算统计数据
        public abstract void CalPerf(double readElapsedTime, double writeElapsedTime, double elapsedTime);

        // 统计初始化
        public BaseTimerPerf(int referCount) {
            ReferCount = referCount;
        }

        // 重置溢出计数器及相关统计数据
        public virtual void Reset() {
            // Reset leaves OverflowTime and IsEnabled as they are. Counter returns to 0, so the
            // next sample seeds min and max again instead of comparing them against 0.0.
            OverflowCounter = 0;   // 溢出次数
            Counter = 0;           // 统计次数

            ReadElapsedTime = 0.0;   // 读时间
            WriteElapsedTime = 0.0;  // 写时间

            ElapsedTime = 0.0;       // 完成时间
            MinElapsedTime = 0.0;    // 最短耗时(ms)
            AvgElapsedTime = 0.0;    // 平均耗时(ms)
            MaxElapsedTime = 0.0;    // 最长耗时(ms)

            // 清空Buffer
            Array.Clear(reportBuffer, 0, reportBuffer.Length);
        }

        // 将数值添加到Buffer
        public static unsafe void ConvertValueToBuffer<T>(T val, byte[] buffer, int offset) where T : unmanaged
        {
            // This copies the raw bytes of val into the buffer starting at offset, in the
            // machine's byte order: 4 bytes for an int, 8 for a double. The caller must keep
            // offset plus the size of T within the buffer.
            fixed (byte* p = &buffer[offset])
                *(T*)p = val;
        }
    }

    internal class TimerScanPerf : BaseTimerPerf {
        /// <summary>
        /// Layout: ReferCount, OverflowCounter and Counter as ints at offsets 0, 4 and 8, then
        /// doubles for read, write, elapsed, min, average and max at 12 through 52. The first 60
        /// bytes are used.
        /// </summary>
        public override byte[] ReportBuffer {
            get {
                ConvertValueToBuffer(ReferCount, reportBuffer, 0);
                ConvertValueToBuffer(OverflowCounter, reportBuffer, 4);
                ConvertValueToBuffer(Counter, reportBuffer, 8);
                ConvertValueToBuffer(ReadElapsedTime, reportBuffer, 12);
                ConvertValueToBuffer(WriteElapsedTime, reportBuffer, 20);
                ConvertValueToBuffer(ElapsedTime, reportBuffer, 28);
                ConvertValueToBuffer(MinElapsedTime, reportBuffer, 36);
                ConvertValueToBuffer(AvgElapsedTime, reportBuffer, 44);
                ConvertValueToBuffer(MaxElapsedTime, reportBuffer, 52);

                return reportBuffer;
            }
        }

        public TimerScanPerf(int referCount) : base(referCount) { }

        // 计算耗时, 并且计算统计数据
        public override void CalPerf(double readElapsedTime, double writeElapsedTime, double elapsedTime) {
            // 先设置ElapsedTime是因为可以实时的显示最近的执行时间
            // 假如统计功能在关闭的情况下, 可以直接进入, 跳过下面的耗时统计
            ElapsedTime = elapsedTime;
            // ElapsedTime is set before this check, so the latest cycle time is visible even while
            // statistics are off; nothing else changes in that case.
            if (!IsEnabled) return;

            // 更新统计用的测量参数
            ++Counter;
            ReadElapsedTime = readElapsedTime;
            WriteElapsedTime = writeElapsedTime;

            // 计算溢出数值
            if (ElapsedTime > OverflowTime) {
                ++OverflowCounter;
            }

            // 计算统计数据
            if (Counter == 1) {
                // 第一次计算统计数据
                MinElapsedTime = ElapsedTime;
                MaxElapsedTime = ElapsedTime;
                AvgElapsedTime = ElapsedTime;
            } else {
                MinElapsedTime = Math.Min(ElapsedTime, MinElapsedTime);
                MaxElapsedTime = Math.Max(ElapsedTime, MaxElapsedTime);
                // Incremental mean. For example, an average of 2.0 over 3 samples plus a new
                // sample of 4.0 gives (2.0 × 3 + 4.0) / 4 = 2.5.
                AvgElapsedTime = ( AvgElapsedTime * (Counter - 1) + ElapsedTime ) / Counter;
            }
        }
    }

    // 带统计数据数量的统计计算器
    internal class TimerStatsPerf : BaseTimerPerf {
        // 默认每次测定一百次
        public int Count { get; set; } = 100;

        /// <summary>
        /// Layout: ReferCount int at 0, OverflowTime double at 4, OverflowCounter int at 12,
        /// Counter int at 16, overflow percent double at 20. Read min/avg/max follow at 28, 36 and
        /// 44, write at 52, 60 and 68, and total at 76, 84 and 92, for 100 bytes used.
        /// </summary>
        public override byte[] ReportBuffer {
            get {
                ConvertValueToBuffer(ReferCount, reportBuffer, 0);
                ConvertValueToBuffer(OverflowTime, reportBuffer, 4);
                ConvertValueToBuffer(OverflowCounter, reportBuffer, 12);
                ConvertValueToBuffer(Counter, reportBuffer, 16);
                // The percentage is taken against the target Count, not the samples collected so
                // far. For example, 5 overflows with Count 100 gives 5.0 even halfway through the
                // run.
                ConvertValueToBuffer((double)OverflowCounter / Count * 100.0, reportBuffer, 20);
                ConvertValueToBuffer(MinReadElapsedTime, reportBuffer, 28);
                ConvertValueToBuffer(AvgReadElapsedTime, reportBuffer, 36);
                ConvertValueToBuffer(MaxReadElapsedTime, reportBuffer, 44);
                ConvertValueToBuffer(MinWriteElapsedTime, reportBuffer, 52);
                ConvertValueToBuffer(AvgWriteElapsedTime, reportBuffer, 60);
                ConvertValueToBuffer(MaxWriteElapsedTime, reportBuffer, 68);
                ConvertValueToBuffer(MinElapsedTime, reportBuffer, 76);
                ConvertValueToBuffer(AvgElapsedTime, reportBuffer, 84);
                ConvertValueToBuffer(MaxElapsedTime, reportBuffer, 92);
                return reportBuffer;
            }
        }

        public double MinReadElapsedTime { get; private set; }
        public double AvgReadElapsedTime { get; private set; }
        public double MaxReadElapsedTime { get; private set; }
        public double MinWriteElapsedTime { get; private set; }
        public double AvgWriteElapsedTime { get; private set; }
        public double MaxWriteElapsedTime { get; private set; }

        public int Progress {
            get {
                // Integer percent of the run completed. For example, Counter 25 with Count 50
                // gives 50, and Counter reaches Count once the run is finished.
                return (int)(100.0 * Counter / Count);
            }
        }

        public TimerStatsPerf(int referCount) : base(referCount) { }

        public override void CalPerf(double readElapsedTime, double writeElapsedTime, double elapsedTime) {
            // Once Count samples are collected, further cycles are ignored until Reset starts a
            // new run. Unlike TimerScanPerf, ElapsedTime is not updated while this object is
            // disabled or finished.
            if (!IsEnabled || Counter >= Count) return;

            // 更新统计用的测量参数
            ++Counter;
            ReadElapsedTime = readElapsedTime;
            WriteElapsedTime = writeElapsedTime;
            ElapsedTime = elapsedTime;

            // 计算溢出数值
            if (ElapsedTime > OverflowTime) {
                ++OverflowCounter;
            }

            // 计算统计数据
            if (Counter == 1) {
                MinReadElapsedTime = ReadElapsedTime;
                MaxReadElapsedTime = ReadElapsedTime;
                AvgReadElapsedTime = ReadElapsedTime;

                MinWriteElapsedTime = WriteElapsedTime;
                MaxWriteElapsedTime = WriteElapsedTime;
                AvgWriteElapsedTime = WriteElapsedTime;

                MinElapsedTime = ElapsedTime;
                MaxElapsedTime = ElapsedTime;
                AvgElapsedTime = ElapsedTime;
            } else {
                MinReadElapsedTime = Math.Min(ReadElapsedTime, MinReadElapsedTime);
                MaxReadElapsedTime = Math.Max(ReadElapsedTime, MaxReadElapsedTime);
                AvgReadElapsedTime = ( AvgReadElapsedTime * ( Counter - 1 ) + ReadElapsedTime ) / Counter;

                MinWriteElapsedTime = Math.Min(WriteElapsedTime, MinWriteElapsedTime);
                MaxWriteElapsedTime = Math.Max(WriteElapsedTime, MaxWriteElapsedTime);
                AvgWriteElapsedTime = ( AvgWriteElapsedTime * ( Counter - 1 ) + WriteElapsedTime ) / Counter;

                MinElapsedTime = Math.Min(ElapsedTime, MinElapsedTime);
                MaxElapsedTime = Math.Max(ElapsedTime, MaxElapsedTime);
                AvgElapsedTime = ( AvgElapsedTime * ( Counter - 1 ) + ElapsedTime ) / Counter;
            }
        }

        /// <summary>
        /// Also clears the read and write min, average and max that this class adds to the base
        /// statistics.
        /// </summary>
        public override void Reset() {
            base.Reset();

            MinReadElapsedTime = 0.0;
            MaxReadElapsedTime = 0.0;
            AvgReadElapsedTime = 0.0;

            MinWriteElapsedTime = 0.0;
            MaxWriteElapsedTime = 0.0;
            AvgWriteElapsedTime = 0.0;
        }
    }
}
