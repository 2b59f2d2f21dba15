/*
 * Static event handlers that connect trial-run buttons to AppService.TrialRunTarget, with the
 * servo axis read from each sender's Tag. Controls register and unregister themselves. The first
 * registration enables trial run and reads each axis state in the foreground, and removing the
 * last one turns servos off, disables trial run and returns the reads to the background. Jog and
 * step handlers go through ExecuteTrialRun. If the axis is moving, it stops the axis and waits 350
 * ms before starting the new move, and StopTrialRun can cancel that wait through a per-axis token
 * source. Blocking target calls run in Task.Run so the UI thread stays free.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    public static class TrialRunControlHelper
    {
        /// <summary>
        /// True while trial run is switched on for the registered controls, so CheckMonitorStatus
        /// reacts only to the count moving from 0 to 1 or from 1 to 0.
        /// </summary>
        private static bool allowMonitor = false;

        /// <summary>
        /// Registering the same control twice still counts once, so one RemoveControl call is
        /// enough to release it.
        /// </summary>
        private static HashSet<Control> controls = new HashSet<Control>();

        public static void AddControl(Control control)
        {
            if (control != null)
            {
                controls.Add(control);
                CheckMonitorStatus();
            }
        }

        public static void RemoveControl(Control control)
        {
            if (control != null)
            {
                controls.Remove(control);
                CheckMonitorStatus();
            }
        }

        private static void CheckMonitorStatus()
        {
            // Only the first registration acts here. Later additions find allowMonitor already
            // true and do nothing.
            if (!allowMonitor && controls.Count > 0)
            {
                allowMonitor = true;
                AppService.TrialRunTarget.EnableTrialRun(true);

                foreach (var axis in AppService.Driver.ServoAxes)
                {
                    AppService.TrialRunTarget.ReadTrialRunState(axis, ExecuteMode.Foreground, out _);
                    AppService.TrialRunTarget.ReadServoStatus(axis, ExecuteMode.Foreground, out _);
                }
            }
            else if (allowMonitor && controls.Count == 0)
            {
                // The servos are turned off before trial run is disabled, and then polling of
                // state and status moves back to background mode.
                allowMonitor = false;
                AppService.TrialRunTarget.TurnOffServo();
                AppService.TrialRunTarget.EnableTrialRun(false);

                foreach (var axis in AppService.Driver.ServoAxes)
                {
                    AppService.TrialRunTarget.ReadTrialRunState(axis, ExecuteMode.Background, out _);
                    AppService.TrialRunTarget.ReadServoStatus(axis, ExecuteMode.Background, out _);
                }
            }
        }

        public static async void TurnOnServo(object sender, EventArgs e)
        {
            // Tag must hold a boxed byte. Unboxing a boxed int, for example, throws instead of
            // converting.
            var axis = (byte)(sender as Control).Tag;
            // An external enable and an active alarm each block the servo from turning on, and
            // each shows its own message before any call to the target is made.
            if (!AppService.TrialRunTarget.CanTurnOnServo(axis))
            {
                TaskDialogEx.Error(Lang.GetText("external enable detected"));
                return;
            }

            if (AppService.AlarmTarget.HasAlarm(axis))
            {
                TaskDialogEx.Error(Lang.GetText("Prompt for troubleshooting alarms"));
                return;
            }

            // The call runs on a thread-pool thread, and an error is shown only when it returns
            // false.
            if (!await Task.Run(() => AppService.TrialRunTarget.TurnOnServo(axis)))
            {
                TaskDialogEx.Error(Lang.GetText("turn on servo", Lang.Status.失败));
                return;
            }
        }

        public static async void TurnOffServo(object sender, EventArgs e)
        {
            var axis = (byte)(sender as Control).Tag;
            if (!await Task.Run(() => AppService.TrialRunTarget.TurnOffServo(axis)))
            {
                TaskDialogEx.Error(Lang.GetText("turn off servo", Lang.Status.失败));
                return;
            }
        }

        public static async void ClearPositionRange(object sender, EventArgs e)
        {
            // The limits are cleared only if the user confirms with Ok. Cancel leaves them
            // unchanged.
            if (eTaskDialogResult.Ok == TaskDialogEx.Info(Lang.GetText("Prompt before clearing the limit"), eTaskDialogButton.Ok | eTaskDialogButton.Cancel))
            {
                var axis = (byte)(sender as Control).Tag;
                if (!await Task.Run(() => AppService.TrialRunTarget.ResetPositionRange(axis)))
                {
                    TaskDialogEx.Error(Lang.GetText("clear limit", Lang.Status.失败));
                    return;
                }
            }
        }

        public static async void JogPositiveRange(object sender, EventArgs e)
        {
            await ExecuteTrialRun(AppService.TrialRunTarget.JogTrialRunRange, (byte)(sender as Control).Tag, true);
        }

        /// <summary>
        /// Direction is left at its default false, so this handler and the other Native handlers
        /// move the axis in the opposite direction to the Positive ones.
        /// </summary>
        public static async void JogNativeRange(object sender, MouseEventArgs e)
        {
            await ExecuteTrialRun(AppService.TrialRunTarget.JogTrialRunRange, (byte)(sender as Control).Tag);
        }

        public static async void JogPositive(object sender, EventArgs e)
        {
            await ExecuteTrialRun(AppService.TrialRunTarget.JogTrialRun, (byte)(sender as Control).Tag, true);
        }

        public static async void JogNative(object sender, EventArgs e)
        {
            await ExecuteTrialRun(AppService.TrialRunTarget.JogTrialRun, (byte)(sender as Control).Tag);
        }

        public static async void StepPositive(object sender, EventArgs e)
        {
            await ExecuteTrialRun(AppService.TrialRunTarget.StepTrialRun, (byte)(sender as Control).Tag, true);
        }

        public static async void StepNative(object sender, EventArgs e)
        {
            await ExecuteTrialRun(AppService.TrialRunTarget.StepTrialRun, (byte)(sender as Control).Tag);
        }

        public static async void StepKeepPositive(object sender, EventArgs e)
        {
            await ExecuteTrialRun(AppService.TrialRunTarget.StepKeepTrialRun, (byte)(sender as Control).Tag, true);
        }

        public static async void StepKeepNative(object sender, EventArgs e)
        {
            await ExecuteTrialRun(AppService.TrialRunTarget.StepKeepTrialRun, (byte)(sender as Control).Tag);
        }

        private static readonly Dictionary<byte, CancellationTokenSource> tokenSources = new Dictionary<byte, CancellationTokenSource>();

        /// <summary>
        /// The method returns false without moving when the internal servo is off, or when a stop
        /// cancels the pause that follows stopping a running move. Otherwise it returns func's own
        /// result.
        /// </summary>
        private static async Task<bool> ExecuteTrialRun(Func<byte, bool, bool> func, byte axis, bool direction = false)
        {
            if (!AppService.TrialRunTarget.IsInternalServoOn(axis))
            {
                LogHelper.Error(Lang.GetText("internal enable not opened"));
                return false;
            }

            if (AppService.TrialRunTarget.IsMoving[axis])
            {
                var t = await Task.Run(() => AppService.TrialRunTarget.StopTrialRun(axis));

                try
                {
                    // A fresh token source is stored for this axis before the wait. Example: a jog
                    // arrives while the axis moves, so the axis is stopped and a 350 ms pause
                    // begins. If StopTrialRun fires 100 ms later, the delay throws, and the new
                    // move is never started.
                    await Task.Delay(350, (tokenSources[axis] = new CancellationTokenSource()).Token);
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
            }

            return await Task.Run(() => func(axis, direction));
        }

        public static async void PauseTrialRun(object sender, EventArgs e)
        {
            var axis = (byte)(sender as Control).Tag;
            // The returned flag is discarded, so a failed pause shows no message. The same holds
            // for continue and stop.
            var t = await Task.Run(() => AppService.TrialRunTarget.PauseTrialRun(axis));
        }

        public static async void ContinueTrialRun(object sender, EventArgs e)
        {
            var axis = (byte)(sender as Control).Tag;

            var t = await Task.Run(() => AppService.TrialRunTarget.ContinueTrialRun(axis));
        }

        public static async void StopTrialRun(object sender, EventArgs e)
        {
            var axis = (byte)(sender as Control).Tag;
            // Cancelling first ends any pending ExecuteTrialRun pause, so the motion queued behind
            // it does not start after this stop.
            TokenSourceCancel(axis);

            var t = await Task.Run(() => AppService.TrialRunTarget.StopTrialRun(axis));
        }

        private static void TokenSourceCancel(byte axis)
        {
            // The entry is set to null after cancelling, so a repeated stop does not cancel the
            // same source again.
            if (tokenSources.TryGetValue(axis, out var source) && source != null)
            {
                source.Cancel();
                tokenSources[axis] = null;
            }
        }
    }
}
