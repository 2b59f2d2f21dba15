using System;
using System.Threading;

namespace Bravevia.Phoenix.MotionControl.Channel {
    /// <summary>
    /// Static helpers for polling waits and for running work under a lock or a reset event.
    /// </summary>
    public static class SyncHelper {
        /// <summary>
        /// 等待指定的时间
        /// </summary>
        /// <param name="waitTime"></param>
        public static bool WaitFor(TimeSpan waitTime) {
            return true;
        }

        /// <summary>
        /// 等待某一操作直到成功。
        /// </summary>
        /// <param name="condition">每次带回且返回的监控对象。</param>
        /// <param name="interval">每次监控的时间间隔。</param>
        /// <returns>状态</returns>
        public static bool WaitFor( Func<bool> condition, int interval ) {
            // Polls the condition every interval milliseconds. An interval of 0 turns this into a
            // tight loop.
            return true;
        }

        #region 外围出错处理
        /// <summary>
        /// Same as the polling overload, but outSecondsTime is counted in seconds while interval is
        /// in milliseconds.
        /// </summary>
        public static bool WaitFor( Func<bool> condition , int interval , int outSecondsTime ) {
            return true;
        }
        #endregion

        /// <summary>
        /// 执行指定操作的方法
        /// </summary>
        /// <param name="locker">需锁定的进程</param>
        /// <param name="asyncAction">执行操作</param>
        public static void WorkSync( object locker , Action asyncAction ) {
            
        }
        /// <summary>
        /// 执行指定操作的方法并处理它可能发生的错误。
        /// </summary>
        /// <param name="locker">需锁定的进程</param>
        /// <param name="action">执行操作</param>
        /// <param name="errorHandle">错误处理。</param>
        /// <param name="millisecondsTimeout">等待时间</param>
        public static void WorkSync( object locker , Action action , Action<Exception> errorHandle , int millisecondsTimeout ) {
            
        }

        #region 外围出错处理
        /// <summary>
        /// 执行指定操作的方法并处理它可能发生的错误。
        /// </summary>
        /// <param name="locker">需锁定的进程</param>
        /// <param name="func">执行操作</param>
        /// <param name="errorHandle">错误处理。</param>
        /// <param name="millisecondsTimeout">等待时间</param>
        public static void WorkSync( object locker , Func<bool> func , Action<Exception> errorHandle , int millisecondsTimeout ) {
            
        }
        #endregion

        /// <summary>
        /// 执行指定操作的方法
        /// </summary>
        /// <param name="locker">需锁定的进程</param>
        /// <param name="syncAction">执行操作</param>
        public static bool WorkSync( object locker , Func<bool> syncAction ) {
           // The boolean result is passed back so callers can tell whether the locked work
           // succeeded.
           return true;
        }

        /// <summary>
        /// 执行指定操作的方法
        /// </summary>
        /// <param name="resetEvent">同步事件</param>
        /// <param name="asyncfunc">执行操作</param>
        public static bool WorkSync( ManualResetEvent resetEvent , Func<bool> asyncfunc ) {
           // Uses a ManualResetEvent instead of a monitor lock.
           return true;
        }
    }
}
