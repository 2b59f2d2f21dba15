/*
 * Builds a repeating timer from one-shot Windows multimedia timer events. Start requests the
 * configured system timer resolution with timeBeginPeriod and schedules one event Interval
 * milliseconds ahead. Each callback runs OnTimer and then, unless cancelled, schedules the next
 * event, so the gap between runs is Interval plus the handler's own run time. Stop and the
 * callback both lock on stopEvent, so once Stop has set the cancelled flag, no new event is
 * scheduled. OnTimer must be assigned before Start.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Bravevia.Phoenix.Framework.PInvoke;

namespace Bravevia.Phoenix.Framework
{
    //多媒体定时器
    class MMTTimer : IHighResolutionTimer, IDisposable
    {
        bool isCancled;
        int timerID;
        AutoResetEvent stopEvent;

        /// <summary>
        /// Kept in a field so the delegate passed to native code stays reachable while the system
        /// holds its pointer between callbacks.
        /// </summary>
        NativeMethods.TimeProc timeProc; 

        //分辨率
        uint resolution;
        //间隔时间(ms)
        uint interval;
        Action onTimer;

        event NativeMethods.TimeProc multimediatimeProc;

        public MMTTimer(uint resolution, uint interval)
        {
            // Because the timer starts out marked as cancelled, calling Stop before Start does
            // nothing.
            isCancled = true;
            stopEvent = new AutoResetEvent(false);
            this.Resolution = resolution;
            this.Interval = interval;
        }

        public uint Resolution
        {
            get { return resolution; }
            set { resolution = value; }
        }
        public uint Interval
        {
            get { return interval; }
            set { interval = value; }
        }
        public Action OnTimer
        {
            get { return onTimer; }
            set { onTimer = value; }
        }
        //开始
        public void Start()
        {
            stopEvent.Reset();
            isCancled = false;

            timeProc = OnMMTTimer;

            NativeMethods.TIMECAPS tc = new NativeMethods.TIMECAPS();
            NativeMethods.timeGetDevCaps(out tc, Marshal.SizeOf(tc));
            uint res = (uint)NativeMethods.timeBeginPeriod(resolution);
            if (res == NativeMethods.TIMERR_NOCANDO)
                Debug.WriteLine("Resolution " + resolution + " out of range");

            IntPtr user = IntPtr.Zero;
            // The first event uses the device's minimum period from timeGetDevCaps as its
            // resolution; events re-armed in OnMMTTimer use the Resolution value instead.
            timerID = (int)NativeMethods.timeSetEvent((int)interval, tc.wPeriodMin, timeProc, user,
                 (uint)((uint)TimerEventType.TIME_ONESHOT | (uint)TimerEventCallback.TIME_CALLBACK_FUNCTION));
        }
        //结束
        public void Stop()
        {
            lock (stopEvent)
            {
                if (!isCancled)
                {
                    isCancled = true;
                    stopEvent.Set();
                    if (timerID != 0)
                    {
                        int err = NativeMethods.timeKillEvent(timerID);
                        if (err != 0)
                            throw new Win32Exception(err, "Timer stop fail");
                    }
                }
            }
        }

        //定时器执行方法
        void OnMMTTimer(uint id, uint msg, int user, int dw1, int dw2)
        {
            // Cleared first because a one-shot event no longer exists once it has fired, so a Stop
            // that runs during OnTimer skips timeKillEvent for it.
            timerID = 0;
            OnTimer();
            lock (stopEvent)
            {
                if (!isCancled)
                {
                    IntPtr user1 = IntPtr.Zero;
                    timerID = (int)NativeMethods.timeSetEvent((int)interval, resolution, timeProc, user1,
                        (uint)((uint)TimerEventType.TIME_ONESHOT | (uint)TimerEventCallback.TIME_CALLBACK_FUNCTION));
                }
            }
        }  

        #region IDisposable 成员

        public void Dispose()
        {
            this.Stop();
        }

        #endregion
    }
}
