/*
 * Runs absolute position adjustment for a comma-separated list of axis indexes such as "1,2", one
 * adjustment at a time. Assigning Adjust either starts a run or, while one is active, queues the
 * map; a 100 ms timer feeds queued maps back through Adjust once the current run clears isRunning.
 * Each run locks the UI, disables feedback on the listed axes, shifts each correctable axis by a
 * computed pulse offset, notifies the vertical compensator and sets references. It then restores
 * feedback, unlocks the UI and raises AdjustEnded. Initialization must come before Adjust, since
 * it supplies the axes and creates the timer.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;

using Bravevia.Phoenix.MotionControl.BusServo;

namespace ControllerApp
{
    public class Increment
    {
        /// <summary>
        /// Raised with true before a run and false after it; when nobody subscribes, LockForm is
        /// shown instead.
        /// </summary>
        public delegate void AdjustEventhandler(bool isWorking);
        public event AdjustEventhandler AdjustLockForm;

        /// <summary>
        /// 0 when idle and 1 while running; it is an int so Interlocked.CompareExchange can claim
        /// it atomically.
        /// </summary>
        private int isRunning = 0;
        /// <summary>
        /// True while the timer is polling the queue, so only the first queued map starts the
        /// timer.
        /// </summary>
        private bool isWaiting = false;
        /// <summary>
        /// Pending maps in arrival order, guarded by locker.
        /// </summary>
        private List<string> adjustMaps;
        private Axes axes;

        private object locker;
        private Timer timer;

        private static Increment instance;

        public Increment()
        {
            adjustMaps = new List<string>();
            locker = new object();
        }

        public static Increment Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Increment();
                }

                return instance;
            }
        }

        public void Initialization(Axes axes)
        {
            this.axes = axes;
            this.AdjustState = IncCorrectState.Idle;
            // Created stopped; it is started only when a map is queued.
            this.timer = new Timer(o => TimerTicket(), null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// 开始执行绝对位置调整
        /// </summary>
        public string Adjust
        {
            set
            {
                //已经执行绝对位置调整
                if (Interlocked.CompareExchange(ref isRunning, 1, 0) == 1)
                {
                    //未调整正在进行的映射
                    if ((int)AdjustState > 1 || value != this.AdjustMap)
                    {
                        lock (locker)
                        {
                            // A duplicate is moved to the end of the queue rather than kept twice.
                            if (adjustMaps.Contains(value))
                            {
                                adjustMaps.Remove(value);
                            }
                            adjustMaps.Add(value);

                            if (!isWaiting)
                            {
                                isWaiting = true;
                                timer.Change(100, 100);
                            }
                        }
                    }

                    return;
                }

                if (AdjustStarting != null)
                {
                    AdjustStarting(this, null);
                }

                // Receives the LockForm result from the posted UI callback so the finally block
                // can pass it to LockForm.Close.
                int result = -1;

                Runtime.Instance.Application.PostMajor(o =>
                {
                    if (AdjustLockForm != null)
                    {
                        AdjustLockForm(true);
                    }
                    else
                    {
                        result = LockForm.Show(null, -1, string.Format(Localizer.LS("APP.Increment", "位置调整中..."), new object[0]));
                    }
                }, null);

                this.AdjustState = IncCorrectState.Correcting;
                this.AdjustMap = value;

                Task.Factory.StartNew(() =>
                    {
                        // Each entry must parse as an int index into axes; a bad entry throws and
                        // the run ends as Failed.
                        String[] indexs = this.AdjustMap.Split(',');

                        try
                        {
                            this.SetFeedbackEnable(indexs, false);
                            List<int> axis = new List<int>();

                            for (int i = 0; i < indexs.Length; i++)
                            {
                                Axis axis2 = axes[int.Parse(indexs[i])];
                                // Axes that cannot correct their position are skipped with a
                                // warning.
                                if (!axis2.CanCorrectPos)
                                {
                                    Log.Warning(string.Format(Localizer.LS("App.Inc_NeverHomed", "{0}轴未执行过回机械原点，无法进行位置调整！"), ((ModuleBase)axis2).Name));
                                    continue;
                                }

                                // The offset is the feedback pulses beyond the base minus the home
                                // position in pulses. With FeedBackPulse 120000, HomePosition 5.0,
                                // FeedBackPerPulse 0.001, direction 1 and BaseFeedbackPulse
                                // 100000, it is 120000 - 5000 - 100000 = 15000.
                                axis2.DoAdjust(axis2.FeedBackPulse - (long)(axis2.HomePosition / (axis2.FeedBackPerPulse * (int)axis2.EncoderDirection)) - axis2.BaseFeedbackPulse);
                                axis.Add(axis2.Index);
                            }
                            // With no eligible axis the state returns to Idle; the finally block
                            // still restores feedback and unlocks the UI.
                            if (axis.Count == 0)
                            {
                                this.AdjustState = IncCorrectState.Idle;
                                return;
                            }
                            MCC.Instance.CompensatorVerticalData.OnAdjusted(axis);

                            // A fixed 150 ms pause separates the compensator notice from setting
                            // the references.
                            Thread.Sleep(150);

                            bool adjustSuccess = true;
                            for (int i = 0; i < axis.Count; i++)
                            {
                                if (axes[axis[i]].DoSetReference())
                                {
                                    Log.Information(string.Format(Localizer.LS("APP.Inc_AdjustResult", "{0}轴位置调整成功。"), ((ModuleBase)axes[axis[i]]).Name));
                                }
                                else
                                {
                                    Log.Warning(string.Format(Localizer.LS("APP.Inc_AdjustResultFaild", "{0}轴位置调整失败！"), ((ModuleBase)axes[axis[i]]).Name));

                                    adjustSuccess = false;
                                }
                            }

                            // Success only if every adjusted axis set its reference.
                            this.AdjustState = adjustSuccess ? IncCorrectState.Success : IncCorrectState.Failed;
                        }
                        catch (Exception ex)
                        {
                            AdjustState = IncCorrectState.Failed;

                            Log.Warning(ex.Message);
                        }
                        finally
                        {
                            // Feedback is restored even after a failure; an error while restoring
                            // marks the run Failed.
                            try
                            {
                                SetFeedbackEnable(indexs, true);
                            }
                            catch
                            {
                                AdjustState = IncCorrectState.Failed;
                            }
                            Runtime.Instance.Application.SendMajor(o =>
                            {
                                if (AdjustLockForm != null)
                                {
                                    AdjustLockForm(false);
                                }
                                else
                                {
                                    LockForm.Close(result);
                                }
                            }, null);

                            if (AdjustEnded != null)
                            {
                                AdjustEnded(this, null);
                            }

                            // Cleared last, after feedback, the UI and AdjustEnded, so the timer
                            // cannot start the next queued map before cleanup finishes.
                            isRunning = 0;
                        }
                    });
            }
        }

        public event EventHandler AdjustStarting;
        public event EventHandler AdjustEnded;

        public string SetDatum
        {
            set
            {
            }
        }

        /// <summary>
        /// 1,2
        /// </summary>
        public string AdjustMap { get; private set; }
        public IncCorrectState AdjustState{ get; private set; }

        private void TimerTicket()
        {
            // While a run is active the tick does nothing and the timer keeps polling.
            if (isRunning != 0)
            {
                return;
            }

            lock (locker)
            {
                // An empty queue stops the timer; the next queued map restarts it.
                if (adjustMaps.Count == 0)
                {
                    isWaiting = false;
                    timer.Change(Timeout.Infinite, Timeout.Infinite);

                    return;
                }

                string str = adjustMaps[0];
                adjustMaps.RemoveAt(0);

                // Takes the oldest map and starts it through the setter, which claims isRunning
                // itself.
                Adjust = str;
            }
        }

        private void SetFeedbackEnable(string[] indexs, bool enable)
        {
            int count = indexs.Length;
            for (int i = 0; i < count; i++)
                axes[int.Parse(indexs[i])].EnableFeedBack = enable;
        }
    }
}
