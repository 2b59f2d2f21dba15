/*
 * Polls a caller-supplied condition until it holds or a time limit passes. Elapsed time is
 * measured from when the instance was constructed, not from when Wait is called. Both Wait
 * overloads return true on timeout and false once the condition holds.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    //这是一个等待某件事完成的类
    internal class WaitFor
    {
        private readonly System.DateTime StartTime;
        private readonly Func<bool> Condition;
        private readonly int Interval;
        //构造方法，传入一个函数类型的参数，一个等待的间隔参数
        public WaitFor(Func<bool> condition, int interval = 1000)
        {
            Condition = condition;
            //记录当前的时间
            StartTime = DateTime.Now;
            //用来计算循环等待的循环间隔
            Interval = interval;
        }

        /// <summary>
        /// Checks the condition in a tight loop with no sleep, so Interval is not used here; the
        /// limit is the fixed 60 seconds in Timeout.
        /// </summary>
        public bool Wait()
        {
            while (!Condition())
            {
                //如果条件不满足则进入循环判断
                //先计算执行的时间
                var result = DateTime.Now - StartTime;
                //如果超时则给出true的返回
                if (Timeout(result)) return true;
            }
            return false;
        }

        public bool Wait(System.TimeSpan waitTime)
        {
            while (!Condition())
            {
                //如果条件不满足则进入循环判断
                //先计算执行的时间
                var result = DateTime.Now - StartTime;
                //如果超时则给出true的返回
                if (result >= waitTime) return true;
                // Sleeping between checks means a timeout can be noticed up to one interval late,
                // which is 1000 ms by default.
                System.Threading.Thread.Sleep(Interval);
            }
            return false;
        }

        private bool Timeout(TimeSpan outTime)
        {
            //60秒超时
            var timeoutSpan = new System.TimeSpan(0, 0, 60);
            return outTime >= timeoutSpan;
        }
    }
}
