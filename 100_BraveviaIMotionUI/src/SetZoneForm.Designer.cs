namespace Bravevia.IMotion.UI
{
    partial class SetZoneForm
    {
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetZoneForm));
            System.Windows.Forms.DataGridViewCellStyle alternatingCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnNext = new DevComponents.DotNetBar.ButtonX();
            this.panelAttention = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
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
            this.btnSkip = new DevComponents.DotNetBar.ButtonX();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.cmdPauseContinue = new DevComponents.DotNetBar.Command(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelAttention.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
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
            // btnNext
            // 
            this.btnNext.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNext.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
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
            // dgvParams
            // 
            alternatingCellStyle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.dgvParams.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dgvParams.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            columnHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeaderCellStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            columnHeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParams.ColumnHeadersDefaultCellStyle = columnHeaderCellStyle;
            this.dgvParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameLocal,
            this.Value,
            this.ValueMin,
            this.Unit});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParams.DefaultCellStyle = defaultCellStyle;
            resources.ApplyResources(this.dgvParams, "dgvParams");
            this.dgvParams.EnableHeadersVisualStyles = false;
            this.dgvParams.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvParams.Name = "dgvParams";
            rowHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            rowHeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParams.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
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
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // textBoxX4
            // 
            this.textBoxX4.Border.Class = "TextBoxBorder";
            this.textBoxX4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX4, "textBoxX4");
            this.textBoxX4.Name = "textBoxX4";
            this.textBoxX4.PreventEnterBeep = true;
            this.textBoxX4.ReadOnly = true;
            // 
            // textBoxX5
            // 
            this.textBoxX5.Border.Class = "TextBoxBorder";
            this.textBoxX5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxX5, "textBoxX5");
            this.textBoxX5.Name = "textBoxX5";
            this.textBoxX5.PreventEnterBeep = true;
            this.textBoxX5.ReadOnly = true;
            // 
            // tbxMin
            // 
            this.tbxMin.Border.Class = "TextBoxBorder";
            this.tbxMin.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tbxMin, "tbxMin");
            this.tbxMin.Name = "tbxMin";
            this.tbxMin.ReadOnly = true;
            // 
            // slider1
            // 
            this.slider1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel5.SetColumnSpan(this.slider1, 3);
            resources.ApplyResources(this.slider1, "slider1");
            this.slider1.LabelVisible = false;
            this.slider1.Name = "slider1";
            this.slider1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.slider1.Value = 0;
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
            this.btnServoOn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnServoOn, "btnServoOn");
            this.btnServoOn.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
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
            this.radialMenuItem2.Name = "radialMenuItem2";
            resources.ApplyResources(this.radialMenuItem2, "radialMenuItem2");
            // 
            // radialMenuItem4
            // 
            this.radialMenuItem4.Name = "radialMenuItem4";
            resources.ApplyResources(this.radialMenuItem4, "radialMenuItem4");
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
            this.btnServoOff.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnServoOff, "btnServoOff");
            this.btnServoOff.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.btnServoOff.Name = "btnServoOff";
            this.btnServoOff.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnNativeRun
            // 
            this.btnNativeRun.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnNativeRun, "btnNativeRun");
            this.btnNativeRun.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.btnNativeRun.Image = Properties.Resources.JogNative;
            this.btnNativeRun.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnNativeRun.Name = "btnNativeRun";
            this.btnNativeRun.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNativeRun.Tag = "";
            // 
            // btnPositiveRun
            // 
            this.btnPositiveRun.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnPositiveRun, "btnPositiveRun");
            this.btnPositiveRun.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.btnPositiveRun.Image = Properties.Resources.JogPositive;
            this.btnPositiveRun.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnPositiveRun.Name = "btnPositiveRun";
            this.btnPositiveRun.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPositiveRun.Tag = "";
            // 
            // tabStripAxis
            // 
            this.tabStripAxis.AutoSelectAttachedControl = false;
            this.tabStripAxis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tabStripAxis.ContainerControlProcessDialogKey = true;
            this.tabStripAxis.ControlBox.CloseBox.Name = "";
            this.tabStripAxis.ControlBox.MenuBox.Name = "";
            this.tabStripAxis.ControlBox.Name = "";
            this.tabStripAxis.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabStripAxis.ControlBox.MenuBox,
            this.tabStripAxis.ControlBox.CloseBox});
            resources.ApplyResources(this.tabStripAxis, "tabStripAxis");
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
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "superTabItem1";
            resources.ApplyResources(this.superTabItem1, "superTabItem1");
            // 
            // superTabItem2
            // 
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            resources.ApplyResources(this.superTabItem2, "superTabItem2");
            // 
            // superTabItem3
            // 
            this.superTabItem3.GlobalItem = false;
            this.superTabItem3.Name = "superTabItem3";
            resources.ApplyResources(this.superTabItem3, "superTabItem3");
            // 
            // superTabItem4
            // 
            this.superTabItem4.GlobalItem = false;
            this.superTabItem4.Name = "superTabItem4";
            resources.ApplyResources(this.superTabItem4, "superTabItem4");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panelBoard);
            this.panel2.Controls.Add(this.panelAttention);
            this.panel2.Controls.Add(this.panelLastStep);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panelLastStep
            // 
            resources.ApplyResources(this.panelLastStep, "panelLastStep");
            this.panelLastStep.Controls.Add(this.btnSkip);
            this.panelLastStep.Controls.Add(this.btnNext);
            this.panelLastStep.Name = "panelLastStep";
            // 
            // btnSkip
            // 
            this.btnSkip.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSkip.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            resources.ApplyResources(this.btnSkip, "btnSkip");
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.expandableSplitter1, "expandableSplitter1");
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
            this.panel1.Controls.Add(this.dgvParams);
            this.panel1.Controls.Add(this.tabStripAxis);
            this.panel1.Name = "panel1";
            // 
            // SetZoneForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.panel2);
            this.Name = "SetZoneForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.SetZoneForm_Load);
            this.VisibleChanged += new System.EventHandler(this.SetZoneForm_VisibleChanged);
            this.panelAttention.ResumeLayout(false);
            this.panelAttention.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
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

        private DevComponents.DotNetBar.Controls.DataGridViewX dgvParams;
        private DevComponents.DotNetBar.Controls.GroupPanel panelAttention;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.RadialMenuItem radialMenuItem2;
        private DevComponents.DotNetBar.RadialMenuItem radialMenuItem4;
        private DevComponents.DotNetBar.ButtonX btnServoOn;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.TableLayoutPanel panelBoard;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.ButtonX btnPositiveRun;
        private DevComponents.DotNetBar.ButtonX btnNext;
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
        private DevComponents.DotNetBar.ButtonX btnSkip;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameLocal;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValueMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
    }
}
