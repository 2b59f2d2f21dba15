/*
 * Base form for firmware upgrades: subclasses supply the target, the firmware queue, the status
 * label, the progress bar and the per-firmware hooks. Upgrade checks the queue and disables
 * controls. In Normal mode it asks the user to confirm and soft-resets the device before flashing.
 * It then flashes each queued firmware on a worker thread, with BeforeUpgrade and AfterUpgrade
 * hooks around each one. Progress events from AppService.FirmwareTarget are marshalled to the UI
 * thread and shown, and a Complete event leads to AskForReboot. Three flags coordinate Upgrade,
 * AskForReboot and OnFormClosing so that a restart is offered only once, after the last firmware.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 固件升级窗体
    /// </summary>
    public class UpgradeFirmwareForm : BusinessForm, IReserveModeChanged
    {
        /// <summary>
        /// False while a firmware is being flashed. Set true once the queue is empty after an
        /// upgrade, and in the finally block. AskForReboot offers a restart only when this is true.
        /// </summary>
        private bool lastfirmware = false;
        /// <summary>
        /// Set while AskForReboot is handling a Complete event, so a second Complete event arriving
        /// meanwhile does not open another prompt.
        /// </summary>
        private bool tobereboot = false;
        /// <summary>
        /// True only while the restart chosen in AskForReboot is running. OnFormClosing checks it
        /// so it does not issue its own reset at the same time.
        /// </summary>
        private bool rebooting = false;
        private readonly LabelX statusLabel;
        private readonly ProgressBarX progressBar;
        private IContainer components;

        /// <summary>
        /// The base returns null, but Upgrade reads target.Driver directly, so any subclass that
        /// calls Upgrade must override this.
        /// </summary>
        protected virtual FirmwareTarget target => null;

        protected virtual LabelX GetStatusLabel() => statusLabel;

        protected virtual ProgressBarX GetProgressBar() => progressBar;

        public DriverMode ReserveDriverMode => DriverMode.Normal | DriverMode.BootLoad | DriverMode.Upgrading;

        public UpgradeFirmwareForm()
        {
            InitializeComponent();
        }

        protected async Task Upgrade()
        {
            try
            {
                var firmwares = GetFirmwares();

                // Rejects a null queue, or one in which no entry has non-empty FileData. One
                // usable file is enough to pass, even if other entries are empty.
                if (firmwares == null || firmwares.Count(p => p.FileData != null && p.FileData.Length > 0) == 0)
                {
                    TaskDialogEx.Info(Lang.GetText("Prompt when selecting firmware file error"));
                    return;
                }

                // The finally block re-enables controls on every exit, including the early returns
                // below.
                this.SetControlEnabled(false);

                // Exact equality: a combined mode such as Normal|Upgrading skips the confirmation
                // and reset and goes straight to flashing.
                if (target.Driver.Mode == DriverMode.Normal)
                {
                    if (TaskDialogEx.Info(Lang.GetText("Prompt before firmware upgrade"), eTaskDialogButton.Yes | eTaskDialogButton.No) != eTaskDialogResult.Yes)
                    {
                        return;
                    }

                    if (!target.ResetSoftware(true))
                    {
                        TaskDialogEx.Info(Lang.GetText("Prompt after soft restart failure"));
                        return;
                    }

                    await Task.Delay(1000);
                }

                // With two firmwares queued, lastfirmware stays false after the first upgrade,
                // because one is left. It becomes true after the second upgrade.
                while (firmwares.Count > 0)
                {
                    lastfirmware = false;

                    var firmware = firmwares.Dequeue();

                    this.BeforeUpgrade(firmware, firmwares);

                    // Runs the blocking upgrade off the UI thread. Progress comes back through the
                    // FirmwareUpgrading event.
                    var result = await Task.Run(() => target.Upgrade(firmware));

                    this.AfterUpgrade(result, firmware, firmwares);

                    lastfirmware = firmwares.Count == 0;
                }
            }
            catch (Exception ex) { this.GetStatusLabel().Text = ex.GetBaseMessage(); LogHelper.Error(Lang.GetText("upgrade firmware", Lang.Status.failed), ex.GetChainMessage(), LogLevel.High); }
            finally { this.lastfirmware = true; this.SetControlEnabled(true); }
        }

        /// <summary>
        /// Hook called before each flash. It receives the remaining queue, not including the
        /// current firmware.
        /// </summary>
        protected virtual void BeforeUpgrade(Firmware firmware, Queue<Firmware> firmwares)
        {

        }

        /// <summary>
        /// Hook called with the upgrade result after each flash, again with the remaining queue.
        /// </summary>
        protected virtual void AfterUpgrade(bool result, Firmware firmware, Queue<Firmware> firmwares)
        {

        }

        /// <summary>
        /// The base returns an empty queue, so Upgrade stops at the file check unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual Queue<Firmware> GetFirmwares()
        {
            return new Queue<Firmware>();
        }

        protected virtual void SetControlEnabled(bool enabled)
        {

        }

        /// <summary>
        /// Builds the label as the status description, followed by the message in parentheses only
        /// when the message is non-empty.
        /// </summary>
        protected void ShowProgress(UpgradeProgress progress)
        {
            this.GetStatusLabel().Text = $"{progress.Status.GetDescription()}{(!string.IsNullOrEmpty(progress.Message) ? $" ({progress.Message})" : null)}";

            switch (progress.Status)
            {
                case UpgradeStatus.Erase:
                case UpgradeStatus.Write:
                    {
                        // Erase and Write share one bar, so the value restarts for each phase. The
                        // fractional progress is truncated to int.
                        this.GetProgressBar().Value = (int)progress.Progress;
                        this.GetProgressBar().Text = $"{GetProgressBar().Value}%";
                        break;
                    }

                case UpgradeStatus.Complete:
                    {
                        this.GetProgressBar().Value = 100;
                        this.GetProgressBar().Text = $"100%";

                        // Called without await, so ShowProgress returns before the reboot prompt
                        // appears.
                        this.AskForReboot();

                        break;
                    }
            }
        }

        protected async Task AskForReboot()
        {
            // After the wait, the check below reads lastfirmware, which Upgrade sets only after
            // target.Upgrade returns for the final queued firmware.
            await Task.Delay(1000);

            // A Complete event for an earlier firmware finds lastfirmware false and does nothing.
            if (this.lastfirmware && this.tobereboot == false)
            {
                this.tobereboot = true;

                if (this.rebooting == false)
                {
                    if (TaskDialogEx.Info(Lang.GetText("Prompt after firmware upgrade is completed"), eTaskDialogButton.Yes | eTaskDialogButton.No) == eTaskDialogResult.Yes)
                    {
                        rebooting = true;

                        // Runs the restart off the UI thread. rebooting stays true until the
                        // restart call returns.
                        if (await Task.Run(() => target.ResetSoftware(false)))
                        {
                            TaskDialogEx.Info(Lang.GetText("Prompt after successful soft restart"));
                        }
                        else
                        {
                            TaskDialogEx.Info(Lang.GetText("Prompt after soft restart failure"));
                        }

                        rebooting = false;
                    }
                }

                // Cleared whether the user accepted or declined, so a later upgrade can prompt
                // again.
                this.tobereboot = false;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (AppService.FirmwareTarget != null)
            {
                // Removing the handler before adding it keeps it subscribed once, even if the
                // handle is created again.
                AppService.FirmwareTarget.FirmwareUpgrading -= FirmwareTarget_OnFirmwareProgressChanged;
                AppService.FirmwareTarget.FirmwareUpgrading += FirmwareTarget_OnFirmwareProgressChanged;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            if (AppService.FirmwareTarget != null)
            {
                AppService.FirmwareTarget.FirmwareUpgrading -= FirmwareTarget_OnFirmwareProgressChanged;
            }
        }

        private void FirmwareTarget_OnFirmwareProgressChanged(object sender, UpgradeProgress progress)
        {
            // The event comes from the upgrade worker thread. Invoke runs ShowProgress on the UI
            // thread and waits for it to finish.
            if (this.IsHandleCreated)
            {
                this.Invoke(new Action(() => this.ShowProgress(progress)));
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                if (this.target != null && this.target.Driver.IsOpen)
                {
                    if (this.target.Driver.Mode.HasFlag(DriverMode.Upgrading))
                    {
                        // During an upgrade, choosing Cancel keeps the form open and choosing Ok
                        // lets it close.
                        e.Cancel = TaskDialogEx.Info(Lang.GetText("Prompt when closing window during firmware upgrade"), eTaskDialogButton.Ok | eTaskDialogButton.Cancel) == eTaskDialogResult.Cancel;
                    }
                    else
                    {
                        // The form leaves bootloader mode through a soft reset only when it is
                        // visible, not already rebooting, in exactly BootLoad mode, and closed by
                        // the user. A Tag of Disconnect skips the reset.
                        var isCloseForm = this.Visible && this.rebooting == false && this.target.Driver.Mode == DriverMode.BootLoad && e.CloseReason == CloseReason.UserClosing && !(this.Tag is FormCloseReason reason && reason == FormCloseReason.Disconnect);

                        if (isCloseForm)
                        {
                            TaskDialogEx.Info(Lang.GetText("Prompt when closing firmware upgrade window in boot mode"));

                            if (target.ResetSoftware(false))
                            {
                                TaskDialogEx.Info(Lang.GetText("Prompt after successful soft restart"));
                            }
                            else
                            {
                                TaskDialogEx.Info(Lang.GetText("Prompt after soft restart failure"));
                            }
                        }
                    }

                }
            }
            finally
            {
                // The base call sits in finally, so the close proceeds even if the checks above
                // throw.
                base.OnFormClosing(e);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FirmwareUpdateForm
            // 
            this.ClientSize = new System.Drawing.Size(535, 328);
            this.Name = "FirmwareUpdateForm";
            this.Text = "固件升级";
            this.Load += new System.EventHandler(this.FirmwareUpdateForm_Load);
            this.ResumeLayout(false);

        }

        private void FirmwareUpdateForm_Load(object sender, EventArgs e)
        {

        }
    }
}
