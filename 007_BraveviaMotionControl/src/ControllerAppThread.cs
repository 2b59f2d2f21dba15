/*
 * Runs a background thread with a Windows Forms message loop that the controller apps use as their
 * shared execution context. The constructor blocks until the thread has published its
 * SynchronizationContext. A 20 ms Forms timer on the same thread raises TimerEvent, and handlers
 * are added through Send so subscription also happens on that thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Bravevia.MotionControl
{
    class ControllerAppThread
    {
        Thread appThread;
        
        System.Windows.Forms.Timer timer;

        internal SynchronizationContext appSynchronizationContext;

        public ControllerAppThread()
        {
            appThread = new Thread(new ParameterizedThreadStart(OnAppThread));
            appThread.IsBackground = true;
            appThread.Name = "ControllerAppThread";
            appThread.Priority = ThreadPriority.Highest;
            appThread.Start();

            // Spins until OnAppThread has assigned the context, so callers never see it null.
            while (appSynchronizationContext == null)
            {
                Thread.Sleep(1);
            }
        }

        public void ThreadStop()
        {
            // Stops only the timer; the message loop started by Application.Run keeps serving Send
            // calls.
            timer.Stop();
        }

        public event EventHandler<EventArgs> TimerEvent;

        public void AddEventOnTimer(EventHandler<EventArgs> event_)
        {
            SendOrPostCallback send = new SendOrPostCallback((_event) =>
            {
                TimerEvent += event_;
            });
            appSynchronizationContext.Send(send, null);
        }

        private void OnAppThread(Object state)
        {
            appSynchronizationContext = new WindowsFormsSynchronizationContext();

            timer = new System.Windows.Forms.Timer();
            timer.Interval = 20;
            timer.Tick += new EventHandler((source, e) =>
                TimerEvent?.Invoke(source,e));
            timer.Start();
            Application.Run();
        }
    }
}
