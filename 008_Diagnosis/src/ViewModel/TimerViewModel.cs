/*
 * Wraps a diagnostics timer for one page. The constructor switches diagnosis on, and the two
 * threshold properties pass straight through to the timer. UpdateTimerInfo is called repeatedly
 * from outside. It compares the timer's overflow count with the last count it saw, appends a
 * timestamped line when the count changed, and raises change notifications so the bound view
 * rereads the live values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Bravevia.Phoenix.Framework;

namespace Diagnosis
{
    /// <summary>
    /// The timer page's model: turns the timer's diagnosis on and keeps a line per tick that ran over a threshold.
    /// </summary>
    public class TimerViewModel : ViewModel.BaseViewModel
    {
        private readonly AbstractDiagnosticsTimer timer;
        private readonly StringBuilder overflows = new StringBuilder();
        private int overflowCount;

        public TimerViewModel(AbstractDiagnosticsTimer timer)
        {
            this.timer = timer;
            // Starting from the timer's current count means overflows that happened before this
            // model existed get no line.
            overflowCount = timer.OverflowCount;
            IsDiagnostic = true;
        }

        public bool IsDiagnostic
        {
            get { return timer.IsDiagnostic; }
            set { timer.IsDiagnostic = value; NotifyPropertyChanged("IsDiagnostic"); }
        }

        public double ElapsedThreshold
        {
            get { return timer.ElapsedThreshold; }
            set { timer.ElapsedThreshold = value; }
        }

        public double IntervalThreshold
        {
            get { return timer.IntervalThreshold; }
            set { timer.IntervalThreshold = value; }
        }

        public double ElapsedTime { get { return timer.ElapsedTime; } }

        public double IntervalTime { get { return timer.IntervalTime; } }

        public int OverflowCount { get { return timer.OverflowCount; } }

        public IEnumerable<DiagnosticMethodInfo> HandlerInfos { get { return timer.HandlerInfos; } }

        public string OverflowContent { get { return overflows.ToString(); } }

        public void UpdateTimerInfo()
        {
            // Only one line is added however many overflows occurred since the last call: a jump
            // from 3 to 5 writes a single line numbered #5 with the current elapsed and interval
            // times.
            if (timer.OverflowCount != overflowCount)
            {
                overflowCount = timer.OverflowCount;
                overflows.AppendLine(string.Format("{0:HH:mm:ss.fff} #{1} elapsed {2:F3} ms, interval {3:F3} ms", DateTime.Now, overflowCount, timer.ElapsedTime, timer.IntervalTime));
                NotifyPropertyChanged("OverflowContent");
            }
            NotifyPropertyChanged("ElapsedTime");
            NotifyPropertyChanged("IntervalTime");
            NotifyPropertyChanged("OverflowCount");
            NotifyPropertyChanged("HandlerInfos");
        }
    }
}
