/*
 * Trial-run panel for servo axes. For each axis the driver reports, Load builds a tab, a row of
 * status and on/off/jog buttons, and a row of upper, current and lower pulse positions, all bound
 * to one TrialRunStatus per axis in trialRunStatus. While the form is visible, timer1 copies
 * alarm, command state and pulse positions from AppService into those status objects, and the
 * bindings and Status_PropertyChanged react to the changes. Selecting an axis tab loads that
 * axis's displayed parameters into dgvParams, where edits are validated and a jog-speed edit also
 * recomputes the over-speed level. The splitter moves panelLastStep between the two panels and
 * resizes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.UI.Properties;

namespace Bravevia.IMotion.UI
{
    public partial class MotionForm : BusinessForm
    {
        /// <summary>
        /// Reaches the driver by casting AppService.TrialRunTarget to BaseTarget. Its ServoAxes
        /// list sets which axes get UI rows, status polling, pause, continue and stop.
        /// </summary>
        Driver driver
        {
            get
            {
                return ((BaseTarget)AppService.TrialRunTarget).Driver;
            }
        }
        /// <summary>
        /// One status object per axis byte. Load creates each entry, timer1_Tick overwrites its
        /// fields on every tick, and every binding on this form reads from it. Entries must exist
        /// before timer1 runs, or the indexer throws for that axis.
        /// </summary>
        Dictionary<byte, TrialRunStatus> trialRunStatus = new Dictionary<byte, TrialRunStatus>();
        /// <summary>
        /// Holds the requested splitter state whenever Extra is read or written. The constructor
        /// applies it after InitializeComponent.
        /// </summary>
        bool splitterExpanded = false;

        #region 构造函数
        public MotionForm()
        {
            InitializeComponent();
            // Keeps the grid to the four designer columns bound to Name, EEPValue, Range and Unit,
            // instead of one column per property of the bound parameter type.
            dgvParams.AutoGenerateColumns = false;
            this.cbxAutoTest.Visible = false;

            // Starts the splitter in the stored state, which is collapsed unless Extra is set.
            expandableSplitter1.Expanded = splitterExpanded;
        }

        #endregion

        private void MotionForm_Load(object sender, EventArgs e)
        {
            //清理，以防界面重载时重复添加
            this.tabStripAxis.Tabs.Clear();
            // Drops any axis rows from an earlier load, because every init method below adds new
            // controls. panelBoard is then refilled with only the header row of pulse labels at
            // column 1, row 0; InitServoBoard places axis rows from row 1.
            this.panelSwitch.Controls.Clear();
            this.panelBoard.Controls.Clear();
            this.panelBoard.Controls.Add(this.panelPulseLabel, 1, 0);

            // Axis setup runs in this order: status first, because the three init methods bind to
            // trialRunStatus[axis]. The indexer assignment replaces any existing entry rather than
            // throwing on a duplicate key.
            driver.ServoAxes.ForEach(axis =>
                {
                    this.trialRunStatus[axis] = new TrialRunStatus() { Axis = axis };
                    this.trialRunStatus[axis].PropertyChanged += Status_PropertyChanged;

                    this.InitServoParameter(axis);
                    this.InitServoSwitch(axis);
                    this.InitServoBoard(axis);
                });

            //伺服空闲时才允许切换模式
            this.components.Add(new BindingEx3<TrialRunStatus, bool>(swJogStep, "Enabled", trialRunStatus.Values, p => !p.Any(q => q.IsRunning || q.IsPause)));
            // These bindings evaluate a predicate over every axis status, not just one. The mode
            // switches stay enabled only while no axis is running or paused.
            this.components.Add(new BindingEx3<TrialRunStatus, bool>(swContinuity, "Enabled", trialRunStatus.Values, p => !p.Any(q => q.IsRunning || q.IsPause)));

            // Pause shows while any axis runs and Continue while any is paused, so both can be
            // visible when axes differ. Stop is enabled in either case.
            this.components.Add(new BindingEx3<TrialRunStatus, bool>(btnPause, "Visible", trialRunStatus.Values, p => p.Any(q => q.IsRunning)));
            this.components.Add(new BindingEx3<TrialRunStatus, bool>(btnContinue, "Visible", trialRunStatus.Values, p => p.Any(q => q.IsPause)));
            this.components.Add(new BindingEx3<TrialRunStatus, bool>(btnStop, "Enabled", trialRunStatus.Values, p => p.Any(q => q.IsRunning || q.IsPause)));

            // Sizes the form height only after all axis rows have been added.
            this.ResizePanel();
        }

        /// <summary>
        /// Reacts only to HasAlarm becoming true: any status that gains an alarm triggers the
        /// target's parameterless TurnOffServo. Senders that are not TrialRunStatus, and other
        /// property names, are ignored.
        /// </summary>
        private void Status_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TrialRunStatus status = sender as TrialRunStatus;
            if (status != null)
            {
                if (e.PropertyName == "HasAlarm" && status.HasAlarm)
                {
                    AppService.TrialRunTarget.TurnOffServo();
                }
            }
        }

        void InitServoParameter(byte axis)
        {
            // Tag stores the axis as a byte. superTabStrip1_SelectedTabChanged relies on this: it
            // ignores tabs whose Tag is not a byte.
            SuperTabItem tabItem = new SuperTabItem()
            {
                Text = axis.GetAxisName(),
                GlobalItem = false,
                Tag = axis
            };
            this.tabStripAxis.Tabs.Add(tabItem);
        }

        #region 伺服开关
        void InitServoSwitch(byte axis)
        {
            // Each axis gets one panelSwitch row, with the row index equal to the axis number.
            // Columns run status, name, on, off, plus, minus, so column++ keeps that order.
            int column = 0;

            #region 伺服状态显示

            LabelX lblServoStatus = new LabelX()
            {
                Anchor = AnchorStyles.Left,
                MinimumSize = new System.Drawing.Size(45, 18),
                AutoSize = true
            };
            // Text is chosen by priority: alarm, then servo off, then running, then idle. For
            // example, an axis with an alarm and its servo off shows "alarm".
            this.components.Add(new BindingEx2<TrialRunStatus, string>(
                lblServoStatus, "Text", this.trialRunStatus[axis], p => Lang.GetText(p.HasAlarm ? "alarm" : !p.IsServoOn ? "servo off" : p.IsRunning ? "running" : "idle")));                      //伺服状态(休眠/空闲/报警/运行中)
            this.components.Add(new BindingEx2<TrialRunStatus, Color>(
               lblServoStatus, "BackColor", this.trialRunStatus[axis], p => p.HasAlarm ? Color.Red : p.IsRunning ? Color.LightGreen : Color.Transparent));     //报警显示颜色
            this.panelSwitch.Controls.Add(lblServoStatus, column++, axis);
            #endregion

            #region 伺服轴名称
            LabelX lblAxis = new LabelX()
            {
                Text = axis.GetAxisName(),
                Anchor = AnchorStyles.Right,
                AutoSize = true
            };
            this.panelSwitch.Controls.Add(lblAxis, column++, axis);
            #endregion

            #region 伺服使能按钮

            ButtonX btnServoOn = new ButtonX()
            {
                Text = Lang.GetText("servo on"),
                Anchor = AnchorStyles.Right,
                Size = new System.Drawing.Size(70, 35),
                ColorTable = eButtonColor.OrangeWithBackground,
                Tag = axis
            };
            // The servo-on button is usable only when the servo is off and there is no alarm. The
            // off and jog buttons below need the servo on.
            this.components.Add(new BindingEx2<TrialRunStatus, bool>(btnServoOn, "Enabled", this.trialRunStatus[axis], p => !p.HasAlarm && !p.IsServoOn)); //伺服未打开&无报警
            btnServoOn.Click += TrialRunControlHelper.TurnOnServo;
            this.panelSwitch.Controls.Add(btnServoOn, column++, axis);
            #endregion

            #region 伺服关闭按钮
            ButtonX btnServoOff = new ButtonX()
            {
                Text = Lang.GetText("servo off"),
                Anchor = AnchorStyles.Right,
                Size = new System.Drawing.Size(75, 35),
                ColorTable = eButtonColor.OrangeWithBackground,
                Tag = axis
            };
            this.components.Add(new BindingEx2<TrialRunStatus, bool>(btnServoOff, "Enabled", this.trialRunStatus[axis], p => p.IsServoOn)); //伺服已打开
            btnServoOff.Click += TrialRunControlHelper.TurnOffServo;
            this.panelSwitch.Controls.Add(btnServoOff, column++, axis);
            #endregion

            #region 伺服正转按钮

            ButtonX btnRunPositive = new ButtonX()
            {
                Text = axis.GetAxisName() + "+",
                Anchor = AnchorStyles.Right,
                Size = new System.Drawing.Size(70, 35),
                Image = Resources.JogPositive,
                ImageFixedSize = new System.Drawing.Size(20, 20),
                ColorTable = eButtonColor.OrangeWithBackground,
                Tag = axis
            };
            this.components.Add(new BindingEx2<TrialRunStatus, bool>(btnRunPositive, "Enabled", this.trialRunStatus[axis], p => p.IsServoOn));//伺服已打开

            this.panelSwitch.Controls.Add(btnRunPositive, column++, axis);
            #endregion

            #region 伺服反转按钮
            ButtonX btnRunNative = new ButtonX()
            {
                Text = axis.GetAxisName() + "-",
                Anchor = AnchorStyles.Right,
                Size = new System.Drawing.Size(70, 35),
                Image = Resources.JogNative,
                ImageFixedSize = new System.Drawing.Size(20, 20),
                ColorTable = eButtonColor.OrangeWithBackground,
                Tag = axis
            };
            this.components.Add(new BindingEx2<TrialRunStatus, bool>(btnRunNative, "Enabled", this.trialRunStatus[axis], p => p.IsServoOn));//伺服已打开

            this.panelSwitch.Controls.Add(btnRunNative, column++, axis);
            #endregion

            // Rewires the plus and minus buttons for the current switch combination. It first
            // removes every handler any mode could have added, which is a no-op for ones not
            // attached, so no stale or doubled handler survives a mode change. The casts make the
            // += and -= use the events declared on Control.
            EventHandler runModeChanged = (s, e) =>                         //步进模式
            {
                ((Control)btnRunPositive).MouseDown -= TrialRunControlHelper.JogPositive;
                ((Control)btnRunPositive).MouseDown -= TrialRunControlHelper.StepKeepPositive;
                ((Control)btnRunPositive).MouseUp -= TrialRunControlHelper.StopTrialRun;
                ((Control)btnRunPositive).Click -= TrialRunControlHelper.JogPositive;
                ((Control)btnRunPositive).Click -= TrialRunControlHelper.StepPositive;
                ((Control)btnRunPositive).Click -= TrialRunControlHelper.StepKeepPositive;
                ((Control)btnRunNative).MouseDown -= TrialRunControlHelper.JogNative;
                ((Control)btnRunNative).MouseDown -= TrialRunControlHelper.StepKeepNative;
                ((Control)btnRunNative).MouseUp -= TrialRunControlHelper.StopTrialRun;
                ((Control)btnRunNative).Click -= TrialRunControlHelper.JogNative;
                ((Control)btnRunNative).Click -= TrialRunControlHelper.StepNative;
                ((Control)btnRunNative).Click -= TrialRunControlHelper.StepKeepNative;

                // Four modes. Jog with continuity: a click starts a jog. Jog without continuity:
                // press starts and release stops, so the axis moves only while held. Step with
                // continuity: a click calls StepKeep. Step without continuity: a click makes one
                // step.
                if (swJogStep.Value && swContinuity.Value)
                {
                    ((Control)btnRunPositive).Click += TrialRunControlHelper.JogPositive;
                    ((Control)btnRunNative).Click += TrialRunControlHelper.JogNative;
                }
                else if (swJogStep.Value && !swContinuity.Value)
                {
                    ((Control)btnRunPositive).MouseDown += TrialRunControlHelper.JogPositive;
                    ((Control)btnRunPositive).MouseUp += TrialRunControlHelper.StopTrialRun;
                    ((Control)btnRunNative).MouseDown += TrialRunControlHelper.JogNative;
                    ((Control)btnRunNative).MouseUp += TrialRunControlHelper.StopTrialRun;
                }
                else if (!swJogStep.Value && swContinuity.Value)
                {
                    ((Control)btnRunPositive).Click += TrialRunControlHelper.StepKeepPositive;
                    ((Control)btnRunNative).Click += TrialRunControlHelper.StepKeepNative;
                }
                else
                {
                    ((Control)btnRunPositive).Click += TrialRunControlHelper.StepPositive;
                    ((Control)btnRunNative).Click += TrialRunControlHelper.StepNative;
                }
            };
            // Every axis subscribes its own closure, so flipping a switch rewires the buttons of
            // all axes.
            swJogStep.ValueChanged += runModeChanged;
            swContinuity.ValueChanged += runModeChanged;
            // Applies the initial mode at once. With the designer setting swJogStep on and leaving
            // swContinuity unset, this is the press-and-hold jog unless the switch default
            // differs.
            runModeChanged(null, null);
        }
        #endregion

        #region 面板显示
        //绑定运行时数据到界面上
        void InitServoBoard(byte axis)
        {
            #region 伺服轴名称
            LabelX lblAxis = new LabelX()
            {
                Text = axis.GetAxisName(),
                Anchor = AnchorStyles.Left,
                AutoSize = true
            };
            // Row axis + 1 because row 0 holds panelPulseLabel.
            this.panelBoard.Controls.Add(lblAxis, 0, axis + 1);
            #endregion

            //脉冲数据面板
            TableLayoutPanel innerPanel = new TableLayoutPanel()
            {
                AutoSize = true,
                ColumnCount = 3,
                Dock = DockStyle.Fill
            };
            // Three equal percent columns. The boxes are added max, current, min, so they fill
            // columns 0, 1 and 2 in the same order as lblMaxPulse, lblMotorPulse and lblMinPulse
            // in the header.
            innerPanel.ColumnStyles.Clear();
            innerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            innerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            innerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            this.panelBoard.Controls.Add(innerPanel, 1, axis + 1);

            // Each box shows the target's value when built; the binding that follows keeps it in
            // step with the polled status.
            TextBoxX tbxMax = new TextBoxX()
            {
                ReadOnly = true,
                Dock = DockStyle.Fill,
                Text = AppService.TrialRunTarget.TrialPositionUpper[axis].ToString(),
                Enabled = false
            };
            this.components.Add(new BindingEx2<TrialRunStatus, int>(tbxMax, "Text", this.trialRunStatus[axis], p => p.MaxPulse));	//正向极限脉冲
            innerPanel.Controls.Add(tbxMax);

            TextBoxX tbxCur = new TextBoxX()
            {
                ReadOnly = true,
                Dock = DockStyle.Fill,
                Text = AppService.TrialRunTarget.TrialPosition[axis].ToString(),
                Enabled = false
            };
            this.components.Add(new BindingEx2<TrialRunStatus, int>(tbxCur, "Text", this.trialRunStatus[axis], p => p.CurPulse));			//当前脉冲
            innerPanel.Controls.Add(tbxCur);

            TextBoxX tbxMin = new TextBoxX()
            {
                ReadOnly = true,
                Dock = DockStyle.Fill,
                Text = AppService.TrialRunTarget.TrialPositionLower[axis].ToString(),
                Enabled = false
            };
            this.components.Add(new BindingEx2<TrialRunStatus, int>(tbxMin, "Text", this.trialRunStatus[axis], p => p.MinPulse));			//负向极限脉冲
            innerPanel.Controls.Add(tbxMin);

            tbxMin.Border.Class =
                tbxCur.Border.Class =
                tbxMax.Border.Class = "TextBoxBorder";

            //滑动条
            var slider1 = new System.Windows.Forms.TrackBar()
            {
                AutoSize = false,
                Dock = DockStyle.Top,
                RightToLeft = System.Windows.Forms.RightToLeft.Yes,
                Height = 20,
                TickStyle = System.Windows.Forms.TickStyle.None,
                Margin = new System.Windows.Forms.Padding(0, 3, 0, 3),
            };

            // The track bar's range follows the axis limits and its thumb follows the current
            // pulse. It spans all three columns below the boxes.
            this.components.Add(new BindingEx2<TrialRunStatus, int>(slider1, "Maximum", this.trialRunStatus[axis], p => p.MaxPulse));
            this.components.Add(new BindingEx2<TrialRunStatus, int>(slider1, "Minimum", this.trialRunStatus[axis], p => p.MinPulse));
            this.components.Add(new BindingEx2<TrialRunStatus, int>(slider1, "Value", this.trialRunStatus[axis], p => p.CurPulse));		//当前脉冲

            innerPanel.SetColumnSpan(slider1, 3);
            innerPanel.Controls.Add(slider1);
        }
        #endregion

        /// <summary>
        /// Reloads the parameter grid for the selected axis. Tabs without a byte Tag are ignored,
        /// and the reload is skipped when dgvParams.Tag already equals that axis.
        /// </summary>
        private void superTabStrip1_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            if (this.tabStripAxis.SelectedTab.Tag is byte)
            {
                byte axis = (byte)this.tabStripAxis.SelectedTab.Tag;
                if (!object.Equals(axis, this.dgvParams.Tag))
                {
                    // Clears the previous axis's bindings first, so the grid's Enabled follows
                    // only the newly selected axis: it is editable only while that axis is neither
                    // running nor paused.
                    AsyncBindingHelper.ClearBinding(dgvParams);

                    AsyncBindingHelper.BindMult(this.dgvParams, "Enabled", this.trialRunStatus[axis], p => !p.IsRunning && !p.IsPause);   //伺服空闲才允许调参数

                    // Keeps only this axis's parameters with PrIndex 101 that are marked
                    // Displayed, in SerialNumber order.
                    var list = AppService
                        .TrialRunTarget
                        .Parameters.Where(p => p.Axis == axis && p.PrIndex == 101 && p.Displayed)
                        .OrderBy(p => p.SerialNumber)
                        .ToList();
                    this.dgvParams.DataSource = list;
                    // Calls Write on each listed parameter with its own EEPValue, passing true.
                    list.ForEach(p => p.Write(p.EEPValue, true));
                    // Sizes the grid to show every row without scrolling. For example, a 25-pixel
                    // header and four 23-pixel rows give 25 + 92 + 3 = 120. ResizePanel then
                    // refits the form.
                    this.dgvParams.Height = this.dgvParams.ColumnHeadersHeight + this.dgvParams.Rows.OfType<DataGridViewRow>().Sum(p => p.Height) + 3;
                    ResizePanel();
                }

            }
        }

        private void DataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var grid = sender as DataGridView;
            // Only the Value column, bound to EEPValue, is checked. Setting e.Cancel keeps the
            // cell in edit mode until the input passes.
            if (grid.Columns[e.ColumnIndex].DataPropertyName == "EEPValue")
            {
                DataGridViewRow row = grid.Rows[e.RowIndex];
                // Empty input gets its own message. Anything else must parse as an Int32 and pass
                // ParameterUtil.CanSetValue; non-numeric text such as "abc" therefore gets the
                // out-of-range message with the parameter's MinValue and MaxValue.
                if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
                {
                    row.ErrorText = Lang.GetText("Parameter value cannot be empty");
                    e.Cancel = true;
                }
                else
                {
                    Parameter paramter = row.DataBoundItem as Parameter;
                    int value;
                    if (Int32.TryParse(e.FormattedValue.ToString(), out value)
                        && ParameterUtil.CanSetValue(paramter, value))
                    {
                        row.ErrorText = String.Empty;
                    }
                    else
                    {
                        row.ErrorText = Lang.GetFormatText("Parameter value out of range", paramter.MinValue, paramter.MaxValue);
                        e.Cancel = true;
                    }
                }
            }
        }

        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Any exception in this block, including a failed cast or a bad row index, is shown as
            // an error dialog instead of escaping the grid event.
            try
            {
                var grid = sender as DataGridView;
                var list = grid.DataSource as List<TrialRunParameter2>;
                var row = list[e.RowIndex];
                // The tag comparisons ignore case, so "speedjog" also matches.
                if (string.Equals("SpeedJog", row.Tag as string, StringComparison.CurrentCultureIgnoreCase))
                {
                    //速度限制是速度指令的2倍,速度限制>=60,
                    //S=当前速度乘2,60取其中的大值与当前的速度比较取小为当前速度限制的值，同时不能超过速度限制的最大值。
                    TrialRunParameter2 overSpeedLimit = list.Find(p => string.Equals("OverSpeedLevel", p.Tag as string, StringComparison.CurrentCultureIgnoreCase));
                    // If the grid has no OverSpeedLevel row, the jog-speed edit changes nothing
                    // else.
                    if (overSpeedLimit != null)
                    {
                        //设置速度限制
                        overSpeedLimit.EEPValue = Math.Min(Math.Max(row.GetLongValue() * 2, 60), overSpeedLimit.Max);
                        // Sets the limit to twice the jog speed, at least 60 and at most the
                        // limit's own Max. For example, speed 20 gives 40, raised to 60; speed 100
                        // gives 200, cut to 150 when Max is 150. Refresh redraws the changed row.
                        grid.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                TaskDialogEx.Error(ex.Message);
            }
        }

        /// <summary>
        /// Polls every axis on each tick; no Interval is set, so the Timer default applies. Each
        /// property set feeds the bindings, and HasAlarm also feeds Status_PropertyChanged.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            foreach (var axis in driver.ServoAxes)
            {
                trialRunStatus[axis].HasAlarm = AppService.AlarmTarget.HasAlarm(axis);
                trialRunStatus[axis].Direction = AppService.TrialRunTarget.CurTrialCmd[axis].GetDirection();
                trialRunStatus[axis].IsServoOn = AppService.TrialRunTarget.CurTrialCmd[axis].IsServoOn();
                trialRunStatus[axis].IsRunning = AppService.TrialRunTarget.CurTrialCmd[axis].IsRunning();
                trialRunStatus[axis].IsPause = AppService.TrialRunTarget.CurTrialCmd[axis].IsPause();

                trialRunStatus[axis].MaxPulse = AppService.TrialRunTarget.TrialPositionUpper[axis];
                trialRunStatus[axis].MinPulse = AppService.TrialRunTarget.TrialPositionLower[axis];
                trialRunStatus[axis].CurPulse = AppService.TrialRunTarget.TrialPosition[axis];
            }

            // When servo-on is detected from outside, the timer is stopped before Close so no
            // further tick runs against a closing form. The info dialog follows.
            if (AppService.TrialRunTarget.IsExternalServoOn())
            {
                this.timer1.Enabled = false;
                this.Close();
                TaskDialogEx.Info(Lang.GetText("Prompt when external enable is detected in the trial run window"));
            }
        }

        #region 伺服暂停、继续
        private void btnPause_Click(object sender, EventArgs e)
        {
            // Pause and continue are sent to every axis, whatever its own state.
            driver.ServoAxes.ForEach(axis => AppService.TrialRunTarget.PauseTrialRun(axis));
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            driver.ServoAxes.ForEach(axis => AppService.TrialRunTarget.ContinueTrialRun(axis));
        }
        #endregion

        //停止
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Stop is sent only to axes whose current command reports servo on.
            foreach (var axis in driver.ServoAxes)
            {
                if (AppService.TrialRunTarget.CurTrialCmd[axis].IsServoOn())
                {
                    AppService.TrialRunTarget.StopTrialRun(axis);
                }
            }
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            // Turns off every axis before SetZoneForm is shown at this form's position, in the
            // same parent, and this form closes.
            driver.ServoAxes.ForEach(axis => AppService.TrialRunTarget.TurnOffServo(axis));
            var p = UIHelper.Show<SetZoneForm>(this.Parent, null, true);
            p.Location = this.Location;
            this.Close();
        }

        #region 窗口行为
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // Sets WS_EX_COMPOSITED, so Windows paints the form and all child controls
                // together through double buffering.
                createParams.ExStyle |= 0x02000000;//解决界面闪烁问题
                return createParams;
            }
        }


        private void expandableSplitter1_ExpandedChanging(object sender, ExpandedChangeEventArgs e)
        {
            // Expanding moves panelLastStep into panel2 and widens the form by panel2. Collapsing
            // moves it back into panel1, hides panel2, and sets the width without it. Both widths
            // add the same fixed 16.
            if (e.NewExpandedValue)
            {
                this.panel1.Controls.Remove(panelLastStep);
                this.panel2.Controls.Add(panelLastStep);
                this.Width = panel1.Width + expandableSplitter1.Width + panel2.Width + 16;
                this.panel2.Visible = true;
            }
            else
            {
                this.panel2.Controls.Remove(panelLastStep);
                this.panel1.Controls.Add(panelLastStep);
                this.Width = panel1.Width + expandableSplitter1.Width + 16;
                this.panel2.Visible = false;
            }
            ResizePanel();
        }

        private void ResizePanel()
        {
            // Height is the larger of the two panels' summed child heights, where a hidden panel2
            // counts as 0, plus 45. For example, panel1 children of 100, 60, 120 and 30 with
            // panel2 hidden give 310 + 45 = 355.
            int height1 = this.panel1.Controls.OfType<Control>().Sum(p => p.Height);
            int height2 = this.panel2.Visible ? this.panel2.Controls.OfType<Control>().Sum(p => p.Height) : 0;
            this.Height = Math.Max(height1, height2) + 45;
        }

        #endregion
        void MotionForm_VisibleChanged(object sender, EventArgs e)
        {
            // Polling and registration with TrialRunControlHelper last only while the form is
            // visible. On hide, the timer stops before the form is removed.
            if (this.Visible)
            {
                TrialRunControlHelper.AddControl(this);
                this.timer1.Enabled = true;
            }
            else
            {
                this.timer1.Enabled = false;
                TrialRunControlHelper.RemoveControl(this);
            }
        }

        public override object Extra
        {
            get
            {
                // Returns the live splitter state once the splitter exists, otherwise the stored
                // value.
                return expandableSplitter1 == null ? this.splitterExpanded : expandableSplitter1.Expanded;
            }
            set
            {
                // Convert.ToBoolean turns null into false and parses "True"/"False" strings. Other
                // types it cannot convert throw.
                this.splitterExpanded = Convert.ToBoolean(value);

                if (expandableSplitter1 != null)
                {
                    expandableSplitter1.Expanded = this.splitterExpanded;
                }
            }
        }

        //1.7秒循环测试
        private async void timer2_Tick(object sender, EventArgs e)
        {
            // Runs only while some servo is on. It drives axis 0 through a throwaway Control whose
            // Tag is byte 0: jog plus, stop, jog minus, stop, 400 ms apart. That is 1600 ms in
            // total, within the 1700 ms interval. The awaits leave the UI thread free between
            // steps.
            if (AppService.TrialRunTarget.AnyServoOn())
            {
                Control control = new Control()
                {
                    Tag = (byte)0
                };
                TrialRunControlHelper.JogPositive(control, null);
                await Task.Delay(400);
                TrialRunControlHelper.StopTrialRun(control, null);
                await Task.Delay(400);

                TrialRunControlHelper.JogNative(control, null);
                await Task.Delay(400);
                TrialRunControlHelper.StopTrialRun(control, null);
                await Task.Delay(400);
            }
        }

        private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
        {
            // The auto-test timer runs exactly while cbxAutoTest is checked; the constructor hides
            // that box.
            this.timer2.Enabled = cbxAutoTest.Checked;
        }
    }
}
