/*
 * Base class for diagnostics timers that measure how long event handlers run and how far apart
 * their runs are. It holds the shared storage: three HiPerfTimer fields, the handler invocation
 * list, per-handler names and times, the running totals, and two result lists. Subclasses supply
 * the IsDiagnostic switch and both thresholds and fill this storage; the base UpdateHandlerInfo
 * does nothing. Both result lists stay null until a subclass assigns them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Bravevia.Phoenix.Framework
{
    ///<summary>
    /// 性能诊断计时器
    ///</summary>
    public abstract class AbstractDiagnosticsTimer
    {
        protected HiPerfTimer queryPerfCounter;
        protected HiPerfTimer handlerPerfCounter;
        protected HiPerfTimer intervalPerfCounter;
        protected Delegate[] invocationList;
        /// <summary>
        /// Per-handler names and times, stored as arrays in the same shape as
        /// DiagnosticOverflowInfo.MethodNames and HandlerTimes.
        /// </summary>
        protected String[] methodNames;
        protected Double[] handlerTimes;
        double elapsedTime;
        double intervalTime;
        int overflowCount;
        protected List<DiagnosticMethodInfo> handlerInfos;
        protected List<DiagnosticOverflowInfo> overflowInfoList;

        ///<summary>
        /// 开启性能诊断
        ///</summary>
        public abstract bool IsDiagnostic { get; set; }
        ///<summary>
        /// 诊断方法执行时间阈值
        ///</summary>
        public abstract double ElapsedThreshold { get; set; }
        ///<summary>
        /// 诊断方法间隔时间(定时采样间隔)阈值
        ///</summary>
        public abstract double IntervalThreshold { get; set; }
        

        ///<summary>
        /// 诊断方法名集合对应的诊断方法的执行时间
        ///</summary>
        public virtual double ElapsedTime
        {
            get
            {
                return elapsedTime;
            }
            protected set
            {
                elapsedTime = value;
            }
        }
        
        ///<summary>
        /// 诊断方法的间隔时间
        ///</summary>
        public virtual double IntervalTime
        {
            get
            {
                return intervalTime;
            }
            protected set
            {
                intervalTime = value;
            }
        }
        
        ///<summary>
        /// 诊断方法执行超时累计值
        ///</summary>
        public virtual int OverflowCount
        {
            get
            {
                return overflowCount;
            }
            // Unlike ElapsedTime and IntervalTime, the overflow count has a public setter, so
            // callers can reset it to zero.
            set
            {
                overflowCount = value;
            }
        }

        //循环周期为单位诊断信息集合
        public virtual IEnumerable<DiagnosticMethodInfo> HandlerInfos
        {
            // Returns the live list itself, so readers see entries added or removed after the
            // call.
            get
            {
                return handlerInfos;
            }
        }

        //循环周期为单位的诊断信息
        public virtual IEnumerable<DiagnosticOverflowInfo> OverflowInfoList
        {
            get
            {
                return overflowInfoList;
            }
        }

        protected virtual void UpdateHandlerInfo()
        {
        }
    }
}
