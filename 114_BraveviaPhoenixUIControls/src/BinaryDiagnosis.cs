/*
 * Drives sampling for a fixed set of MonitoredBinaryItem channels from the application's major
 * timer. Start subscribes both this object and every item to the timer, then takes one immediate
 * sample. On each tick the items flush their caches into their buffers, while this object counts
 * ticks and calls Sample on every item once per sampleTickCount ticks. SampleInterval rounds a
 * requested period up to a whole number of timer periods, stores that tick count, clears all
 * buffers and raises PropertyChanged. Stop undoes the subscriptions that Start made.
 */
using System;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using System.ComponentModel;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 二进制诊断
    /// </summary>
    public class BinaryDiagnosis : INotifyPropertyChanged
    {

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="count"></param>
        public BinaryDiagnosis(int count) {

            // The constructor creates the item set once with exactly count entries; a count of
            // zero leaves the collection empty.
            MonitoredItems = new ObservableCollection<MonitoredBinaryItem>();

            for (int i = 0; i < count; i++) {
                MonitoredItems.Add(new MonitoredBinaryItem());
            }
        }

        /// <summary>
        /// 多媒体定时器
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        void MultimediaTimerTick(object o ,EventArgs e){
            // With sampleTickCount 4, ticks 1 to 3 return early; tick 4 resets the counter and
            // samples, giving one sample every fourth timer period.
            elapsedTicks++;
            if (elapsedTicks < sampleTickCount)
                return;

            elapsedTicks = 0;
            Sample();
        }

        private int elapsedTicks;

        private bool isStarted;
        /// <summary>
        /// 开始采样
        /// </summary>
        public void Start()
        {
            // Without this guard a second Start would attach the handler twice, so every tick
            // would be counted twice and samples would come twice as often.
            if (isStarted)
                return;

            isStarted = true;
            // The counter is reset so that the first timed sample comes a full period after the
            // immediate Sample at the end of this method.
            elapsedTicks = 0;

            foreach (var item in MonitoredItems){
                item.AddTimerTick();
            }

            // Unlike TimerInterval, this line does not check Runtime.Instance for null, so Start
            // needs a live runtime.
            Runtime.Instance.Application.MajorTimer.Tick += MultimediaTimerTick;
            Sample();
        }

        /// <summary>
        /// 停止采样
        /// </summary>
        public void Stop()
        {
            if (!isStarted)
                return;

            // Detaching uses the same handler that Start attached, so a Start followed by a Stop
            // leaves no subscription on the timer.
            Runtime.Instance.Application.MajorTimer.Tick -= MultimediaTimerTick;
            foreach (var item in MonitoredItems)
            {
                item.RemoveTimerTick();
            }

            isStarted = false;
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
            foreach (var item in MonitoredItems)
            {
                item.Clear();
            }
        }

        /// <summary>
        /// 采样
        /// </summary>
        void Sample()
        {
            foreach (var item in MonitoredItems) {
                item.Sample();

            }
        }

        private ObservableCollection<MonitoredBinaryItem> monitoredItems;

        /// <summary>
        /// 已添加通道
        /// </summary>
        public ObservableCollection<MonitoredBinaryItem> MonitoredItems
        {
            get {
                // The getter never returns null, because it creates an empty collection on first
                // read if none was assigned.
                if (monitoredItems == null)
                    monitoredItems = new ObservableCollection<MonitoredBinaryItem>();

                return monitoredItems;
            }
            private set {
                monitoredItems = value;
            }
        }
        //实际的采样大小

        private int sampleTickCount = 4;
        /// <summary>
        /// The 20 here and the tick count of 4 above are separate defaults; only the SampleInterval
        /// setter brings the two into line.
        /// </summary>
        private double sampleInterval = 20;

        /// <summary>
        /// 采样周期
        /// </summary>
        public double SampleInterval
        {
            get
            {
                return sampleInterval;
            }
            set
            {
                // The check compares the requested value with the stored rounded value. A request
                // of 250 on a 100 ms timer stores 300, so asking for 250 again runs the rounding
                // and Clear a second time.
                if (value == sampleInterval)
                    return;

                // 采样间隔要大于多媒体定时器时间。

                if (value <= 0)
                {
                    LogService.Log.Information(Localizer.LS("UI.Controls.SamplingTimeMustLLG0", "采样周期必须大于最小值:0。"));
                    return;
                }


                // The tick count rounds up. For example, 250 / 100 gives Ceiling(2.5) = 3 ticks,
                // so the interval is 300; a request of 50 gives 1 tick and an interval of 100.
                double sampleTick = Math.Ceiling(value / TimerInterval);

                // This bound keeps the cast to int below within range; requests that are too large
                // are logged and ignored.
                if (sampleTick >= int.MaxValue)
                {
                    LogService.Log.Information(Localizer.LS("UI.Controls.SamplingTimeMustLGMaxValue", "采样周期必须小于最大值:Int.MaxValue * 多媒体定时器周期."));
                    return;
                }

                sampleInterval = sampleTick * TimerInterval;
                sampleTickCount = (int)sampleTick;

                // Existing samples were taken at the old rate, so all buffers and caches are
                // emptied before listeners hear of the change.
                Clear();
                OnPropertyChanged("SampleInterval");
            }
        }

        /// <summary>
        /// The value -1 means the timer period has not been read yet.
        /// </summary>
        private double timerInterval = -1;
        private double TimerInterval {
            get {
                // Only a positive value read from the timer is cached. The fallback of 100 is not
                // cached, so later calls try the timer again.
                if (timerInterval > 0)
                    return timerInterval;
                //Because this is the  design 
                if (Runtime.Instance == null || Runtime.Instance.Application.MajorTimer == null)
                    return 100;

                // This line is reached only when the runtime and its timer exist; the period is
                // cached for all later calls.
                timerInterval = Runtime.Instance.Application.MajorTimer.Interval;
                return timerInterval;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string parameterName)
        {
            if (PropertyChanged != null)
            {
                // This is the standard INotifyPropertyChanged raise; SampleInterval is the only
                // property that raises it.
                PropertyChanged(this, new PropertyChangedEventArgs(parameterName));
            }
        }
    }
}
