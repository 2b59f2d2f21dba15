using System;
using System.Threading;
using System.Windows.Forms;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Framework;

namespace Startup
{
    /// <summary>
    /// The program's shell as the runtime sees it: work for the UI thread goes through the
    /// synchronization context of the thread that started the program, the major timer ticks there.
    /// The program runs its own message loop (WPF's App.Run), so Run does not start another.
    /// </summary>
    public class HostApplication : IApplication
    {
        private readonly SynchronizationContext context;
        private readonly Action shutdown;
        private readonly HostMajorTimer majorTimer;
        private Form mainForm;

        public HostApplication(SynchronizationContext context, Action shutdown)
        {
            this.context = context ?? new SynchronizationContext();
            this.shutdown = shutdown;
            majorTimer = new HostMajorTimer(this.context);
        }

        /// <summary>
        /// A hidden form on the UI thread, the owner and invoke target of the runtime's WinForms dialogs.
        /// </summary>
        public Form MainForm
        {
            get
            {
                if (mainForm == null)
                {
                    mainForm = new Form { ShowInTaskbar = false, Text = "MelroRix" };
                    var handle = mainForm.Handle;
                }
                return mainForm;
            }
        }

        public AbstractMajorTimer MajorTimer
        {
            get { return majorTimer; }
        }

        public void PostMajor(SendOrPostCallback d, object state)
        {
            context.Post(d, state);
        }

        public void SendMajor(SendOrPostCallback d, object state)
        {
            context.Send(d, state);
        }

        /// <summary>
        /// Starts the major timer; the message loop is the program's own.
        /// </summary>
        public void Run()
        {
            majorTimer.Start();
        }

        public void Shutdown()
        {
            majorTimer.Stop();
            shutdown?.Invoke();
        }
    }

    /// <summary>
    /// The major timer: Tick, InnerTick and IdleTick every Interval ms on the UI thread.
    /// </summary>
    public class HostMajorTimer : AbstractMajorTimer
    {
        private readonly SynchronizationContext context;
        private System.Threading.Timer timer;
        private int pending;

        public HostMajorTimer(SynchronizationContext context)
        {
            this.context = context;
            IsDiagnostic = false;
            Interval = 50;
        }

        public override void Start()
        {
            if (timer == null)
            {
                timer = new System.Threading.Timer(OnTimer, null, Interval, Interval);
            }
        }

        public override void Stop()
        {
            timer?.Dispose();
            timer = null;
        }

        private void OnTimer(object state)
        {
            // A tick still waiting for the UI thread is not queued twice.
            if (Interlocked.Exchange(ref pending, 1) == 1)
            {
                return;
            }
            context.Post(o =>
            {
                pending = 0;
                RaiseTick();
                RaiseInnerTick();
                RaiseIdleTick();
            }, null);
        }
    }

    /// <summary>
    /// The start's progress (state, text, percent) as trace lines; with -prompt they reach the console.
    /// </summary>
    public class StartupTrace : IStartupProcessExtension
    {
        public void StartupStateChanged(StartupState state)
        {
            System.Diagnostics.Trace.WriteLine("[Startup] " + state);
        }

        public void StartupApplicationUI(string info)
        {
            System.Diagnostics.Trace.WriteLine("[Startup] " + info);
        }

        public void StartupProcessChanged(string text, int progress)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("[Startup] {0} {1}%", text, progress));
        }
    }
}
