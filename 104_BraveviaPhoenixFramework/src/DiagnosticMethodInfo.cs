/*
 * Two plain result records for the diagnostics timers. DiagnosticMethodInfo pairs one method name
 * with its execution time. DiagnosticOverflowInfo holds one over-threshold sample: the total time,
 * the interval since the previous event, and per-method names and times. The setters are internal,
 * so only this assembly fills the records and other code only reads them.
 */
using System;

namespace Bravevia.Phoenix.Framework
{
    public class DiagnosticMethodInfo
    {
        string methodName;
        Double elapsedTime;
        ///<summary>
        /// 性能诊断方法的名称
        ///</summary>
        public String MethodName
        {
            get { return methodName; }
            internal set { methodName = value; }
        }
        ///<summary>
        /// 性能诊断方法的执行时间
        ///</summary>
        public Double ElapsedTime
        {
            get { return elapsedTime; }
            internal set { elapsedTime = value; }
        }
    }

    ///<summary>
    /// 超时性能诊断信息
    ///</summary>
    public class DiagnosticOverflowInfo
    {
        double elapsedTime;
        double intervalTime;
        string[] methodNames;
        double[] handlerTimes;

        ///<summary>
        /// 所有事件处理方法一次执行的时间
        ///</summary>
        public Double ElapsedTime
        {
            get { return elapsedTime; }
            internal set { elapsedTime = value; }
        }

        ///<summary>
        /// 诊断方法的间隔时间(当前事件发生的时间与上次事件发生的时间差)
        ///</summary>
        public Double IntervalTime
        {
            get { return intervalTime; }
            internal set { intervalTime = value; }
        }

        ///<summary>
        /// 诊断方法名集合
        ///</summary>
        public String[] MethodNames
        {
            // Returns the stored array itself, so a reader that writes into it changes the record;
            // HandlerTimes behaves the same way.
            get { return methodNames; }
            internal set { methodNames = value; }
        }

        ///<summary>
        /// 诊断性能方法集合对应的每种诊断方法的执行时间
        ///</summary>
        public Double[] HandlerTimes
        {
            get { return handlerTimes; }
            internal set { handlerTimes = value; }
        }
    }
}
