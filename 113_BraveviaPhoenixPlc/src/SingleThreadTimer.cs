/*
 * A timer that raises Tick from a single long-running task, waiting Interval milliseconds between
 * ticks. Stop signals a reset event and cancels a token. The loop in Run ends when the wait is
 * signalled or cancellation is seen, and Start can later run it again on a fresh task. An
 * exception from a Tick handler ends the loop and is handed to the PLC executer.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.Plc
{
    class SingleThreadTimer : IDisposable
    {
        #region Fields

        /// <summary>
        /// The task is created in the constructor, and Start creates a new one once a stopped task
        /// has ended.
        /// </summary>
        protected Task threadTask = null;
        /// <summary>
        /// Signalled by Stop so the wait in Run returns at once instead of waiting out the
        /// interval; reset in Start before a restart.
        /// </summary>
        protected ManualResetEvent stopEvent = null;
        /// <summary>
        /// Cancelled by Stop and checked at the top of each pass of the loop in Run.
        /// </summary>
        protected CancellationTokenSource cancelTokenSource = null;
        bool isDisposed = false;
        #endregion

        #region Ctor

        public SingleThreadTimer() : this(20) { }

        public SingleThreadTimer(int interval)
        {
            Interval = interval;

            stopEvent = new ManualResetEvent(false);

            cancelTokenSource = new CancellationTokenSource();

            // LongRunning asks the scheduler for a dedicated thread rather than a pool thread,
            // since Run blocks for the timer's whole running time.
            threadTask = new Task(Run, cancelTokenSource.Token,
                 TaskCreationOptions.LongRunning);
        }

        #endregion

        #region Properties
        int interval = 20;
        public int Interval //milliseconds
        {
            get { return interval; }
            set
            {
                if (interval <= 0 || interval > int.MaxValue)
                {
                    throw new ArgumentOutOfRangeException();
                }

                interval = value;
            }
        }

        /// <summary>
        /// True only between the start and end of Run; Stop uses it to decide whether to wait for
        /// the task.
        /// </summary>
        public bool IsEnabled { get; private set; }
        #endregion

        #region Events
        public event EventHandler Tick;

        #endregion

        #region Publics

        public void Start()
        {
            // IsEnabled is set inside Run, so the task status is checked as well; a task that has
            // been started and not yet ended is not started again.
            if (IsEnabled || (threadTask.Status != TaskStatus.Created && !threadTask.IsCompleted)) return;
            // After Stop the ended task is replaced, so the timer ticks again.
            if (threadTask.IsCompleted)
            {
                stopEvent.Reset();
                cancelTokenSource.Dispose();
                cancelTokenSource = new CancellationTokenSource();
                threadTask = new Task(Run, cancelTokenSource.Token, TaskCreationOptions.LongRunning);
            }
            threadTask.Start();
        }

        public void Stop()
        {
            if (stopEvent != null)
                stopEvent.Set();

            if (cancelTokenSource?.IsCancellationRequested == false)
                cancelTokenSource.Cancel();

            // Waits at most 50 ms for Run to end and only logs if it has not, so Stop never blocks
            // longer than that.
            if (IsEnabled)
                if (!threadTask.Wait(50))
                    PLC.Write("Inner", "Timed out waiting for SingleThreadTimer to stop.");
        }

        #endregion

        #region Methods

        void Run()
        {
            try
            {
                IsEnabled = true;

                while (!cancelTokenSource.IsCancellationRequested)
                {
                    // WaitOne returns true when Stop signals the event, ending the loop at once; a
                    // timeout means a full interval passed and it is time to tick.
                    if (stopEvent.WaitOne(Interval))
                    {
                        break;
                    }

                    // Handlers get a null sender and null args and run on the timer's thread, so a
                    // slow handler delays the next tick by its own duration.
                    if (Tick != null)
                        Tick(null, null);
                }
            }
            catch (Exception ex)
            {
                PLCExecuter.Instance.OnPlcExceptionOccured(ex);
            }
            finally
            {
                IsEnabled = false;
            }
        }

        #endregion
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Releases the event, token source and task once. Errors are logged rather than thrown,
        /// and isDisposed is set even then, so a second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
                return;
            try
            {
                if (stopEvent != null)
                {
                    stopEvent.Dispose();
                    stopEvent = null;
                }
                if (cancelTokenSource != null)
                {
                    cancelTokenSource.Dispose();
                    cancelTokenSource = null;
                }
                if (threadTask != null)
                {
                    threadTask.Dispose();
                    threadTask = null;
                }

            }
            catch (Exception ex)
            {
                Log.Write("Inner", "SingleThreadTimer Dispose Exception:" + ex.Message);
            }
            finally
            {
                isDisposed = true;
            }
        }
    }
}
