/*
 * Backs the details window for one log record. It holds the record for display along with the
 * window that shows it, and exposes commands that close that window or start dragging it. The
 * window passes itself in at construction, so both commands act on the window bound to this view
 * model.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Log.AddIn.Model;
using System.Windows;
using System.Windows.Input;

namespace Log.AddIn.ViewModel
{
    public class MoreLogInfoViewModel : ViewModelBase
    {
        public MoreLogInfoViewModel(Window baseWindow, LogModel log)
        {
            BaseWindow = baseWindow;
            this.Log = log;
        }

        private Window baseWindow;

        public Window BaseWindow
        {
            get { return baseWindow; }
            set { baseWindow = value; }
        }

        private LogModel log;

        public LogModel Log
        {
            get { return log; }
            set { log = value; }
        }

        private ICommand closeWindowCommand;

        public ICommand CloseWindowCommand
        {
            get { return closeWindowCommand ?? (closeWindowCommand = new RelayCommand(CloseWindow)); }
            set { closeWindowCommand = value; }
        }

        private ICommand drapCommand;

        public ICommand DrapCommand
        {
            get { return drapCommand ?? (drapCommand = new RelayCommand(DoDrap)); }
            set { drapCommand = value; }
        }

        private void InitParams()
        {
        }

        private void CloseWindow()
        {
            // Close is skipped when no window was supplied.
            if (BaseWindow != null)
            {
                BaseWindow.Close();
            }
        }

        private void DoDrap()
        {
            // Window.DragMove is only valid while the left mouse button is pressed, so this
            // command must be raised from a mouse-down input.
            BaseWindow.DragMove();
        }
    }
}
