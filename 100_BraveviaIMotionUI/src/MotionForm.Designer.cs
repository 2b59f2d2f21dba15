namespace Bravevia.IMotion.UI
{
    partial class MotionForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotionForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnLast = new DevComponents.DotNetBar.ButtonX();
            this.panelAttention = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.panelConsole = new System.Windows.Forms.FlowLayoutPanel();
            this.swJogStep = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.swContinuity = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.btnPause = new DevComponents.DotNetBar.ButtonX();
            this.btnContinue = new DevComponents.DotNetBar.ButtonX();
            this.btnStop = new DevComponents.DotNetBar.ButtonX();
            this.dgvParams = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.NameLocal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValueMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBoard = new System.Windows.Forms.TableLayoutPanel();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxX4 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX5 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbxMin = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.slider1 = new DevComponents.DotNetBar.Controls.Slider();
            this.rangeSlider1 = new DevComponents.DotNetBar.Controls.RangeSlider();
            this.panelPulseLabel = new System.Windows.Forms.TableLayoutPanel();
            this.lblMinPulse = new DevComponents.DotNetBar.LabelX();
            this.lblMotorPulse = new DevComponents.DotNetBar.LabelX();
            this.lblMaxPulse = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.btnServoOn = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.radialMenuItem2 = new DevComponents.DotNetBar.RadialMenuItem();
            this.radialMenuItem4 = new DevComponents.DotNetBar.RadialMenuItem();
            this.panelSwitch = new System.Windows.Forms.TableLayoutPanel();
            this.btnServoOff = new DevComponents.DotNetBar.ButtonX();
            this.btnNativeRun = new DevComponents.DotNetBar.ButtonX();
            this.btnPositiveRun = new DevComponents.DotNetBar.ButtonX();
            this.tabStripAxis = new DevComponents.DotNetBar.SuperTabStrip();
            this.superTabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabItem3 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabItem4 = new DevComponents.DotNetBar.SuperTabItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelLastStep = new System.Windows.Forms.FlowLayoutPanel();
            this.cbxAutoTest = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.cmdPauseContinue = new DevComponents.DotNetBar.Command(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.panelAttention.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelConsole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParams)).BeginInit();
            this.panelBoard.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panelPulseLabel.SuspendLayout();
            this.panelSwitch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStripAxis)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelLastStep.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLast
            // 
            resources.ApplyResources(this.btnLast, "btnLast");
            this.btnLast.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnLast.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnLast.Name = "btnLast";
            this.btnLast.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // panelAttention
            // 
            resources.ApplyResources(this.panelAttention, "panelAttention");
            this.panelAttention.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelAttention.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelAttention.Controls.Add(this.tableLayoutPanel2);
            this.panelAttention.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelAttention.Name = "panelAttention";
            this.panelAttention.Style.BackColor = System.Drawing.SystemColors.Control;
            this.panelAttention.Style.BackColor2 = System.Drawing.Color.FromArgb(194, 217, 247);
            this.panelAttention.Style.BackColorGradientAngle = 90;
            this.panelAttention.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelAttention.Style.BorderBottomWidth = 1;
            this.panelAttention.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelAttention.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelAttention.Style.BorderLeftWidth = 1;
            this.panelAttention.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelAttention.Style.BorderRightWidth = 1;
            this.panelAttention.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelAttention.Style.BorderTopWidth = 1;
            this.panelAttention.Style.CornerDiameter = 4;
            this.panelAttention.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelAttention.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.panelAttention.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelAttention.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelAttention.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.Controls.Add(this.labelX4, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelX5, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelX6, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            this.labelX4.WordWrap = true;
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            this.labelX5.WordWrap = true;
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            this.labelX6.WordWrap = true;
            // 
            // panelConsole
            // 
            resources.ApplyResources(this.panelConsole, "panelConsole");
            this.panelConsole.Controls.Add(this.swJogStep);
            this.panelConsole.Controls.Add(this.swContinuity);
            this.panelConsole.Controls.Add(this.btnPause);
            this.panelConsole.Controls.Add(this.btnContinue);
            this.panelConsole.Controls.Add(this.btnStop);
            this.panelConsole.Name = "panelConsole";
            // 
            // swJogStep
            // 
            resources.ApplyResources(this.swJogStep, "swJogStep");
            this.swJogStep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.swJogStep.Name = "swJogStep";
            this.swJogStep.OffBackColor = System.Drawing.Color.YellowGreen;
            this.swJogStep.OnBackColor = System.Drawing.Color.YellowGreen;
            this.swJogStep.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.swJogStep.SwitchFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.swJogStep.SwitchWidth = 20;
            this.swJogStep.Value = true;
            this.swJogStep.ValueObject = "Y";
            // 
            // swContinuity
            // 
            resources.ApplyResources(this.swContinuity, "swContinuity");
            this.swContinuity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelConsole.SetFlowBreak(this.swContinuity, true);
            this.swContinuity.Name = "swContinuity";
            this.swContinuity.OffBackColor = System.Drawing.Color.YellowGreen;
            this.swContinuity.OnBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.swContinuity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.swContinuity.SwitchFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.swContinuity.SwitchWidth = 20;
            // 
            // btnPause
            // 
            resources.ApplyResources(this.btnPause, "btnPause");
            this.btnPause.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPause.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPause.Image = global::Bravevia.IMotion.UI.Properties.Resources.Pause;
            this.btnPause.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnPause.Name = "btnPause";
            this.btnPause.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPause.Tag = "";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnContinue
            // 
            resources.ApplyResources(this.btnContinue, "btnContinue");
            this.btnContinue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnContinue.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnContinue.Image = global::Bravevia.IMotion.UI.Properties.Resources.StartImage;
            this.btnContinue.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnContinue.Tag = "";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStop.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStop.Image = global::Bravevia.IMotion.UI.Properties.Resources.StopImage;
            this.btnStop.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnStop.Name = "btnStop";
            this.btnStop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnStop.Tag = "";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // dgvParams
            // 
            resources.ApplyResources(this.dgvParams, "dgvParams");
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.dgvParams.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvParams.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParams.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameLocal,
            this.Value,
            this.ValueMin,
            this.Unit});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParams.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvParams.EnableHeadersVisualStyles = false;
            this.dgvParams.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvParams.Name = "dgvParams";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParams.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvParams.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgvParams.RowTemplate.Height = 23;
            this.dgvParams.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvParams.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.dgvParams.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DataGridView_CellValidating);
            // 
            // NameLocal
            // 
            this.NameLocal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NameLocal.DataPropertyName = "Name";
            resources.ApplyResources(this.NameLocal, "NameLocal");
            this.NameLocal.Name = "NameLocal";
            this.NameLocal.ReadOnly = true;
            this.NameLocal.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Value
            // 
            this.Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Value.DataPropertyName = "EEPValue";
            resources.ApplyResources(this.Value, "Value");
            this.Value.Name = "Value";
            this.Value.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ValueMin
            // 
            this.ValueMin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ValueMin.DataPropertyName = "Range";
            resources.ApplyResources(this.ValueMin, "ValueMin");
            this.ValueMin.Name = "ValueMin";
            this.ValueMin.ReadOnly = true;
            this.ValueMin.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Unit
            // 
            this.Unit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Unit.DataPropertyName = "Unit";
            this.Unit.FillWeight = 39.61883F;
            resources.ApplyResources(this.Unit, "Unit");
            this.Unit.Name = "Unit";
            this.Unit.ReadOnly = true;
            this.Unit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // panelBoard
            // 
            resources.ApplyResources(this.panelBoard, "panelBoard");
            this.panelBoard.Controls.Add(this.labelX10, 0, 1);
            this.panelBoard.Controls.Add(this.tableLayoutPanel5, 1, 1);
            this.panelBoard.Controls.Add(this.panelPulseLabel, 1, 0);
            this.panelBoard.Name = "panelBoard";
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Name = "labelX10";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.textBoxX4, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.textBoxX5, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.tbxMin, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.slider1, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.rangeSlider1, 0, 2);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // textBoxX4
            // 
            resources.ApplyResources(this.textBoxX4, "textBoxX4");
            this.textBoxX4.Border.Class = "TextBoxBorder";
            this.textBoxX4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX4.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX4.ButtonCustom.DisplayPosition")));
            this.textBoxX4.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX4.ButtonCustom.Image")));
            this.textBoxX4.ButtonCustom.Text = resources.GetString("textBoxX4.ButtonCustom.Text");
            this.textBoxX4.ButtonCustom.Tooltip = resources.GetString("textBoxX4.ButtonCustom.Tooltip");
            this.textBoxX4.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX4.ButtonCustom2.DisplayPosition")));
            this.textBoxX4.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX4.ButtonCustom2.Image")));
            this.textBoxX4.ButtonCustom2.Text = resources.GetString("textBoxX4.ButtonCustom2.Text");
            this.textBoxX4.ButtonCustom2.Tooltip = resources.GetString("textBoxX4.ButtonCustom2.Tooltip");
            this.textBoxX4.Name = "textBoxX4";
            this.textBoxX4.PreventEnterBeep = true;
            this.textBoxX4.ReadOnly = true;
            // 
            // textBoxX5
            // 
            resources.ApplyResources(this.textBoxX5, "textBoxX5");
            this.textBoxX5.Border.Class = "TextBoxBorder";
            this.textBoxX5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX5.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxX5.ButtonCustom.DisplayPosition")));
            this.textBoxX5.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX5.ButtonCustom.Image")));
            this.textBoxX5.ButtonCustom.Text = resources.GetString("textBoxX5.ButtonCustom.Text");
            this.textBoxX5.ButtonCustom.Tooltip = resources.GetString("textBoxX5.ButtonCustom.Tooltip");
            this.textBoxX5.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxX5.ButtonCustom2.DisplayPosition")));
            this.textBoxX5.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX5.ButtonCustom2.Image")));
            this.textBoxX5.ButtonCustom2.Text = resources.GetString("textBoxX5.ButtonCustom2.Text");
            this.textBoxX5.ButtonCustom2.Tooltip = resources.GetString("textBoxX5.ButtonCustom2.Tooltip");
            this.textBoxX5.Name = "textBoxX5";
            this.textBoxX5.PreventEnterBeep = true;
            this.textBoxX5.ReadOnly = true;
            // 
            // tbxMin
            // 
            resources.ApplyResources(this.tbxMin, "tbxMin");
            this.tbxMin.Border.Class = "TextBoxBorder";
            this.tbxMin.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbxMin.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("tbxMin.ButtonCustom.DisplayPosition")));
            this.tbxMin.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("tbxMin.ButtonCustom.Image")));
            this.tbxMin.ButtonCustom.Text = resources.GetString("tbxMin.ButtonCustom.Text");
            this.tbxMin.ButtonCustom.Tooltip = resources.GetString("tbxMin.ButtonCustom.Tooltip");
            this.tbxMin.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("tbxMin.ButtonCustom2.DisplayPosition")));
            this.tbxMin.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("tbxMin.ButtonCustom2.Image")));
            this.tbxMin.ButtonCustom2.Text = resources.GetString("tbxMin.ButtonCustom2.Text");
            this.tbxMin.ButtonCustom2.Tooltip = resources.GetString("tbxMin.ButtonCustom2.Tooltip");
            this.tbxMin.Name = "tbxMin";
            this.tbxMin.ReadOnly = true;
            // 
            // slider1
            // 
            resources.ApplyResources(this.slider1, "slider1");
            this.slider1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel5.SetColumnSpan(this.slider1, 3);
            this.slider1.LabelVisible = false;
            this.slider1.Name = "slider1";
            this.slider1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.slider1.Value = 0;
            // 
            // rangeSlider1
            // 
            resources.ApplyResources(this.rangeSlider1, "rangeSlider1");
            this.rangeSlider1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel5.SetColumnSpan(this.rangeSlider1, 3);
            this.rangeSlider1.FocusCuesEnabled = false;
            this.rangeSlider1.Name = "rangeSlider1";
            this.rangeSlider1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rangeSlider1.TicksPosition = DevComponents.DotNetBar.eTicksPosition.TopAndBottom;
            this.rangeSlider1.TicksVisible = false;
            this.rangeSlider1.Value = new DevComponents.DotNetBar.RangeValue(0, 10);
            // 
            // panelPulseLabel
            // 
            resources.ApplyResources(this.panelPulseLabel, "panelPulseLabel");
            this.panelPulseLabel.Controls.Add(this.lblMinPulse, 2, 0);
            this.panelPulseLabel.Controls.Add(this.lblMotorPulse, 1, 0);
            this.panelPulseLabel.Controls.Add(this.lblMaxPulse, 0, 0);
            this.panelPulseLabel.Name = "panelPulseLabel";
            // 
            // lblMinPulse
            // 
            resources.ApplyResources(this.lblMinPulse, "lblMinPulse");
            this.lblMinPulse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMinPulse.Name = "lblMinPulse";
            // 
            // lblMotorPulse
            // 
            resources.ApplyResources(this.lblMotorPulse, "lblMotorPulse");
            this.lblMotorPulse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMotorPulse.Name = "lblMotorPulse";
            // 
            // lblMaxPulse
            // 
            resources.ApplyResources(this.lblMaxPulse, "lblMaxPulse");
            this.lblMaxPulse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaxPulse.Name = "lblMaxPulse";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            this.labelX8.WordWrap = true;
            // 
            // btnServoOn
            // 
            resources.ApplyResources(this.btnServoOn, "btnServoOn");
            this.btnServoOn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnServoOn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnServoOn.Name = "btnServoOn";
            this.btnServoOn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // radialMenuItem2
            // 
            resources.ApplyResources(this.radialMenuItem2, "radialMenuItem2");
            this.radialMenuItem2.Name = "radialMenuItem2";
            // 
            // radialMenuItem4
            // 
            resources.ApplyResources(this.radialMenuItem4, "radialMenuItem4");
            this.radialMenuItem4.Name = "radialMenuItem4";
            // 
            // panelSwitch
            // 
            resources.ApplyResources(this.panelSwitch, "panelSwitch");
            this.panelSwitch.Controls.Add(this.btnServoOff, 3, 0);
            this.panelSwitch.Controls.Add(this.labelX8, 0, 0);
            this.panelSwitch.Controls.Add(this.labelX1, 1, 0);
            this.panelSwitch.Controls.Add(this.btnServoOn, 2, 0);
            this.panelSwitch.Controls.Add(this.btnNativeRun, 5, 0);
            this.panelSwitch.Controls.Add(this.btnPositiveRun, 4, 0);
            this.panelSwitch.Name = "panelSwitch";
            // 
            // btnServoOff
            // 
            resources.ApplyResources(this.btnServoOff, "btnServoOff");
            this.btnServoOff.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnServoOff.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnServoOff.Name = "btnServoOff";
            this.btnServoOff.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnNativeRun
            // 
            resources.ApplyResources(this.btnNativeRun, "btnNativeRun");
            this.btnNativeRun.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNativeRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnNativeRun.Image = global::Bravevia.IMotion.UI.Properties.Resources.JogNative;
            this.btnNativeRun.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnNativeRun.Name = "btnNativeRun";
            this.btnNativeRun.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNativeRun.Tag = "";
            // 
            // btnPositiveRun
            // 
            resources.ApplyResources(this.btnPositiveRun, "btnPositiveRun");
            this.btnPositiveRun.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPositiveRun.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPositiveRun.Image = global::Bravevia.IMotion.UI.Properties.Resources.JogPositive;
            this.btnPositiveRun.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnPositiveRun.Name = "btnPositiveRun";
            this.btnPositiveRun.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPositiveRun.Tag = "";
            // 
            // tabStripAxis
            // 
            resources.ApplyResources(this.tabStripAxis, "tabStripAxis");
            this.tabStripAxis.AutoSelectAttachedControl = false;
            this.tabStripAxis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tabStripAxis.ContainerControlProcessDialogKey = true;
            this.tabStripAxis.ControlBox.Category = resources.GetString("tabStripAxis.ControlBox.Category");
            this.tabStripAxis.ControlBox.CloseBox.Category = resources.GetString("tabStripAxis.ControlBox.CloseBox.Category");
            this.tabStripAxis.ControlBox.CloseBox.CommandParameter = resources.GetObject("tabStripAxis.ControlBox.CloseBox.CommandParameter");
            this.tabStripAxis.ControlBox.CloseBox.Description = resources.GetString("tabStripAxis.ControlBox.CloseBox.Description");
            this.tabStripAxis.ControlBox.CloseBox.Name = "";
            this.tabStripAxis.ControlBox.CloseBox.Tag = resources.GetObject("tabStripAxis.ControlBox.CloseBox.Tag");
            this.tabStripAxis.ControlBox.CloseBox.Text = resources.GetString("tabStripAxis.ControlBox.CloseBox.Text");
            this.tabStripAxis.ControlBox.CloseBox.Tooltip = resources.GetString("tabStripAxis.ControlBox.CloseBox.Tooltip");
            this.tabStripAxis.ControlBox.CommandParameter = resources.GetObject("tabStripAxis.ControlBox.CommandParameter");
            this.tabStripAxis.ControlBox.Description = resources.GetString("tabStripAxis.ControlBox.Description");
            this.tabStripAxis.ControlBox.MenuBox.Category = resources.GetString("tabStripAxis.ControlBox.MenuBox.Category");
            this.tabStripAxis.ControlBox.MenuBox.CommandParameter = resources.GetObject("tabStripAxis.ControlBox.MenuBox.CommandParameter");
            this.tabStripAxis.ControlBox.MenuBox.Description = resources.GetString("tabStripAxis.ControlBox.MenuBox.Description");
            this.tabStripAxis.ControlBox.MenuBox.Name = "";
            this.tabStripAxis.ControlBox.MenuBox.Tag = resources.GetObject("tabStripAxis.ControlBox.MenuBox.Tag");
            this.tabStripAxis.ControlBox.MenuBox.Text = resources.GetString("tabStripAxis.ControlBox.MenuBox.Text");
            this.tabStripAxis.ControlBox.MenuBox.Tooltip = resources.GetString("tabStripAxis.ControlBox.MenuBox.Tooltip");
            this.tabStripAxis.ControlBox.Name = "";
            this.tabStripAxis.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabStripAxis.ControlBox.MenuBox,
            this.tabStripAxis.ControlBox.CloseBox});
            this.tabStripAxis.ControlBox.Tag = resources.GetObject("tabStripAxis.ControlBox.Tag");
            this.tabStripAxis.ControlBox.Text = resources.GetString("tabStripAxis.ControlBox.Text");
            this.tabStripAxis.ControlBox.Tooltip = resources.GetString("tabStripAxis.ControlBox.Tooltip");
            this.tabStripAxis.Name = "tabStripAxis";
            this.tabStripAxis.ReorderTabsEnabled = true;
            this.tabStripAxis.SelectedTabIndex = 0;
            this.tabStripAxis.TabCloseButtonHot = null;
            this.tabStripAxis.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItem1,
            this.superTabItem2,
            this.superTabItem3,
            this.superTabItem4});
            this.tabStripAxis.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.superTabStrip1_SelectedTabChanged);
            // 
            // superTabItem1
            // 
            resources.ApplyResources(this.superTabItem1, "superTabItem1");
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "superTabItem1";
            // 
            // superTabItem2
            // 
            resources.ApplyResources(this.superTabItem2, "superTabItem2");
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            // 
            // superTabItem3
            // 
            resources.ApplyResources(this.superTabItem3, "superTabItem3");
            this.superTabItem3.GlobalItem = false;
            this.superTabItem3.Name = "superTabItem3";
            // 
            // superTabItem4
            // 
            resources.ApplyResources(this.superTabItem4, "superTabItem4");
            this.superTabItem4.GlobalItem = false;
            this.superTabItem4.Name = "superTabItem4";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.panelBoard);
            this.panel2.Controls.Add(this.panelAttention);
            this.panel2.Controls.Add(this.panelLastStep);
            this.panel2.Name = "panel2";
            // 
            // panelLastStep
            // 
            resources.ApplyResources(this.panelLastStep, "panelLastStep");
            this.panelLastStep.Controls.Add(this.btnLast);
            this.panelLastStep.Controls.Add(this.cbxAutoTest);
            this.panelLastStep.Name = "panelLastStep";
            // 
            // cbxAutoTest
            // 
            resources.ApplyResources(this.cbxAutoTest, "cbxAutoTest");
            this.cbxAutoTest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxAutoTest.CheckSignSize = new System.Drawing.Size(15, 15);
            this.cbxAutoTest.Name = "cbxAutoTest";
            this.cbxAutoTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxAutoTest.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged);
            // 
            // expandableSplitter1
            // 
            resources.ApplyResources(this.expandableSplitter1, "expandableSplitter1");
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter1.ExpandableControl = this.panel2;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter1.TabStop = false;
            this.expandableSplitter1.ExpandedChanging += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandableSplitter1_ExpandedChanging);
            // 
            // cmdPauseContinue
            // 
            this.cmdPauseContinue.Name = "cmdPauseContinue";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panelSwitch);
            this.panel1.Controls.Add(this.panelConsole);
            this.panel1.Controls.Add(this.dgvParams);
            this.panel1.Controls.Add(this.tabStripAxis);
            this.panel1.Name = "panel1";
            // 
            // timer2
            // 
            this.timer2.Interval = 1700;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // MotionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.panel2);
            this.Name = "MotionForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.MotionForm_Load);
            this.VisibleChanged += new System.EventHandler(this.MotionForm_VisibleChanged);
            this.panelAttention.ResumeLayout(false);
            this.panelAttention.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panelConsole.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvParams)).EndInit();
            this.panelBoard.ResumeLayout(false);
            this.panelBoard.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.panelPulseLabel.ResumeLayout(false);
            this.panelPulseLabel.PerformLayout();
            this.panelSwitch.ResumeLayout(false);
            this.panelSwitch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStripAxis)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelLastStep.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.Controls.DataGridViewX dgvParams;
        private DevComponents.DotNetBar.Controls.GroupPanel panelAttention;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.FlowLayoutPanel panelConsole;
        private DevComponents.DotNetBar.ButtonX btnStop;
        private DevComponents.DotNetBar.ButtonX btnPause;
        private DevComponents.DotNetBar.Controls.SwitchButton swJogStep;
        private DevComponents.DotNetBar.RadialMenuItem radialMenuItem2;
        private DevComponents.DotNetBar.RadialMenuItem radialMenuItem4;
        private DevComponents.DotNetBar.Controls.SwitchButton swContinuity;
        private DevComponents.DotNetBar.ButtonX btnContinue;
        private DevComponents.DotNetBar.ButtonX btnServoOn;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.TableLayoutPanel panelBoard;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.ButtonX btnPositiveRun;
        private DevComponents.DotNetBar.ButtonX btnLast;
        private System.Windows.Forms.TableLayoutPanel panelSwitch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX4;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX5;
        private DevComponents.DotNetBar.Controls.TextBoxX tbxMin;
        private DevComponents.DotNetBar.Controls.Slider slider1;
        private System.Windows.Forms.TableLayoutPanel panelPulseLabel;
        private DevComponents.DotNetBar.LabelX lblMinPulse;
        private DevComponents.DotNetBar.LabelX lblMotorPulse;
        private DevComponents.DotNetBar.LabelX lblMaxPulse;
        private DevComponents.DotNetBar.ButtonX btnNativeRun;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.FlowLayoutPanel panelLastStep;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.SuperTabStrip tabStripAxis;
        private DevComponents.DotNetBar.SuperTabItem superTabItem1;
        private DevComponents.DotNetBar.Command cmdPauseContinue;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        private DevComponents.DotNetBar.SuperTabItem superTabItem3;
        private DevComponents.DotNetBar.SuperTabItem superTabItem4;
        private DevComponents.DotNetBar.ButtonX btnServoOff;
        private System.Windows.Forms.Timer timer2;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxAutoTest;
        private DevComponents.DotNetBar.Controls.RangeSlider rangeSlider1;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameLocal;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValueMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
    }
}
