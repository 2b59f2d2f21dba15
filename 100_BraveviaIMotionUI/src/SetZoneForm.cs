/*
 * Lets the user jog each servo axis of the current driver to set a trial-run position range, then
 * either apply or reset that range and move on to the motion form. On load, each axis in
 * driver.ServoAxes gets three things: a tab, a row of status, servo and jog controls, and a row of
 * pulse readouts. All of them are bound to that axis's TrialRunStatus in trialRunStatus. While the
 * form is visible, timer1 polls the trial-run and alarm targets and writes into those status
 * objects, which drive the bindings; a newly raised alarm turns the servo off. Selecting a tab
 * rebinds the parameter grid to that axis's parameters.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.Data;
using W = Bravevia.IMotion.Lib;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Bravevia.IMotion.Config;

namespace Bravevia.IMotion.UI
{
    public partial class SetZoneForm : BusinessForm
    {
        /// <summary>
        /// Expression-bodied, so every use reads AppService.TrialRunTarget again, and driver
        /// follows whatever target is current at that moment.
        /// </summary>
        TrialRunTarget target => AppService.TrialRunTarget;
        Driver driver => target.Driver;
        /// <summary>
        /// Holds the splitter state for the Extra property when expandableSplitter1 does not exist;
        /// it is false when the constructor applies it.
        /// </summary>
        bool splitterExpanded = false;
        /// <summary>
        /// Keyed by axis number and filled only in SetZoneForm_Load, for the axes in
        /// driver.ServoAxes at that time; the bindings, timer1_Tick and the tab handler index it
        /// directly.
        /// </summary>
        Dictionary<byte, TrialRunStatus> trialRunStatus = new Dictionary<byte, TrialRunStatus>();

        public SetZoneForm()
        {
            AppService.GetTargets("TrialRun");
            InitializeComponent();
            dgvParams.AutoGenerateColumns = false;
            // The designer-made placeholder tabs, switch row and pulse rows are dropped; real ones
            // are built per axis at load.
            tabStripAxis.Tabs.Clear();
            panelSwitch.Controls.Clear();
            panelBoard.Controls.Clear();
            // panelPulseLabel is put back at row 0 as the header above the pulse columns, which is
            // why axis rows in panelBoard start at axis + 1.
            panelBoard.Controls.Add(panelPulseLabel, 1, 0);
            expandableSplitter1.Expanded = splitterExpanded;
        }

        private void SetZoneForm_Load(object sender, EventArgs e)
        {
            // The status object is created and subscribed before the three Init calls because each
            // of them binds controls to trialRunStatus[axis].
            driver.ServoAxes.ForEach(axis =>
            {
                trialRunStatus[axis] = new TrialRunStatus { Axis = axis };
                trialRunStatus[axis].PropertyChanged += Status_PropertyChanged;
                InitServoParameter(axis);
                InitServoSwitch(axis);
                InitServoBoard(axis);
            });
            // Runs once after all rows exist, so the form height covers every axis.
            ResizePanel();
        }

        /// <summary>
        /// Reacts only when HasAlarm is the changed property and its new value is true, switching
        /// the servo off through the trial-run target.
        /// </summary>
        private void Status_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is TrialRunStatus status && e.PropertyName == nameof(status.HasAlarm) && status.HasAlarm)
            {
                AppService.TrialRunTarget.TurnOffServo();
            }
        }


        /// <summary>
        /// 初始化轴悬挂页
        /// </summary>
        private void InitServoParameter(byte axis)
        {
            // Tag stores the axis as a byte so superTabStrip1_SelectedTabChanged can recover it
            // with a type pattern.
            SuperTabItem tabItem = new SuperTabItem
            {
                Text = axis.GetAxisName(),
                GlobalItem = false,
                Tag = axis
            };
            tabStripAxis.Tabs.Add(tabItem);
        }

        /// <summary>
        /// 初始化轴伺服开关
        /// </summary>
        private void InitServoSwitch(byte axis)
        {
            // Column advances left to right while the row is the axis number itself, giving per
            // axis: status label, axis name, servo on, servo off, jog +, jog −.
            int col = 0;

            LabelX labelSign = new LabelX
            {
                Anchor = AnchorStyles.Left,
                MinimumSize = new Size(45, 18),
                AutoSize = true
            };
            // Status text priority is alarm, then servo off, then running, then idle; e.g.
            // HasAlarm false, IsServoOn true, IsRunning false gives "idle". Bindings go into
            // components so they are disposed with the form.
            components.Add(new BindingEx2<TrialRunStatus, string>(labelSign, nameof(labelSign.Text), trialRunStatus[axis],
                p => p.HasAlarm ? W.Lang.GetText("alarm") : !p.IsServoOn ? W.Lang.GetText("servo off") : p.IsRunning ? W.Lang.GetText("running") : W.Lang.GetText("idle")));
            // Red on alarm, light green while running, otherwise transparent; alarm wins when both
            // hold.
            components.Add(new BindingEx2<TrialRunStatus, Color>(labelSign, nameof(labelSign.BackColor), trialRunStatus[axis],
                p => p.HasAlarm ? Color.Red : p.IsRunning ? Color.LightGreen : Color.Transparent));
            panelSwitch.Controls.Add(labelSign, col++, axis);

            LabelX labelAxis = new LabelX()
            {
                Text = axis.GetAxisName(),
                Anchor = AnchorStyles.Right,
                AutoSize = true,
            };
            panelSwitch.Controls.Add(labelAxis, col++, axis);

            ButtonX btnServoOn = new ButtonX()
            {
                Text = W.Lang.GetText("servo on"),
                Anchor = AnchorStyles.Right,
                Size = new Size(70, 35),
                ColorTable = eButtonColor.Orange,
                Tag = axis
            };
            // Servo on is offered only when there is no alarm and the servo is off, whereas servo
            // off stays enabled whenever the servo is on, alarm or not.
            components.Add(new BindingEx2<TrialRunStatus, bool>(btnServoOn, nameof(btnServoOn.Enabled), trialRunStatus[axis], p => !p.HasAlarm && !p.IsServoOn));
            // The handlers are static members shared by every axis; each button carries its axis
            // in Tag.
            btnServoOn.Click += TrialRunControlHelper.TurnOnServo;
            panelSwitch.Controls.Add(btnServoOn, col++, axis);

            ButtonX btnServoOff = new ButtonX
            {
                Text = W.Lang.GetText("servo off"),
                Anchor = AnchorStyles.Right,
                Size = new Size(75, 35),
                ColorTable = eButtonColor.Orange,
                Tag = axis
            };
            components.Add(new BindingEx2<TrialRunStatus, bool>(btnServoOff, nameof(btnServoOff.Enabled), trialRunStatus[axis], p => p.IsServoOn));
            btnServoOff.Click += TrialRunControlHelper.TurnOffServo;
            panelSwitch.Controls.Add(btnServoOff, col++, axis);

            ButtonX btnPositiveRun = new ButtonX
            {
                Text = axis.GetAxisName() + "+",
                Anchor = AnchorStyles.Right,
                Size = new Size(70, 35),
                Image = Properties.Resources.JogPositive,
                ImageFixedSize = new Size(20, 20),
                ColorTable = eButtonColor.Orange,
                Tag = axis
            };
            components.Add(new BindingEx2<TrialRunStatus, bool>(btnPositiveRun, nameof(btnPositiveRun.Enabled), trialRunStatus[axis], p => p.IsServoOn));
            // Jogging is hold-to-run: pressing the button starts motion and releasing it calls
            // StopTrialRun.
            btnPositiveRun.MouseDown += TrialRunControlHelper.JogPositiveRange;
            btnPositiveRun.MouseUp += TrialRunControlHelper.StopTrialRun;
            panelSwitch.Controls.Add(btnPositiveRun, col++, axis);

            ButtonX btnNativeRun = new ButtonX
            {
                Text = axis.GetAxisName() + "-",
                Anchor = AnchorStyles.Right,
                Size = new Size(70, 35),
                Image = Properties.Resources.JogNative,
                ImageFixedSize = new Size(20, 20),
                ColorTable = eButtonColor.Orange,
                Tag = axis
            };
            components.Add(new BindingEx2<TrialRunStatus, bool>(btnNativeRun, nameof(btnNativeRun.Enabled), trialRunStatus[axis], p => p.IsServoOn));
            btnNativeRun.MouseDown += TrialRunControlHelper.JogNativeRange;
            btnNativeRun.MouseUp += TrialRunControlHelper.StopTrialRun;
            panelSwitch.Controls.Add(btnNativeRun, col++, axis);
        }

        /// <summary>
        /// 初始化轴电机脉冲显示
        /// </summary>
        private void InitServoBoard(byte axis)
        {
            LabelX labelAxis = new LabelX
            {
                Text = axis.GetAxisName(),
                Anchor = AnchorStyles.Left,
                AutoSize = true
            };
            // Row axis + 1, because row 0 of panelBoard holds the pulse header.
            panelBoard.Controls.Add(labelAxis, 0, axis + 1);

            // Three equal-percent columns receive max, current and min in add order, matching the
            // header labels; the slider fills the next row across all three.
            TableLayoutPanel tableLayout = new TableLayoutPanel
            {
                AutoSize = true,
                ColumnCount = 3,
                Dock = DockStyle.Fill
            };
            tableLayout.ColumnStyles.Clear();
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panelBoard.Controls.Add(tableLayout, 1, axis + 1);

            // The initial text is read once from the target; after that the binding follows
            // MaxPulse, which timer1_Tick refreshes.
            TextBoxX textBoxMaxPulse = new TextBoxX
            {
                ReadOnly = true,
                Dock = DockStyle.Fill,
                Text = AppService.TrialRunTarget.TrialPositionUpper[axis].ToString(),
                Enabled = false,
            };
            components.Add(new BindingEx2<TrialRunStatus, int>(textBoxMaxPulse, nameof(textBoxMaxPulse.Text), trialRunStatus[axis], p => p.MaxPulse));
            tableLayout.Controls.Add(textBoxMaxPulse);

            TextBoxX textBoxCurPulse = new TextBoxX
            {
                ReadOnly = true,
                Dock = DockStyle.Fill,
                Text = AppService.TrialRunTarget.TrialPosition[axis].ToString(),
                Enabled = false,
            };
            components.Add(new BindingEx2<TrialRunStatus, int>(textBoxCurPulse, nameof(textBoxCurPulse.Text), trialRunStatus[axis], p => p.CurPulse));
            tableLayout.Controls.Add(textBoxCurPulse);

            TextBoxX textBoxMinPulse = new TextBoxX
            {
                ReadOnly = true,
                Dock = DockStyle.Fill,
                Text = AppService.TrialRunTarget.TrialPositionLower[axis].ToString(),
                Enabled = false,
            };
            components.Add(new BindingEx2<TrialRunStatus, int>(textBoxMinPulse, nameof(textBoxMinPulse.Text), trialRunStatus[axis], p => p.MinPulse));
            tableLayout.Controls.Add(textBoxMinPulse);

            textBoxCurPulse.Border.Class = textBoxMaxPulse.Border.Class = textBoxMinPulse.Border.Class = "TextBoxBorder";

            TrackBar sliderCurPulse = new TrackBar
            {
                AutoSize = false,
                Dock = DockStyle.Top,
                RightToLeft = RightToLeft.Yes,
                Height = 20,
                TickStyle = TickStyle.None,
                Margin = new Padding(0, 3, 0, 3)
            };
            // The range bindings are created before the Value binding because a TrackBar rejects a
            // Value outside Minimum..Maximum.
            components.Add(new BindingEx2<TrialRunStatus, int>(sliderCurPulse, nameof(sliderCurPulse.Maximum), trialRunStatus[axis], p => p.MaxPulse));
            components.Add(new BindingEx2<TrialRunStatus, int>(sliderCurPulse, nameof(sliderCurPulse.Minimum), trialRunStatus[axis], p => p.MinPulse));
            components.Add(new BindingEx2<TrialRunStatus, int>(sliderCurPulse, nameof(sliderCurPulse.Value), trialRunStatus[axis], p => p.CurPulse));
            tableLayout.SetColumnSpan(sliderCurPulse, 3);
            tableLayout.Controls.Add(sliderCurPulse);
        }

        /// <summary>
        /// 显示悬挂参数
        /// </summary>
        private void superTabStrip1_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            if (tabStripAxis.SelectedTab.Tag is byte axis)
            {
                // The grid is rebuilt only when the selected axis differs from dgvParams.Tag.
                if (!axis.Equals(dgvParams.Tag))
                {
                    // The previous axis's binding is cleared first so its status no longer drives
                    // the grid; editing is then allowed only while this axis is neither running
                    // nor paused.
                    W.AsyncBindingHelper.ClearBinding(dgvParams);
                    W.AsyncBindingHelper.BindMult(dgvParams, "Enabled", trialRunStatus[axis], p => !p.IsRunning && !p.IsPause);
                    // Keeps this axis's displayed parameters with PrIndex 0x0064, ordered by
                    // SerialNumber.
                    var parameters = AppService.TrialRunTarget.Parameters.
                        Where(p => p.Axis == axis && p.PrIndex == 0x0064 && p.Displayed).
                        OrderBy(p => p.SerialNumber).
                        ToList();
                    dgvParams.DataSource = parameters;
                    // Each parameter's current EEPValue is passed to Write with true as the second
                    // argument as soon as the tab is shown.
                    parameters.ForEach(p => p.Write(p.EEPValue, true));
                    // Sizes the grid to show every row without scrolling; e.g. header 25 plus four
                    // rows of 23 plus 3 gives 120. ResizePanel then recomputes the form height.
                    dgvParams.Height = dgvParams.ColumnHeadersHeight + dgvParams.Rows.OfType<DataGridViewRow>().Sum(p => p.Height) + 3;
                    ResizePanel();
                }
            }
        }

        #region IDataGridView

        /// <summary>
        /// Only the EEPValue column is checked. Empty text, text that is not an int, or a value
        /// CanSetValue refuses sets the row error and cancels, keeping the cell in edit mode.
        /// </summary>
        private void DataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (sender is DataGridView grid)
            {
                var column = grid.Columns[e.ColumnIndex];
                if (column.DataPropertyName == "EEPValue")
                {
                    DataGridViewRow row = grid.Rows[e.RowIndex];
                    if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
                    {
                        row.ErrorText = W.Lang.GetText("Parameter value cannot be empty");
                        e.Cancel = true;
                    }
                    else
                    {
                        var p = row.DataBoundItem as Parameter;
                        if (int.TryParse(e.FormattedValue.ToString(), out int value) && p.CanSetValue(value))
                        {
                            row.ErrorText = string.Empty;
                        }
                        else
                        {
                            row.ErrorText = W.Lang.GetFormatText("Parameter value out of range", p.MinValue, p.MaxValue);
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After a row tagged "SpeedRange" is edited, the "OverSpeedLevel" row becomes twice that
        /// value, clamped to at least 60 and at most its Max. With Max 800: speed 20 gives 60, 200
        /// gives 400, 500 gives 800. Tags compare case-insensitively, and any exception is shown in
        /// an error dialog.
        /// </summary>
        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sender is DataGridView grid && grid.DataSource is List<TrialRunParameter2> parameters)
                {
                    TrialRunParameter2 p = parameters[e.RowIndex];
                    if (string.Equals("SpeedRange", p.Tag as string, StringComparison.CurrentCultureIgnoreCase))
                    {
                        var maxSpeed = parameters.Find(x => string.Equals("OverSpeedLevel", x.Tag as string, StringComparison.CurrentCultureIgnoreCase));
                        if (maxSpeed != null)
                        {
                            maxSpeed.EEPValue = Math.Min(Math.Max(p.GetLongValue() * 2, 60), maxSpeed.Max);
                            grid.Refresh();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                TaskDialogEx.Error(exc.Message);
            }
        }
        #endregion

        /// <summary>
        /// 定时刷新轴伺服开关状态及电机脉冲显示
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Copies each axis's alarm flag, decoded command state and pulse limits into its
            // status object on every tick. Setting HasAlarm is what lets Status_PropertyChanged
            // react.
            driver.ServoAxes.ForEach(axis =>
            {
                trialRunStatus[axis].HasAlarm = AppService.AlarmTarget.HasAlarm(axis);
                trialRunStatus[axis].Direction = TrialCmdHelper.GetDirection(AppService.TrialRunTarget.CurTrialCmd[axis]);
                trialRunStatus[axis].IsServoOn = TrialCmdHelper.IsServoOn(AppService.TrialRunTarget.CurTrialCmd[axis]);
                trialRunStatus[axis].IsRunning = TrialCmdHelper.IsRunning(AppService.TrialRunTarget.CurTrialCmd[axis]);
                trialRunStatus[axis].IsPause = TrialCmdHelper.IsPause(AppService.TrialRunTarget.CurTrialCmd[axis]);
                trialRunStatus[axis].MaxPulse = AppService.TrialRunTarget.TrialPositionUpper[axis];
                trialRunStatus[axis].MinPulse = AppService.TrialRunTarget.TrialPositionLower[axis];
                trialRunStatus[axis].CurPulse = AppService.TrialRunTarget.TrialPosition[axis];
            });

            // The timer is stopped before Close so no further tick runs while the message is
            // shown.
            if (AppService.TrialRunTarget.IsExternalServoOn())
            {
                timer1.Enabled = false;
                Close();
                TaskDialogEx.Info(W.Lang.GetText("Prompt when external enable is detected in the trial run window"));
            }
        }

        /// <summary>
        /// On Ok, the chosen range is applied to every axis, and MotionForm opens under the same
        /// parent at this form's location before this form closes; Cancel changes nothing.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (eTaskDialogResult.Ok == TaskDialogEx.Info(W.Lang.GetText("Prompt before the trial operation scope takes effect"),
                 eTaskDialogButton.Ok | eTaskDialogButton.Cancel))
            {
                driver.ServoAxes.ForEach(axis => AppService.TrialRunTarget.SetPositionRange(axis));
                BusinessForm form = UIHelper.Show<MotionForm>(Parent);
                form.Location = this.Location;
                this.Close();
            }
        }

        /// <summary>
        /// Same flow as btnNext_Click, but each axis's position range is reset instead of applied.
        /// </summary>
        private void btnSkip_Click(object sender, EventArgs e)
        {
            if (eTaskDialogResult.Ok == TaskDialogEx.Info(W.Lang.GetText("Prompt when the trial operation scope is not effective"),
                eTaskDialogButton.Ok | eTaskDialogButton.Cancel))
            {
                driver.ServoAxes.ForEach(axis => AppService.TrialRunTarget.ResetPositionRange(axis));
                BusinessForm form = UIHelper.Show<MotionForm>(Parent);
                form.Location = this.Location;
                this.Close();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds WS_EX_COMPOSITED so the window and its children paint in one composited
                // pass, which reduces flicker while many bound controls update.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// panelLastStep, holding Next and Skip, moves into whichever panel stays visible. Width
        /// becomes the sum of the visible panels plus the splitter plus 16, and the height is
        /// recomputed afterwards.
        /// </summary>
        private void expandableSplitter1_ExpandedChanging(object sender, ExpandedChangeEventArgs e)
        {
            if (e.NewExpandedValue)
            {
                panel1.Controls.Remove(panelLastStep);
                panel2.Controls.Add(panelLastStep);
                this.Width = panel1.Width + expandableSplitter1.Width + panel2.Width + 16;
                panel2.Visible = true;
            }
            else
            {
                panel2.Controls.Remove(panelLastStep);
                panel1.Controls.Add(panelLastStep);
                this.Width = panel1.Width + expandableSplitter1.Width + 16;
                panel2.Visible = false;
            }
            ResizePanel();
        }

        /// <summary>
        /// 调整窗体及Panel高度，使之高度达到最小
        /// </summary>
        private void ResizePanel()
        {
            // Child heights are summed, treating each panel's controls as stacked. The larger
            // total plus 45 becomes the form height; e.g. h1 300 and h2 420 give 465, or 345 when
            // panel2 is hidden.
            int h1 = panel1.Controls.OfType<Control>().Sum(p => p.Height);
            int h2 = panel2.Visible ? panel2.Controls.OfType<Control>().Sum(p => p.Height) : 0;
            this.Height = Math.Max(h1, h2) + 45;
        }


        /// <summary>
        /// Polling and the TrialRunControlHelper registration both follow visibility, so a hidden
        /// form neither polls nor stays registered.
        /// </summary>
        private void SetZoneForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                TrialRunControlHelper.AddControl(this);
                timer1.Enabled = true;
            }
            else
            {
                timer1.Enabled = false;
                TrialRunControlHelper.RemoveControl(this);
            }
        }

        public override bool AllowDisplay()
        {
            // Lambda series drives on EtherCAT are refused when VersionValid("1.06.3", DspVersion)
            // is false.
            if (driver.DriveModel.Series.IsLambda && driver.DriveModel.Comm.Type == CommType.ETCAT && !W.Util.VersionValid("1.06.3", driver.DspVersion))
            {
                TaskDialogEx.Info(W.Lang.GetText("firmware version too low"));
                return false;
            }

            // An axis whose status read fails is skipped; the first axis reporting external
            // servo-on blocks the form.
            foreach (byte axis in driver.ServoAxes)
            {
                if (AppService.TrialRunTarget.ReadServoStatus(axis, ExecuteMode.InternalTrialReady, out ServoStatus status))
                {
                    if (status.IsExternalServoOn)
                    {
                        TaskDialogEx.Info(W.Lang.GetText("external enable opened"));
                        return false;
                    }
                }
            }

            // Any internal servo already on also blocks display, so the form opens only with every
            // servo off.
            if (AppService.TrialRunTarget.AnyServoOn())
            {
                TaskDialogEx.Info(W.Lang.GetText("internal enable opened"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Exposes the splitter state as an object. The getter returns the live Expanded value once
        /// the splitter exists; the setter caches Convert.ToBoolean(value), where null gives false,
        /// and applies it if the splitter exists.
        /// </summary>
        public override object Extra
        {
            get => expandableSplitter1 != null ? expandableSplitter1.Expanded : splitterExpanded;
            set
            {
                splitterExpanded = Convert.ToBoolean(value);
                if (expandableSplitter1 != null)
                {
                    expandableSplitter1.Expanded = splitterExpanded;
                }
            }
        }
    }
}
