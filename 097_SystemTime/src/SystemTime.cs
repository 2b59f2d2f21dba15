/*
 * Reports the local date and time as strings and integer parts, read from the clock again on each
 * get, plus a simple stopwatch. Setting Start to true begins timing, and ElpasedTime reports the
 * hours:minutes:seconds since then.
 */
using System;

namespace SystemTime
{
    public class SystemTime
    {
        public string Date
        {
            get { return System.DateTime.Now.ToShortDateString(); }
        }

        public string Time
        {
            get { return System.DateTime.Now.ToLongTimeString(); }
        }

        public string DateTime
        {
            get { return System.DateTime.Now.ToString(); }
        }

        public int Day
        {
            get { return System.DateTime.Now.Day; }
        }

        public int Hour
        {
            get { return System.DateTime.Now.Hour; }
        }

        private bool start;

        /// <summary>
        /// Setting true, even again, restarts timing from now, while false keeps t0 so the last
        /// reading stays.
        /// </summary>
        public bool Start
        {
            get { return start; }
            set 
            { 
                start = value;
                if (value)
                {
                    this.t0 = System.DateTime.Now;
                }
            }
        }

        private System.DateTime t0 = System.DateTime.MinValue;
        private string elpasedtime = string.Empty;


        public string ElpasedTime
        {
            get 
            {
                // t0 holds MinValue until Start is first set true, so a zero reading comes back.
                if (t0 == System.DateTime.MinValue)
                {
                    return "00:00:00";
                }

                TimeSpan ts = System.DateTime.Now - t0;

                // The cached text is refreshed only while running, so once stopped it repeats the
                // last running read.
                if (start)
                {
                    elpasedtime = string.Format("{0}:{1}:{2}",
                        ts.Hours.ToString("00"),
                        ts.Minutes.ToString("00"),
                        ts.Seconds.ToString("00"));
                }
                    
                return elpasedtime;
            }
        }
    }
}
