using System;
using System.Windows.Forms;

namespace Bravevia.Phoenix.Framework
{
    public partial class STASynchronizationContext
    {
        private static readonly Lazy<STASynchronizationContext> instance = new Lazy<STASynchronizationContext>(() => new STASynchronizationContext());

        /// <summary>
        /// The shared STA context that boot scripts run on.
        /// </summary>
        public static STASynchronizationContext Instance => instance.Value;
    }

    public partial class ExceptionInfo
    {
        /// <summary>
        /// The window the message box of this exception belongs to; null for none.
        /// </summary>
        public IWin32Window OwnerWindow { get; set; }

        /// <summary>
        /// Runs action on the owner window's thread when it has one; a failure inside action is
        /// written to the log instead of being thrown again.
        /// </summary>
        public void SafeInvoke(Action action)
        {
            try
            {
                var control = OwnerWindow as Control;
                if (control != null && control.InvokeRequired)
                    control.Invoke(action);
                else
                    action();
            }
            catch (Exception e)
            {
                LogService.Log.Error(e.ToString(), "Framework");
            }
        }
    }

    public partial class HiPerfTimer : IDisposable
    {
        public void Reset()
        {
            start = stop = 0;
        }

        /// <summary>
        /// The counter holds no native resource; disposing only resets it.
        /// </summary>
        public void Dispose()
        {
            Reset();
        }
    }
}
