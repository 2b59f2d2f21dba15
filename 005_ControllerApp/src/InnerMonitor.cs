/*
 * Gives one axis's view of the servo monitor: it reads slot snapshots through Monitor.Instance and
 * turns the first two slots into positions using pulse scaling, direction and a stored base.
 * ResetBase captures that base on homed-state changes and on runtime initialization.
 */
using System;
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Core;

namespace ControllerApp
{
    public class InnerMonitor
    {
        private Axis axis;
        private int baseSendPos;
        private double basePos;
        private bool isAvailable;

        public InnerMonitor(int index, Axis axis)
        {
            this.Index = index;
            this.axis = axis;
            /* AXIS-B的轴是隐藏的 */
            isAvailable = (axis.TargetIndex == 0);
            IsCollect = false;

            /* 0 Option default */
            Options = new int[4];
            // Options is indexed by MONITOR_SLOT; only slots 2 and 3 are written to the controller
            // by Monitor's SetOption.
            Options[(int)MONITOR_SLOT.OPTION0] = (int)MONITOR_VALUE.RE_S_POS;
            Options[(int)MONITOR_SLOT.OPTION1] = (int)MONITOR_VALUE.S_POS;
            Options[(int)MONITOR_SLOT.OPTION2] = (int)MonitorOption.MON_INVALID;
            Options[(int)MONITOR_SLOT.OPTION3] = (int)MonitorOption.MON_INVALID;

            /* 轴回零后，刷新基础位置 */
            axis.IsHomedChanged += (s, e) =>
            {
                // The handler ignores the new homed value, so every raise of the event rebases.
                ResetBase();
            };
        }

        /// <summary>
        /// 伺服监控选项
        /// </summary>
        public int[] Options { get; set; }
        /// <summary>
        /// 索引
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 是否采集
        /// </summary>
        public bool IsCollect { get; set; }

        public double Option0
        {
            get {
                int snapshot = Monitor.Instance.GetSnapshot(Index, MONITOR_SLOT.OPTION0);
                double perpulse = axis.FeedBackPerPulse;

                long feedbackPulse = axis.FeedBackPulse;
                int lower = (int)(feedbackPulse & 0xFFFFFFFF);
                // The 64-bit feedback count has its low 32 bits replaced by the snapshot: a count
                // of 4294967312 (low word 16) with a snapshot of 20 gives 4294967316, before the
                // base is subtracted.
                long result = feedbackPulse + (snapshot - lower) - axis.BaseFeedbackPulse;
                int freeDir = (int)axis.EncoderDirection;
                return result * freeDir * perpulse;
            }
        }

        public double Option1
        {
            get {
                int snapshot = Monitor.Instance.GetSnapshot(Index, MONITOR_SLOT.OPTION1) - baseSendPos;
                double perpulse = 0.0;
                if (axis.CommMode == CommMode.PareCommMode)
                {
                    perpulse = axis.PerPulse;
                }
                else
                {
                    perpulse = axis.FeedBackPerPulse;
                }

                int loopDir = (int)axis.AxisDirection;
                // Snapshot 1500, baseSendPos 1000, direction value 1, per-pulse 0.001 and basePos
                // 10 give 10.5.
                return snapshot * loopDir * perpulse + basePos;
            }
        }

        public int Option2
        {
            get { return Monitor.Instance.GetSnapshot(Index, MONITOR_SLOT.OPTION2); }
        }

        public int Option3
        {
            get { return Monitor.Instance.GetSnapshot(Index, MONITOR_SLOT.OPTION3); }
        }
        [Obsolete("接口已停止使用,后续将清理此接口")]
        public void AfterInitialization(object sender, EventArgs e)
        {
            basePos = axis.MachinePosition;
        }

        /* 内部根据需要使用重制BasePosition */
        internal void ResetBase()
        {
            basePos = axis.MachinePosition;
            baseSendPos = Monitor.Instance.GetSnapshot(Index, MONITOR_SLOT.OPTION1);
        }
    }
}
