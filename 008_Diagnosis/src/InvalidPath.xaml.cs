/*
 * Code-behind for a view that selects one of three checking modes and periodically refreshes its
 * view model. The constructor checks the radio button that matches InvalidTracker.Switch. Show and
 * UnShow attach and detach the refresh from GeneralTimer's Tick, and each click passes its mode
 * value to the view model's SetSwitch.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Diagnosis.Util;
using Bravevia.Phoenix.Framework;

namespace Diagnosis
{
    public partial class InvalidPath : CustomControl
    {
        /// <summary>
        /// These values are compared with InvalidTracker.Switch and passed to SetSwitch, so they
        /// must match the values that Switch uses.
        /// </summary>
        private const uint NO_CHECK = 0;
        private const uint CHECK = 1;
        private const uint CHECK_WITH_THRESHOLD = 2;

        private InvalidPathViewModel viewModel = new InvalidPathViewModel();

        public InvalidPath()
        {
            this.DataContext = viewModel;
            InitializeComponent();
            // A Switch value other than these three leaves every button unchecked.
            if (InvalidTracker.Switch == NO_CHECK)
            {
                this.noCheck.IsChecked = true;
            }
            else if (InvalidTracker.Switch == CHECK)
            {
                this.check.IsChecked = true;
            }
            else if (InvalidTracker.Switch == CHECK_WITH_THRESHOLD)
            {
                this.checkWithThreshold.IsChecked = true;
            }
        }

        public override void Show()
        {
            // Calls must pair with UnShow; two Show calls subscribe Refresh twice, so it runs
            // twice per tick.
            GeneralTimer.Instance.Tick += Refresh;
        }

        public override void UnShow()
        {
            GeneralTimer.Instance.Tick -= Refresh;
        }

        private void Refresh(object s, EventArgs e)
        {
            // Queues the refresh on this control's dispatcher without waiting, so the timer's
            // caller is not blocked.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.viewModel.RefreshData();
            }), null);
        }

        private void NoCheck_Click(object sender, RoutedEventArgs e)
        {
            viewModel.SetSwitch(NO_CHECK);
        }

        private void Check_Click(object sender, RoutedEventArgs e)
        {
            viewModel.SetSwitch(CHECK);
        }

        private void CheckWithThreshold_Click(object sender, RoutedEventArgs e)
        {
            viewModel.SetSwitch(CHECK_WITH_THRESHOLD);
        }
    }
}
