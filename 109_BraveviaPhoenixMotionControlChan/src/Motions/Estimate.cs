/*
 * Runs a time and length estimate of a program file for a channel through an estimate engine and
 * keeps the totals it reports. The constructor creates or takes the engine and sets its defaults,
 * and Initialization connects it to the channel's engine as its event source. After FilePath is
 * set, StartEstimate locks the channel and starts the engine. UpdateEstimateInfo copies the
 * engine's totals into read-only properties. Disposal stops an engine that is not idle and raises
 * the Disposed event. All channel access goes through the virtual Channel property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Localization.Messages;
using Bravevia.Phoenix.Log;
using Bravevia.Phoenix.Localization.Enums;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Core.Configuration;
using Bravevia.Phoenix.MotionControl.Core.Exceptions;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.MotionControl.ParseEngine.Actions;
using Bravevia.Phoenix.MotionControl.Core.Validation;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 加工统计
    /// </summary>
    public partial class Estimate : IDisposable, IComponent
    {
        #region 属性

        /// <summary>
        /// Checked by StartEstimate before anything else. While it is true, a start is refused with
        /// an exception that carries the channel id.
        /// </summary>
        private bool isRunning = false;
        /// <summary>
        /// Serializes the part of StartEstimate that locks the channel, resets the engine and
        /// starts it.
        /// </summary>
        private readonly object operationLock = new object();

        /// <summary>
        /// Set at the end of Dispose(bool) so that repeated Dispose calls do nothing after the
        /// first.
        /// </summary>
        private bool disposed = false;
        private string name;
        private IEstimateEngine estimate;
        private ISite site;
        /// <summary>
        /// Backing delegate for the Disposed event. It is invoked once, from Dispose(bool).
        /// </summary>
        private EventHandler disposedHandler;

        /// <summary>
        /// 文件绝对路径
        /// </summary>
        private string filePath = null;


        /// <summary>
        /// 开始执行的行号
        /// </summary>
        private uint startLineNo;
        /// <summary>
        /// 开始执行的子程序
        /// </summary>
        private uint startSub;
        /// <summary>
        /// 开始执行的偏移量
        /// </summary>
        private uint startOffset;

        /// <summary>
        /// 文件类型
        /// </summary>
        private string fileType = null;

        #endregion 属性

        #region 构造函数

        public Estimate(string name)
            : this(name, null)
        {

        }

        /// <summary>
        /// A null engine is replaced by a new EstimateEngine, so Engine is never null after
        /// construction.
        /// </summary>
        public Estimate(string name, IEstimateEngine estimate)
        {
            this.Name = name;
            this.Engine = estimate ?? new EstimateEngine();


            // These three defaults are written to whichever engine is used, including a supplied
            // one, so any values a caller set on it are overwritten here.
            this.Engine.SubroutineLevel = 3;
            this.Engine.DefaultSpeed = 1000;
            this.Engine.DefaultAcceleration =100;
        }

        #endregion

        #region 方法
        /// <summary>
        /// Makes the estimate engine take its events from the channel's engine. It reads Channel,
        /// so that property must return a channel when this runs. It returns true unconditionally.
        /// </summary>
        public bool Initialization()
        {
            this.Engine.EventSource = this.Channel.Engine;

            return true;
        }
        /// <summary>
        /// 获取或者设置名称
        /// </summary>
        public string Name
        {
            get { return name; }
            internal set { name = value; }
        }

        /// <summary>
        /// 获取或者设置估时引擎
        /// </summary>
        public IEstimateEngine Engine
        {
            get { return estimate; }
            private set { estimate = value; }
        }

        /// <summary>
        /// Returns null in this class. A subclass can override it to supply the channel that
        /// Initialization, StartEstimate and UpdateEstimateInfo reach through.
        /// </summary>
        public virtual Channel Channel
        {
            get
            {
                return null;
            }
        }

        #endregion 构造函数

        #region IComponent 接口实现
        /// <summary>
        /// The site of the component.
        /// </summary>
        /// <value>The site of the component.</value>
        public ISite Site
        {
            get { return this.site; }
            set { this.site = value; }
        }

        /// <summary>
        /// Resource recycling and garbage collection capability.
        /// </summary>
        /// <filterpriority>1</filterpriority>
        public event EventHandler Disposed
        {
            add { this.disposedHandler = (EventHandler)Delegate.Combine(this.disposedHandler, value); }
            remove { this.disposedHandler = (EventHandler)Delegate.Remove(this.disposedHandler, value); }
        }

        #endregion IComponent 接口实现

        #region Properties - File

        /// <summary>
        /// Define the path of the file
        /// </summary>
        public string FilePath
        {
            get { return this.filePath; }
            set { this.filePath = value; }
        }


        /// <summary>
        /// Define the line number of executing program.
        /// </summary>
        public uint StartLineNo
        {
            get { return this.startLineNo; }
            set { this.startLineNo = value; }
        }

        /// <summary>
        /// Define the sub routine number of executing program.
        /// </summary>
        public uint StartSub
        {
            get { return this.startSub; }
            set { this.startSub = value; }
        }


        /// <summary>
        /// 获取或设置开始执行的偏移量
        /// </summary>
        public uint StartOffset
        {
            get { return this.startOffset; }
            set { this.startOffset = value; }
        }

        #endregion

        public string FileType
        {
            get { return this.fileType; }
            set { this.fileType = value; }
        }

        /// <summary>
        /// Write-only trigger: assigning true calls StartEstimate and lets its exceptions
        /// propagate, while assigning false does nothing.
        /// </summary>
        public Boolean Start
        {
            set { if (value) this.StartEstimate(); }
        }

        /// <summary>
        /// 启动加工仿真统计
        /// </summary>
        public bool StartEstimate()
        {
            // A null or empty path is rejected before any channel or engine state is touched.
            if (string.IsNullOrEmpty(this.FilePath))
            {
                throw new InvalidOperationException("程序路径为空");
            }

            // This check runs outside operationLock. Its message reads Channel.ChannelId, so it
            // needs a channel too.
            if (this.isRunning)
                throw new PhoenixException(null, ErrorCodes.Estimate.Unknown,
                    I18n.Get(MessageCodes.ChannelRunning, this.Channel.ChannelId));

            lock (this.operationLock)
            {
                // The before-lock handler runs first, then the channel is locked, and only then is
                // the engine reset and started. Reset clears the previous run's state before the
                // new estimate begins.
                this.Channel.HandlerBeforeChannelLocking();
                this.Channel.Lock();

                try
                {
                    this.Engine.Reset();

                    this.Engine.StartEstimate();
                }
                catch (Exception)
                {
                    // On failure the steps are undone in reverse order: unlock, clear IsRun, then
                    // the after-unlock handler, and the original exception is rethrown. On success
                    // the channel stays locked when this method returns.
                    this.Channel.Unlock();
                    this.Channel.IsRun = false;
                    this.Channel.HandlerAfterChannelUnLocked();
                    throw;
                }
            }

            return true;
        }

        #region Events - Engine

        public event EventHandler EstimateBegin;

        public event Action<EstimateEngine.EstimatedEndReason> EstimateEnd;

        /// <summary>
        /// Update the estimate info.
        /// </summary>
        public void UpdateEstimateInfo()
        {
            // Takes a snapshot of the engine's four totals. The properties keep these values until
            // the next call, whatever the engine does afterwards.
            this.TravelingLength = this.Engine.TravelingLength;
            this.CuttingLength = this.Engine.CuttingLength;
            this.ProcessTime = this.Engine.EstimatedProcessTime;
            this.CuttingTime = this.Engine.EstimatedCuttingTime;

            // Once the totals are copied, the channel's motion monitor is stopped.
            this.Channel.MotionMonitor.Stop();
        }

        private string GetRecords()
        {
            StringBuilder builder = new StringBuilder();
            string template = "\t{0}[{1}]--Time:{2},Distance:{3}\n";

            foreach (StopActionRecord record in this.Engine.GetExceedLimitRecordsInfo())
            {
                builder.AppendFormat(template,
                    record.Line.DisplayText,
                    record.Line.DisplayLineNo,
                    record.TotalTime,
                    record.TotalDistance);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Same format as GetRecords, but it reads the engine's over-limit records instead of the
        /// exceed-limit ones.
        /// </summary>
        private string GetOverLimitRecords()
        {
            StringBuilder builder = new StringBuilder();
            string template = "\t{0}[{1}]--Time:{2},Distance:{3}\n";

            foreach (StopActionRecord record in this.Engine.GetOverLimitRecordsInfo())
            {
                builder.AppendFormat(template,
                    record.Line.DisplayText,
                    record.Line.DisplayLineNo,
                    record.TotalTime,
                    record.TotalDistance);
            }

            return builder.ToString();
        }


        /// <summary>
        /// set the stop estimate.
        /// </summary>
        public Boolean Stop
        {
            // Write-only trigger: assigning true calls StopEstimate, while assigning false does
            // nothing.
            set { if (value) { this.StopEstimate(); } }
        }
        #endregion

        #region propertys - Estimate Infomations

        /// <summary>
        /// 获取行程长度
        /// </summary>
        public double TravelingLength
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取切削长度
        /// </summary>
        public double CuttingLength
        {
            get;
            private set;
        }

        /// <summary>
        /// 处理时间
        /// </summary>
        public double ProcessTime
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取或者设置切削时间
        /// </summary>
        public double CuttingTime
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取最后一次产生的错误信息.
        /// </summary>
        public string LastError
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the records of the file's executing.
        /// </summary>
        public string Records
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the records of the file's executing with overlimit.
        /// </summary>
        public string ExceedLimitRecords
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取估时的状态
        /// </summary>
        public EstimateEngine.EstimateState Status
        {
            // Returns Free as a constant and does not read Engine.EngineState.
            get { return EstimateEngine.EstimateState.Free; }
        }

        /// <summary>
        /// Gets the end reason of the estimate.
        /// </summary>
        public EstimateEngine.EstimatedEndReason EndReason
        {
            // Returns StopForever as a constant, whatever reason the engine actually ended with.
            get { return EstimateEngine.EstimatedEndReason.StopForever; }
        }

        #endregion


        #region IDisposable 成员

        /// <summary>
        /// Dispose the object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Tells the garbage collector that this object needs no finalizer run after an
            // explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// release resoureces
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // A second call returns here, so the engine is not stopped again and Disposed handlers
            // are not raised twice.
            if (this.disposed) return;

            if (disposing)
            {
                try
                {
                    // An engine that is not Free is stopped with StopForever. Any exception from
                    // the state check or the stop is swallowed, so disposal still raises Disposed
                    // and sets the flag.
                    if (this.Engine.EngineState != EstimateEngine.EstimateState.Free)
                    {
                        this.Engine.StopEstimate(EstimateEngine.EstimatedEndReason.StopForever);
                    }
                }
                catch (Exception)
                {
                }

                // The handler is copied to a local so that the null check and the invoke act on
                // the same delegate, even if a subscriber is added or removed in between.
                var handler = this.disposedHandler;
                handler?.Invoke(this, EventArgs.Empty);
            }

            //释放本身资源
            this.disposed = true;
        }
        #endregion
    }
}
