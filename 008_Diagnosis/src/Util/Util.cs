using System;
using System.Windows.Input;

namespace Diagnosis.Util
{
    /// <summary>The shared refresh timer of the diagnosis pages (500 ms), started and disposed by MainWindows.</summary>
    public class GeneralTimer : IDisposable
    {
        private static GeneralTimer instance;
        private System.Threading.Timer timer;

        public static GeneralTimer Instance
        {
            get { return instance ?? (instance = new GeneralTimer()); }
        }

        public int Interval { get; set; } = 500;

        public event EventHandler Tick;

        public void Start()
        {
            if (timer == null)
                timer = new System.Threading.Timer(o => Tick?.Invoke(this, EventArgs.Empty), null, Interval, Interval);
        }

        /// <summary>Stops the timer; the next Instance is a new timer without handlers.</summary>
        public void Dispose()
        {
            timer?.Dispose();
            timer = null;
            if (instance == this)
                instance = null;
        }
    }

    /// <summary>A command that runs an action (always executable).</summary>
    public class RelyCommand : ICommand
    {
        private readonly Action<object> invokeMethod;

        public RelyCommand(Action<object> invokeMethod)
        {
            this.invokeMethod = invokeMethod;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            invokeMethod(parameter);
        }
    }
}
