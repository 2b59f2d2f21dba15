/*
 * Runs a motor function on one axis from a small dialog and reports how it ended. The start
 * handler checks for alarms and asks for confirmation. It then locks the controls and calls the
 * function's Start on a worker thread. After that it polls Monitor every 500 ms until a final
 * status arrives or a stop is requested, and then calls Stop. The stop button's Enabled flag is
 * the only shared stop signal: the stop click and form closing clear it, and the polling loop
 * reads it.
 */
namespace Bravevia.IMotion.UI
{
    using Data;
    using DevComponents.DotNetBar;
    using Lib;
    using Servo;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public class MotorPolarPosForm : MotorFuncExecuteForm
    {
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tblButtons;
        private ButtonX btnFinish;
        private ButtonX btnEEP;
        private ButtonX btnLastStep;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private TableLayoutPanel tableLayoutPanel3;
        private ButtonX btnStop;
        private ButtonX btnStart;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private TableLayoutPanel tblParams;
        private IContainer components = new Container();

        public MotorPolarPosForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Wires the step buttons and the parameter panel's size and child-control events. It then
        /// places tblParams in slot 1 of the inherited panels array before InitializeControl is
        /// called.
        /// </summary>
        public MotorPolarPosForm(MotorPolarPosFunc motorFunc, byte axis, Form associatedForm) : base(motorFunc, axis, associatedForm)
        {
            this.InitializeComponent();
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.btnEEP.Click += new EventHandler(this.btnEEP_Click);
            this.btnFinish.Click += new EventHandler(this.btnFinish_Click);
            this.btnLastStep.Click += new EventHandler(this.btnLastStep_Click);
            this.tblParams.SizeChanged += new EventHandler(this.ParamsPanel_SizeChanged);
            this.tblParams.ControlAdded += new ControlEventHandler(this.ParamsPanel_ControlChanged);
            this.tblParams.ControlRemoved += new ControlEventHandler(this.ParamsPanel_ControlChanged);

            this.panels[1] = this.tblParams;
            this.InitializeControl();
        }

        private void MotorPolarPosForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clearing btnStop makes a running poll loop in btnStart_Click take the stop branch on its
        /// next pass, so Stop is still sent after the form closes.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.btnStop.Enabled = false;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// An active alarm on this axis blocks the run with a prompt. Otherwise the user must press
        /// Ok before anything is sent to the drive.
        /// </summary>
        private async void btnStart_Click(object sender, EventArgs e)
        {
            if (AppService.AlarmTarget.HasAlarm(this.axis))
            {
                TaskDialogEx.Info(Lang.GetFormatText("Prompt for troubleshooting alarms", this.motorFunc.Name));
            }
            else if (TaskDialogEx.Info(Lang.GetText("Prompt before motor operation execution"), eTaskDialogButton.Ok | eTaskDialogButton.Cancel) == eTaskDialogResult.Ok)
            {
                // Locks every control, including Stop, so a second run cannot start and parameters
                // cannot change mid-run. Stop is re-enabled below only for CanStop.
                this.tblButtons.Enabled = this.tblParams.Enabled = this.btnStart.Enabled = this.btnStop.Enabled = false;
                string message = string.Empty;
                // Start runs on the thread pool so the UI thread stays responsive while the drive
                // prepares.
                MotorFuncPrepareStatus prepareStatus = await Task.Run(() => motorFunc.Start(axis));
                switch (prepareStatus)
                {
                    case MotorFuncPrepareStatus.NotStart:
                        message = Lang.GetText(motorFunc.Name, Lang.Status.cancel);
                        break;
                    case MotorFuncPrepareStatus.RestartDriver:
                        message = Lang.GetText("Please restart the drive before executing");
                        break;
                    default:
                        if (prepareStatus == MotorFuncPrepareStatus.Errored)
                        {
                            message = Lang.GetText(motorFunc.Name, Lang.Status.error);
                        }
                        else
                        {
                            // Only CanStop enables the stop button. Any other status leaves it
                            // disabled, so the loop below ends on its first pass with the stop
                            // message.
                            if (prepareStatus == MotorFuncPrepareStatus.CanStop)
                            {
                                btnStop.Enabled = true;
                            }
                            bool monitoring = true;
                            while (monitoring)
                            {
                                // A disabled stop button means stop was requested, either by
                                // btnStop_Click or OnFormClosed.
                                if (!this.btnStop.Enabled)
                                {
                                    message = Lang.GetText(motorFunc.Name, Lang.Status.stop);
                                    break;
                                }
                                // Any status other than the three final ones counts as still
                                // running. For example, a run that stays in progress for 3 seconds
                                // is polled about six times.
                                switch (await Task.Run(() => motorFunc.Monitor(axis)))
                                {
                                    case MotorFuncExecuteStatus.Finished:
                                        message = Lang.GetText(motorFunc.Name, Lang.Status.Success);
                                        monitoring = false;
                                        break;
                                    case MotorFuncExecuteStatus.Errored:
                                        message = Lang.GetText(motorFunc.Name, Lang.Status.error);
                                        monitoring = false;
                                        break;
                                    case MotorFuncExecuteStatus.Overline:
                                        message = Lang.GetText(motorFunc.Name, Lang.Status.overline);
                                        monitoring = false;
                                        break;
                                    default:
                                        await Task.Delay(500);
                                        break;
                                }
                            }
                        }
                        // Reached after every successful Start, whatever the outcome, so the drive
                        // is always told to stop before the controls unlock.
                        this.btnStop.Enabled = false;
                        await Task.Run(() => motorFunc.Stop(axis));
                        break;
                }
                // Unlocks the controls and shows the message picked by whichever branch ran.
                this.btnStop.Enabled = false;
                this.btnStart.Enabled = this.tblParams.Enabled = this.tblButtons.Enabled = true;
                TaskDialogEx.Info(message);
            }
        }

        /// <summary>
        /// The motor is not stopped here. The poll loop sees the cleared flag within one 500 ms
        /// cycle and then calls Stop.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            this.btnStop.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer table stacks the start/stop group in row 0, the parameter group in row 1 and
        /// the step buttons in row 2. Text and sizes come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(MotorPolarPosForm));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tblButtons = new TableLayoutPanel();
            this.btnFinish = new ButtonX();
            this.btnEEP = new ButtonX();
            this.btnLastStep = new ButtonX();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.btnStop = new ButtonX();
            this.btnStart = new ButtonX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tblParams = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tblButtons.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tblButtons, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupPanel1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            manager.ApplyResources(this.tblButtons, "tblButtons");
            this.tblButtons.Controls.Add(this.btnFinish, 2, 0);
            this.tblButtons.Controls.Add(this.btnEEP, 1, 0);
            this.tblButtons.Controls.Add(this.btnLastStep, 0, 0);
            this.tblButtons.Name = "tblButtons";
            manager.ApplyResources(this.btnFinish, "btnFinish");
            this.btnFinish.AccessibleRole = AccessibleRole.PushButton;
            this.btnFinish.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Style = eDotNetBarStyle.StyleManagerControlled;
            manager.ApplyResources(this.btnEEP, "btnEEP");
            this.btnEEP.AccessibleRole = AccessibleRole.PushButton;
            this.btnEEP.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnEEP.Name = "btnEEP";
            this.btnEEP.Style = eDotNetBarStyle.StyleManagerControlled;
            manager.ApplyResources(this.btnLastStep, "btnLastStep");
            this.btnLastStep.AccessibleRole = AccessibleRole.PushButton;
            this.btnLastStep.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnLastStep.Name = "btnLastStep";
            this.btnLastStep.Style = eDotNetBarStyle.StyleManagerControlled;
            manager.ApplyResources(this.groupPanel3, "groupPanel3");
            this.groupPanel3.CanvasColor = SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.tableLayoutPanel3);
            this.groupPanel3.DisabledBackColor = Color.Empty;
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = eCornerType.Rounded;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel3.StyleMouseOver.CornerType = eCornerType.Square;
            manager.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackColor = Color.Transparent;
            this.tableLayoutPanel3.Controls.Add(this.btnStop, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnStart, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            manager.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.AccessibleRole = AccessibleRole.PushButton;
            this.btnStop.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnStop.Name = "btnStop";
            this.btnStop.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            manager.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.AccessibleRole = AccessibleRole.PushButton;
            this.btnStart.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnStart.Name = "btnStart";
            this.btnStart.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            manager.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.CanvasColor = SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.tblParams);
            this.groupPanel1.DisabledBackColor = Color.Empty;
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            manager.ApplyResources(this.tblParams, "tblParams");
            this.tblParams.BackColor = Color.Transparent;
            this.tblParams.Name = "tblParams";
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.FromArgb(194, 217, 247);
            base.Controls.Add(this.tableLayoutPanel1);
            base.MaximizeBox = false;
            base.Name = "MotorPolarPosForm";
            base.ShowIcon = false;
            base.Load += new EventHandler(this.MotorPolarPosForm_Load);
            base.Click += new EventHandler(this.MotorPolarPosForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tblButtons.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
