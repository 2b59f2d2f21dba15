/*
 * Runs OnTimer repeatedly from a Windows timer queue. Start registers one queue timer whose
 * callback runs on the timer thread, Stop deletes it, and Dispose calls Stop. The queue handle
 * stays zero, so the timer is placed on the process's default timer queue.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework.PInvoke;

namespace Bravevia.Phoenix.Framework
{
    class QueueTimer : IHighResolutionTimer, IDisposable
    {
        /// <summary>
        /// Held in a field so the delegate given to native code stays reachable while the timer
        /// exists.
        /// </summary>
        NativeMethods.WaitOrTimerDelegate timerCallback;

        IntPtr queuetimer;
        IntPtr queue;
        uint interval;
        uint resolution;
        Action onTimer;

        event NativeMethods.WaitOrTimerDelegate queuetimeProc;

        public QueueTimer(uint interval)
        {
            this.Interval = interval;
        }

        public uint Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        public uint Resolution
        {
            get { return resolution; }
            set { resolution = value; }
        }

        public Action OnTimer
        {
            get { return onTimer; }
            set { onTimer = value; }
        }

        //开始
        public void Start()
        {
            timerCallback = OnQueueTimer;

            // Resolution is 0 unless it has been set, so this check passes by default. It is
            // passed in CreateTimerQueueTimer's due-time position, with Interval as the period,
            // both in milliseconds.
            if (interval >= resolution)
            {
                if (!NativeMethods.CreateTimerQueueTimer(out queuetimer, queue, timerCallback, IntPtr.Zero, resolution, interval,
                  (uint)((uint)TimerQueueExecution.WT_EXECUTEINTIMERTHREAD | (uint)TimerQueueOptions.WT_EXECUTELONGFUNCTION)))
                {
                    // A failure raises Win32Exception only when the interval is above 200 ms; for
                    // shorter intervals Start returns without a timer.
                    if (interval>200)
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "start queuetimer failed");
                }
            }
            else
            {
                Debug.WriteLine("Resolution " + resolution + " out of range");
            }
        }

        //结束
        public void Stop()
        {
            // With a null completion event, the call returns without waiting for a callback that
            // is already running.
            NativeMethods.DeleteTimerQueueTimer(queue, queuetimer, IntPtr.Zero);
        }

        //定时器执行方法
        void OnQueueTimer(IntPtr parameter, bool timerOrWaitFired)
        {
            OnTimer();
        }

        #region IDisposable 成员

        protected virtual void Dispose(bool disposing)
        {
            Stop();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
