using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Bravevia.Phoenix.MotionControl.BusServo;

namespace Bravevia.Phoenix.UI.Controls.BusServo.ServoParameter
{
    /// <summary>
    /// The progress box of a servo parameter import / export / factory reset (the drive parameter pads show it while the
    /// action runs): it closes itself once no drive of the action is busy any more.
    /// </summary>
    public class ServoParamProgress : Window
    {
        private readonly Func<bool> isBusy;
        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };

        public ServoParamProgress(ServoManager servos, BackUpAction action)
            : this(action, () => servos.OfType<ServoServices>().Any(s => s.Param.IsBusy))
        {
        }

        public ServoParamProgress(ServoServices servo, BackUpAction action)
            : this(action, () => servo.Param.IsBusy)
        {
        }

        private ServoParamProgress(BackUpAction action, Func<bool> isBusy)
        {
            this.isBusy = isBusy;
            Title = action.ToString();
            Width = 320;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ShowInTaskbar = false;
            Content = new ProgressBar { IsIndeterminate = true, Height = 20, Margin = new Thickness(10) };
            timer.Tick += (s, e) =>
            {
                if (!this.isBusy())
                    Close();
            };
            Loaded += (s, e) => timer.Start();
            Closed += (s, e) => timer.Stop();
        }
    }
}
