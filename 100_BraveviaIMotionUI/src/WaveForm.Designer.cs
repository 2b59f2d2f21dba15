using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public partial class WaveForm : BusinessForm, IReserveModeChanged, IReserveDisonnected
    {
        /// <summary>
        /// Builds the form's controls; layout stays suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaveForm));
            DevComponents.DotNetBar.SuperGrid.Style.Background background1 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding1 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding2 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding3 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding4 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding5 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Background background2 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding6 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding7 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding8 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding9 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding10 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            _ChartXy chartXy1 = new _ChartXy();
            DevComponents.DotNetBar.Charts.ChartAxisY chartAxisY1 = new DevComponents.DotNetBar.Charts.ChartAxisY();
            DevComponents.DotNetBar.Charts.Style.Padding padding11 = new DevComponents.DotNetBar.Charts.Style.Padding();
            DevComponents.DotNetBar.Charts.ChartAxisY chartAxisY2 = new DevComponents.DotNetBar.Charts.ChartAxisY();
            DevComponents.DotNetBar.Charts.Style.Padding padding12 = new DevComponents.DotNetBar.Charts.Style.Padding();
            DevComponents.DotNetBar.Charts.Style.Background background3 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.ChartSeries chartSeries1 = new DevComponents.DotNetBar.Charts.ChartSeries();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint1 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint2 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint3 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint4 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint5 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint6 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint7 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint8 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint9 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint10 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.Style.Background background4 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background5 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.BorderColor borderColor1 = new DevComponents.DotNetBar.Charts.Style.BorderColor();
            DevComponents.DotNetBar.Charts.Style.Thickness thickness1 = new DevComponents.DotNetBar.Charts.Style.Thickness();
            DevComponents.DotNetBar.Charts.Style.Padding padding13 = new DevComponents.DotNetBar.Charts.Style.Padding();
            DevComponents.DotNetBar.Charts.Style.Background background6 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.BorderColor borderColor2 = new DevComponents.DotNetBar.Charts.Style.BorderColor();
            DevComponents.DotNetBar.Charts.Style.Thickness thickness2 = new DevComponents.DotNetBar.Charts.Style.Thickness();
            DevComponents.DotNetBar.Charts.Style.Padding padding14 = new DevComponents.DotNetBar.Charts.Style.Padding();
            DevComponents.DotNetBar.Charts.Style.Background background7 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.BorderColor borderColor3 = new DevComponents.DotNetBar.Charts.Style.BorderColor();
            DevComponents.DotNetBar.Charts.Style.Thickness thickness3 = new DevComponents.DotNetBar.Charts.Style.Thickness();
            DevComponents.DotNetBar.Charts.Style.Padding padding15 = new DevComponents.DotNetBar.Charts.Style.Padding();
            DevComponents.DotNetBar.Charts.Style.Padding padding16 = new DevComponents.DotNetBar.Charts.Style.Padding();
            DevComponents.DotNetBar.Charts.Style.Background background8 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background9 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background10 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background11 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background12 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background13 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background14 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background15 = new DevComponents.DotNetBar.Charts.Style.Background();
            this.splitterConfiguration = new DevComponents.DotNetBar.ExpandableSplitter();
            this.panelConfiguration = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new PanelEx2();
            this.panelFile = new DevComponents.DotNetBar.ExpandablePanel();
            this.fileGrid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.colFileName = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colNameFile = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colEnableFile = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colFactorFile = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colOffsetFile = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colClassificationFile = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colIsHorizontalAxisTopFile = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.panelCalculation = new DevComponents.DotNetBar.ExpandablePanel();
            this.calculataionGrid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.colNameCalculation = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colExpressionCalculation = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colEnabledCalculation = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colFactorCalculation = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colClassificationCalculation = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.panelNormal = new DevComponents.DotNetBar.ExpandablePanel();
            this.normalGrid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.colNameNormal = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colDataLengthNormal = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colFactorNormal = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colOffsetNormal = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colClassificationNormal = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.panelCustom = new DevComponents.DotNetBar.ExpandablePanel();
            this.customGrid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.colNameCustom = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colAddressCustom = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colEnabledCustom = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colIntegerTypeCustom = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colFactorCustom = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colOffsetCustom = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.colClassificationCustom = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.panelSmooth = new DevComponents.DotNetBar.ExpandablePanel();
            this.sliderSmooth = new DelaySlider();
            this.panelPeriod = new DevComponents.DotNetBar.ExpandablePanel();
            this.sliderPeriod = new DevComponents.DotNetBar.Controls.Slider();
            this.panelTriggerB = new DevComponents.DotNetBar.ExpandablePanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbTriggerSlopeB = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.cmbTriggerFilterB = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.cmbTriggerItemB = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.txtTriggerLevelB = new System.Windows.Forms.NumericUpDown();
            this.panelTriggerA = new DevComponents.DotNetBar.ExpandablePanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbTriggerSlopeA = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.cmbTriggerFilterA = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.cmbTriggerItemA = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.txtTriggerLevelA = new System.Windows.Forms.NumericUpDown();
            this.panelTriggerCommon = new DevComponents.DotNetBar.ExpandablePanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.cmbTriggerCondition = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cmbTriggerPosition = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbTriggerSingle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.panelKeepForm = new System.Windows.Forms.FlowLayoutPanel();
            this.cbxKeepForm = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmdTrigger = new DevComponents.DotNetBar.Command(this.components);
            this.splitterConsole = new DevComponents.DotNetBar.ExpandableSplitter();
            this.panelConsoleOuter = new System.Windows.Forms.TableLayoutPanel();
            this.barConsole = new DevComponents.DotNetBar.Bar();
            this.btnBegin = new DevComponents.DotNetBar.ButtonItem();
            this.btnEnd = new DevComponents.DotNetBar.ButtonItem();
            this.btnEnableTrigger = new DevComponents.DotNetBar.ButtonItem();
            this.btnDisableTrigger = new DevComponents.DotNetBar.ButtonItem();
            this.btnEnlarge = new DevComponents.DotNetBar.ButtonItem();
            this.btnShrink = new DevComponents.DotNetBar.ButtonItem();
            this.btnRestore = new DevComponents.DotNetBar.ButtonItem();
            this.btnDrag = new DevComponents.DotNetBar.ButtonItem();
            this.btnMeasure = new DevComponents.DotNetBar.ButtonItem();
            this.btnVernier = new DevComponents.DotNetBar.ButtonItem();
            this.btnImport = new DevComponents.DotNetBar.ButtonItem();
            this.btnExport = new DevComponents.DotNetBar.ButtonItem();
            this.btnSetting = new DevComponents.DotNetBar.ButtonItem();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx2 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboBoxEx3 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.chartControl1 = new BaseChartControl();
            this.panelConfiguration.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelFile.SuspendLayout();
            this.panelCalculation.SuspendLayout();
            this.panelNormal.SuspendLayout();
            this.panelCustom.SuspendLayout();
            this.panelSmooth.SuspendLayout();
            this.panelPeriod.SuspendLayout();
            this.panelTriggerB.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerLevelB)).BeginInit();
            this.panelTriggerA.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerLevelA)).BeginInit();
            this.panelTriggerCommon.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelKeepForm.SuspendLayout();
            this.panelConsoleOuter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barConsole)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitterConfiguration
            // 
            resources.ApplyResources(this.splitterConfiguration, "splitterConfiguration");
            this.splitterConfiguration.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitterConfiguration.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitterConfiguration.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterConfiguration.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.splitterConfiguration.ExpandableControl = this.panelConfiguration;
            this.splitterConfiguration.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitterConfiguration.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterConfiguration.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitterConfiguration.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterConfiguration.ForeColor = System.Drawing.Color.Black;
            this.splitterConfiguration.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitterConfiguration.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterConfiguration.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitterConfiguration.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitterConfiguration.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.splitterConfiguration.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.splitterConfiguration.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.splitterConfiguration.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.splitterConfiguration.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitterConfiguration.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterConfiguration.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitterConfiguration.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterConfiguration.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitterConfiguration.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterConfiguration.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitterConfiguration.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitterConfiguration.Name = "splitterConfiguration";
            this.splitterConfiguration.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.splitterConfiguration.TabStop = false;
            // 
            // panelConfiguration
            // 
            resources.ApplyResources(this.panelConfiguration, "panelConfiguration");
            this.panelConfiguration.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelConfiguration.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelConfiguration.Controls.Add(this.panelEx1);
            this.panelConfiguration.Controls.Add(this.panelKeepForm);
            this.panelConfiguration.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelConfiguration.Name = "panelConfiguration";
            this.panelConfiguration.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelConfiguration.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelConfiguration.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelConfiguration.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelConfiguration.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelConfiguration.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelConfiguration.Style.GradientAngle = 90;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.panelFile);
            this.panelEx1.Controls.Add(this.panelCalculation);
            this.panelEx1.Controls.Add(this.panelNormal);
            this.panelEx1.Controls.Add(this.panelCustom);
            this.panelEx1.Controls.Add(this.panelSmooth);
            this.panelEx1.Controls.Add(this.panelPeriod);
            this.panelEx1.Controls.Add(this.panelTriggerB);
            this.panelEx1.Controls.Add(this.panelTriggerA);
            this.panelEx1.Controls.Add(this.panelTriggerCommon);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // panelFile
            // 
            resources.ApplyResources(this.panelFile, "panelFile");
            this.panelFile.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelFile.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelFile.Controls.Add(this.fileGrid);
            this.panelFile.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelFile.HideControlsWhenCollapsed = true;
            this.panelFile.Name = "panelFile";
            this.panelFile.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelFile.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelFile.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelFile.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelFile.Style.GradientAngle = 90;
            this.panelFile.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.panelFile.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelFile.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelFile.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelFile.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelFile.TitleStyle.GradientAngle = 90;
            // 
            // fileGrid
            // 
            resources.ApplyResources(this.fileGrid, "fileGrid");
            this.fileGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.fileGrid.Name = "fileGrid";
            this.fileGrid.PrimaryGrid.AllowRowResize = true;
            this.fileGrid.PrimaryGrid.AutoExpandSetGroup = true;
            this.fileGrid.PrimaryGrid.AutoGenerateColumns = false;
            this.fileGrid.PrimaryGrid.Caption.Text = resources.GetString("resource.Text");
            this.fileGrid.PrimaryGrid.ColumnHeader.RowHeight = 30;
            this.fileGrid.PrimaryGrid.Columns.Add(this.colFileName);
            this.fileGrid.PrimaryGrid.Columns.Add(this.colNameFile);
            this.fileGrid.PrimaryGrid.Columns.Add(this.colEnableFile);
            this.fileGrid.PrimaryGrid.Columns.Add(this.colFactorFile);
            this.fileGrid.PrimaryGrid.Columns.Add(this.colOffsetFile);
            this.fileGrid.PrimaryGrid.Columns.Add(this.colClassificationFile);
            this.fileGrid.PrimaryGrid.Columns.Add(this.colIsHorizontalAxisTopFile);
            this.fileGrid.PrimaryGrid.DefaultRowHeight = 28;
            this.fileGrid.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            background1.Color1 = System.Drawing.Color.AliceBlue;
            background1.Color2 = System.Drawing.Color.LightSteelBlue;
            background1.GradientAngle = 45;
            this.fileGrid.PrimaryGrid.DefaultVisualStyles.GroupHeaderStyles.Default.Background = background1;
            this.fileGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Triangle;
            this.fileGrid.PrimaryGrid.Footer.Text = resources.GetString("resource.Text1");
            this.fileGrid.PrimaryGrid.GroupByRow.Text = resources.GetString("resource.Text2");
            this.fileGrid.PrimaryGrid.Header.Text = resources.GetString("resource.Text3");
            this.fileGrid.PrimaryGrid.MouseEditMode = DevComponents.DotNetBar.SuperGrid.MouseEditMode.SingleClick;
            this.fileGrid.PrimaryGrid.NoRowsText = resources.GetString("fileGrid.PrimaryGrid.NoRowsText");
            this.fileGrid.PrimaryGrid.NullString = resources.GetString("fileGrid.PrimaryGrid.NullString");
            this.fileGrid.PrimaryGrid.ShowGroupUnderline = false;
            this.fileGrid.PrimaryGrid.ShowRowHeaders = false;
            this.fileGrid.PrimaryGrid.SortLevel = DevComponents.DotNetBar.SuperGrid.SortLevel.None;
            this.fileGrid.PrimaryGrid.Title.Text = resources.GetString("resource.Text4");
            this.fileGrid.PrimaryGrid.UseAlternateRowStyle = true;
            // 
            // colFileName
            // 
            this.colFileName.DataPropertyName = "FileName";
            this.colFileName.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.colFileName.EnableGroupHeaderMarkup = true;
            resources.ApplyResources(this.colFileName, "colFileName");
            this.colFileName.Name = "";
            this.colFileName.Visible = false;
            // 
            // colNameFile
            // 
            this.colNameFile.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colNameFile.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
            this.colNameFile.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.colNameFile.DataPropertyName = "Name";
            this.colNameFile.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.colNameFile.HeaderStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            padding1.Left = 5;
            this.colNameFile.HeaderStyles.Default.Margin = padding1;
            resources.ApplyResources(this.colNameFile, "colNameFile");
            this.colNameFile.Name = "";
            this.colNameFile.Width = 160;
            // 
            // colEnableFile
            // 
            this.colEnableFile.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colEnableFile.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colEnableFile.DataPropertyName = "Enabled";
            this.colEnableFile.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            resources.ApplyResources(this.colEnableFile, "colEnableFile");
            this.colEnableFile.Name = "";
            // 
            // colFactorFile
            // 
            this.colFactorFile.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colFactorFile.CellStyles.NotSelectable.TextColor = System.Drawing.Color.Fuchsia;
            this.colFactorFile.DataPropertyName = "PickFactor";
            resources.ApplyResources(this.colFactorFile, "colFactorFile");
            this.colFactorFile.Name = "";
            this.colFactorFile.Width = 40;
            // 
            // colOffsetFile
            // 
            this.colOffsetFile.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colOffsetFile.CellStyles.NotSelectable.TextColor = System.Drawing.Color.Fuchsia;
            this.colOffsetFile.DataPropertyName = "Offset";
            resources.ApplyResources(this.colOffsetFile, "colOffsetFile");
            this.colOffsetFile.Name = "";
            this.colOffsetFile.Width = 40;
            // 
            // colClassificationFile
            // 
            this.colClassificationFile.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colClassificationFile.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colClassificationFile.DataPropertyName = "Classification";
            resources.ApplyResources(this.colClassificationFile, "colClassificationFile");
            this.colClassificationFile.Name = "";
            this.colClassificationFile.Width = 5;
            // 
            // colIsHorizontalAxisTopFile
            // 
            this.colIsHorizontalAxisTopFile.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.Multiple;
            this.colIsHorizontalAxisTopFile.DataPropertyName = "IsHorizontalAxisTop";
            this.colIsHorizontalAxisTopFile.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridSwitchButtonEditControl);
            resources.ApplyResources(this.colIsHorizontalAxisTopFile, "colIsHorizontalAxisTopFile");
            this.colIsHorizontalAxisTopFile.Name = "";
            // 
            // panelCalculation
            // 
            resources.ApplyResources(this.panelCalculation, "panelCalculation");
            this.panelCalculation.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelCalculation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelCalculation.Controls.Add(this.calculataionGrid);
            this.panelCalculation.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelCalculation.Expanded = false;
            this.panelCalculation.ExpandedBounds = new System.Drawing.Rectangle(0, 182, 421, 86);
            this.panelCalculation.HideControlsWhenCollapsed = true;
            this.panelCalculation.Name = "panelCalculation";
            this.panelCalculation.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelCalculation.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelCalculation.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelCalculation.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelCalculation.Style.GradientAngle = 90;
            this.panelCalculation.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.panelCalculation.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelCalculation.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelCalculation.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelCalculation.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelCalculation.TitleStyle.GradientAngle = 90;
            // 
            // calculataionGrid
            // 
            resources.ApplyResources(this.calculataionGrid, "calculataionGrid");
            this.calculataionGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.calculataionGrid.Name = "calculataionGrid";
            this.calculataionGrid.PrimaryGrid.AllowRowDelete = true;
            this.calculataionGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this.calculataionGrid.PrimaryGrid.AllowRowInsert = true;
            this.calculataionGrid.PrimaryGrid.AllowRowResize = true;
            this.calculataionGrid.PrimaryGrid.AutoGenerateColumns = false;
            this.calculataionGrid.PrimaryGrid.Caption.Text = resources.GetString("resource.Text5");
            this.calculataionGrid.PrimaryGrid.ColumnHeader.RowHeight = 30;
            this.calculataionGrid.PrimaryGrid.Columns.Add(this.colNameCalculation);
            this.calculataionGrid.PrimaryGrid.Columns.Add(this.colExpressionCalculation);
            this.calculataionGrid.PrimaryGrid.Columns.Add(this.colEnabledCalculation);
            this.calculataionGrid.PrimaryGrid.Columns.Add(this.colFactorCalculation);
            this.calculataionGrid.PrimaryGrid.Columns.Add(this.colClassificationCalculation);
            this.calculataionGrid.PrimaryGrid.DefaultRowHeight = 28;
            this.calculataionGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.calculataionGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.calculataionGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.calculataionGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.calculataionGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.calculataionGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.calculataionGrid.PrimaryGrid.Footer.Text = resources.GetString("resource.Text6");
            this.calculataionGrid.PrimaryGrid.GroupByRow.Text = resources.GetString("resource.Text7");
            this.calculataionGrid.PrimaryGrid.Header.Text = resources.GetString("resource.Text8");
            this.calculataionGrid.PrimaryGrid.MouseEditMode = DevComponents.DotNetBar.SuperGrid.MouseEditMode.SingleClick;
            this.calculataionGrid.PrimaryGrid.NoRowsText = resources.GetString("calculataionGrid.PrimaryGrid.NoRowsText");
            this.calculataionGrid.PrimaryGrid.NullString = resources.GetString("calculataionGrid.PrimaryGrid.NullString");
            this.calculataionGrid.PrimaryGrid.ShowInsertRow = true;
            this.calculataionGrid.PrimaryGrid.SortLevel = DevComponents.DotNetBar.SuperGrid.SortLevel.None;
            this.calculataionGrid.PrimaryGrid.Title.RowHeaderVisibility = DevComponents.DotNetBar.SuperGrid.RowHeaderVisibility.Never;
            this.calculataionGrid.PrimaryGrid.Title.Text = resources.GetString("resource.Text9");
            this.calculataionGrid.PrimaryGrid.UseAlternateRowStyle = true;
            // 
            // colNameCalculation
            // 
            this.colNameCalculation.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colNameCalculation.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.colNameCalculation.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            padding2.Left = 3;
            this.colNameCalculation.CellStyles.Default.Margin = padding2;
            this.colNameCalculation.CellStyles.Selected.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colNameCalculation.CellStyles.Selected.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.colNameCalculation.CellStyles.Selected.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            padding3.Left = 3;
            this.colNameCalculation.CellStyles.Selected.Margin = padding3;
            this.colNameCalculation.DataPropertyName = "Name";
            this.colNameCalculation.HeaderStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            padding4.Left = 3;
            this.colNameCalculation.HeaderStyles.Default.Margin = padding4;
            resources.ApplyResources(this.colNameCalculation, "colNameCalculation");
            this.colNameCalculation.Name = "";
            // 
            // colExpressionCalculation
            // 
            this.colExpressionCalculation.DataPropertyName = "Status";
            this.colExpressionCalculation.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridButtonXEditControl);
            this.colExpressionCalculation.HeaderStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            padding5.Left = 3;
            this.colExpressionCalculation.HeaderStyles.Default.Margin = padding5;
            resources.ApplyResources(this.colExpressionCalculation, "colExpressionCalculation");
            this.colExpressionCalculation.MarkRowDirtyOnCellValueChange = false;
            this.colExpressionCalculation.Name = "";
            this.colExpressionCalculation.Width = 80;
            // 
            // colEnabledCalculation
            // 
            this.colEnabledCalculation.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colEnabledCalculation.DataPropertyName = "Enabled";
            this.colEnabledCalculation.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            resources.ApplyResources(this.colEnabledCalculation, "colEnabledCalculation");
            this.colEnabledCalculation.Name = "";
            // 
            // colFactorCalculation
            // 
            this.colFactorCalculation.DataPropertyName = "PickFactor";
            resources.ApplyResources(this.colFactorCalculation, "colFactorCalculation");
            this.colFactorCalculation.Name = "";
            this.colFactorCalculation.Width = 40;
            // 
            // colClassificationCalculation
            // 
            this.colClassificationCalculation.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colClassificationCalculation.DataPropertyName = "Classification";
            resources.ApplyResources(this.colClassificationCalculation, "colClassificationCalculation");
            this.colClassificationCalculation.Name = "";
            // 
            // panelNormal
            // 
            resources.ApplyResources(this.panelNormal, "panelNormal");
            this.panelNormal.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelNormal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelNormal.Controls.Add(this.normalGrid);
            this.panelNormal.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelNormal.Expanded = false;
            this.panelNormal.ExpandedBounds = new System.Drawing.Rectangle(0, 156, 404, 86);
            this.panelNormal.HideControlsWhenCollapsed = true;
            this.panelNormal.Name = "panelNormal";
            this.panelNormal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelNormal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelNormal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelNormal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelNormal.Style.GradientAngle = 90;
            this.panelNormal.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.panelNormal.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelNormal.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelNormal.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelNormal.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelNormal.TitleStyle.GradientAngle = 90;
            // 
            // normalGrid
            // 
            resources.ApplyResources(this.normalGrid, "normalGrid");
            this.normalGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.normalGrid.Name = "normalGrid";
            this.normalGrid.PrimaryGrid.AllowRowResize = true;
            this.normalGrid.PrimaryGrid.AutoExpandSetGroup = true;
            this.normalGrid.PrimaryGrid.AutoGenerateColumns = false;
            this.normalGrid.PrimaryGrid.Caption.Text = resources.GetString("resource.Text10");
            this.normalGrid.PrimaryGrid.ColumnHeader.RowHeight = 30;
            this.normalGrid.PrimaryGrid.Columns.Add(this.colNameNormal);
            this.normalGrid.PrimaryGrid.Columns.Add(this.colDataLengthNormal);
            this.normalGrid.PrimaryGrid.Columns.Add(this.colFactorNormal);
            this.normalGrid.PrimaryGrid.Columns.Add(this.colOffsetNormal);
            this.normalGrid.PrimaryGrid.Columns.Add(this.colClassificationNormal);
            this.normalGrid.PrimaryGrid.DefaultRowHeight = 28;
            this.normalGrid.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            background2.Color1 = System.Drawing.Color.AliceBlue;
            background2.Color2 = System.Drawing.Color.LightSteelBlue;
            background2.GradientAngle = 45;
            this.normalGrid.PrimaryGrid.DefaultVisualStyles.GroupHeaderStyles.Default.Background = background2;
            this.normalGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Triangle;
            this.normalGrid.PrimaryGrid.Footer.Text = resources.GetString("resource.Text11");
            this.normalGrid.PrimaryGrid.GroupByRow.Text = resources.GetString("resource.Text12");
            this.normalGrid.PrimaryGrid.Header.Text = resources.GetString("resource.Text13");
            this.normalGrid.PrimaryGrid.MouseEditMode = DevComponents.DotNetBar.SuperGrid.MouseEditMode.SingleClick;
            this.normalGrid.PrimaryGrid.NoRowsText = resources.GetString("normalGrid.PrimaryGrid.NoRowsText");
            this.normalGrid.PrimaryGrid.NullString = resources.GetString("normalGrid.PrimaryGrid.NullString");
            this.normalGrid.PrimaryGrid.ShowGroupUnderline = false;
            this.normalGrid.PrimaryGrid.ShowRowHeaders = false;
            this.normalGrid.PrimaryGrid.SortLevel = DevComponents.DotNetBar.SuperGrid.SortLevel.None;
            this.normalGrid.PrimaryGrid.Title.Text = resources.GetString("resource.Text14");
            this.normalGrid.PrimaryGrid.UseAlternateRowStyle = true;
            // 
            // colNameNormal
            // 
            this.colNameNormal.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.colNameNormal.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colNameNormal.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
            this.colNameNormal.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            padding6.Left = 5;
            this.colNameNormal.CellStyles.Default.Margin = padding6;
            this.colNameNormal.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colNameNormal.DataPropertyName = "Name";
            this.colNameNormal.DisplayIndex = 0;
            this.colNameNormal.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.colNameNormal.HeaderStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            padding7.Left = 5;
            this.colNameNormal.HeaderStyles.Default.Margin = padding7;
            resources.ApplyResources(this.colNameNormal, "colNameNormal");
            this.colNameNormal.Name = "";
            this.colNameNormal.Width = 160;
            // 
            // colDataLengthNormal
            // 
            this.colDataLengthNormal.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colDataLengthNormal.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colDataLengthNormal.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colDataLengthNormal.DataPropertyName = "DataLength";
            this.colDataLengthNormal.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            resources.ApplyResources(this.colDataLengthNormal, "colDataLengthNormal");
            this.colDataLengthNormal.Name = "";
            // 
            // colFactorNormal
            // 
            this.colFactorNormal.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colFactorNormal.CellStyles.NotSelectable.TextColor = System.Drawing.Color.Fuchsia;
            this.colFactorNormal.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colFactorNormal.DataPropertyName = "Factor";
            resources.ApplyResources(this.colFactorNormal, "colFactorNormal");
            this.colFactorNormal.Name = "";
            this.colFactorNormal.Width = 40;
            // 
            // colOffsetNormal
            // 
            this.colOffsetNormal.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colOffsetNormal.CellStyles.NotSelectable.TextColor = System.Drawing.Color.Fuchsia;
            this.colOffsetNormal.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colOffsetNormal.DataPropertyName = "Offset";
            resources.ApplyResources(this.colOffsetNormal, "colOffsetNormal");
            this.colOffsetNormal.Name = "";
            this.colOffsetNormal.Width = 40;
            // 
            // colClassificationNormal
            // 
            this.colClassificationNormal.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colClassificationNormal.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.colClassificationNormal.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colClassificationNormal.DataPropertyName = "Classification";
            resources.ApplyResources(this.colClassificationNormal, "colClassificationNormal");
            this.colClassificationNormal.Name = "";
            this.colClassificationNormal.Width = 10;
            // 
            // panelCustom
            // 
            resources.ApplyResources(this.panelCustom, "panelCustom");
            this.panelCustom.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelCustom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelCustom.Controls.Add(this.customGrid);
            this.panelCustom.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelCustom.Expanded = false;
            this.panelCustom.ExpandedBounds = new System.Drawing.Rectangle(0, 130, 404, 86);
            this.panelCustom.HideControlsWhenCollapsed = true;
            this.panelCustom.Name = "panelCustom";
            this.panelCustom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelCustom.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelCustom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelCustom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelCustom.Style.GradientAngle = 90;
            this.panelCustom.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.panelCustom.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelCustom.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelCustom.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelCustom.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelCustom.TitleStyle.GradientAngle = 90;
            // 
            // customGrid
            // 
            resources.ApplyResources(this.customGrid, "customGrid");
            this.customGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.customGrid.Name = "customGrid";
            this.customGrid.PrimaryGrid.AllowRowDelete = true;
            this.customGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this.customGrid.PrimaryGrid.AllowRowInsert = true;
            this.customGrid.PrimaryGrid.AllowRowResize = true;
            this.customGrid.PrimaryGrid.AutoGenerateColumns = false;
            this.customGrid.PrimaryGrid.Caption.Text = resources.GetString("resource.Text15");
            this.customGrid.PrimaryGrid.ColumnHeader.RowHeight = 30;
            this.customGrid.PrimaryGrid.Columns.Add(this.colNameCustom);
            this.customGrid.PrimaryGrid.Columns.Add(this.colAddressCustom);
            this.customGrid.PrimaryGrid.Columns.Add(this.colEnabledCustom);
            this.customGrid.PrimaryGrid.Columns.Add(this.colIntegerTypeCustom);
            this.customGrid.PrimaryGrid.Columns.Add(this.colFactorCustom);
            this.customGrid.PrimaryGrid.Columns.Add(this.colOffsetCustom);
            this.customGrid.PrimaryGrid.Columns.Add(this.colClassificationCustom);
            this.customGrid.PrimaryGrid.DefaultRowHeight = 28;
            this.customGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.customGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.customGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.customGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.customGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.customGrid.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.customGrid.PrimaryGrid.Footer.Text = resources.GetString("resource.Text16");
            this.customGrid.PrimaryGrid.GroupByRow.Text = resources.GetString("resource.Text17");
            this.customGrid.PrimaryGrid.Header.Text = resources.GetString("resource.Text18");
            this.customGrid.PrimaryGrid.MouseEditMode = DevComponents.DotNetBar.SuperGrid.MouseEditMode.SingleClick;
            this.customGrid.PrimaryGrid.NoRowsText = resources.GetString("customGrid.PrimaryGrid.NoRowsText");
            this.customGrid.PrimaryGrid.NullString = resources.GetString("customGrid.PrimaryGrid.NullString");
            this.customGrid.PrimaryGrid.ShowInsertRow = true;
            this.customGrid.PrimaryGrid.SortLevel = DevComponents.DotNetBar.SuperGrid.SortLevel.None;
            this.customGrid.PrimaryGrid.Title.RowHeaderVisibility = DevComponents.DotNetBar.SuperGrid.RowHeaderVisibility.Never;
            this.customGrid.PrimaryGrid.Title.Text = resources.GetString("resource.Text19");
            this.customGrid.PrimaryGrid.UseAlternateRowStyle = true;
            // 
            // colNameCustom
            // 
            this.colNameCustom.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colNameCustom.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.colNameCustom.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            padding8.Left = 3;
            this.colNameCustom.CellStyles.Default.Margin = padding8;
            this.colNameCustom.CellStyles.Selected.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.colNameCustom.CellStyles.Selected.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.colNameCustom.CellStyles.Selected.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            padding9.Left = 3;
            this.colNameCustom.CellStyles.Selected.Margin = padding9;
            this.colNameCustom.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colNameCustom.DataPropertyName = "Name";
            this.colNameCustom.HeaderStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            padding10.Left = 3;
            this.colNameCustom.HeaderStyles.Default.Margin = padding10;
            resources.ApplyResources(this.colNameCustom, "colNameCustom");
            this.colNameCustom.Name = "";
            this.colNameCustom.Width = 80;
            // 
            // colAddressCustom
            // 
            this.colAddressCustom.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colAddressCustom.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colAddressCustom.DataPropertyName = "AddressHex";
            resources.ApplyResources(this.colAddressCustom, "colAddressCustom");
            this.colAddressCustom.Name = "";
            // 
            // colEnabledCustom
            // 
            this.colEnabledCustom.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colEnabledCustom.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colEnabledCustom.DataPropertyName = "Enabled";
            this.colEnabledCustom.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            resources.ApplyResources(this.colEnabledCustom, "colEnabledCustom");
            this.colEnabledCustom.Name = "";
            // 
            // colIntegerTypeCustom
            // 
            this.colIntegerTypeCustom.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colIntegerTypeCustom.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colIntegerTypeCustom.DataPropertyName = "IntegerType";
            resources.ApplyResources(this.colIntegerTypeCustom, "colIntegerTypeCustom");
            this.colIntegerTypeCustom.Name = "";
            // 
            // colFactorCustom
            // 
            this.colFactorCustom.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colFactorCustom.DataPropertyName = "PickFactor";
            resources.ApplyResources(this.colFactorCustom, "colFactorCustom");
            this.colFactorCustom.Name = "";
            this.colFactorCustom.Width = 40;
            // 
            // colOffsetCustom
            // 
            this.colOffsetCustom.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colOffsetCustom.DataPropertyName = "Offset";
            resources.ApplyResources(this.colOffsetCustom, "colOffsetCustom");
            this.colOffsetCustom.Name = "";
            this.colOffsetCustom.Width = 40;
            // 
            // colClassificationCustom
            // 
            this.colClassificationCustom.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.colClassificationCustom.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.colClassificationCustom.DataPropertyName = "Classification";
            resources.ApplyResources(this.colClassificationCustom, "colClassificationCustom");
            this.colClassificationCustom.Name = "";
            // 
            // panelSmooth
            // 
            resources.ApplyResources(this.panelSmooth, "panelSmooth");
            this.panelSmooth.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelSmooth.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelSmooth.Controls.Add(this.sliderSmooth);
            this.panelSmooth.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelSmooth.Expanded = false;
            this.panelSmooth.ExpandedBounds = new System.Drawing.Rectangle(0, 104, 404, 76);
            this.panelSmooth.ExpandOnTitleClick = true;
            this.panelSmooth.HideControlsWhenCollapsed = true;
            this.panelSmooth.Name = "panelSmooth";
            this.panelSmooth.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelSmooth.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelSmooth.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelSmooth.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelSmooth.Style.GradientAngle = 90;
            this.panelSmooth.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.panelSmooth.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelSmooth.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelSmooth.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelSmooth.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelSmooth.TitleStyle.GradientAngle = 90;
            // 
            // sliderSmooth
            // 
            resources.ApplyResources(this.sliderSmooth, "sliderSmooth");
            this.sliderSmooth.BackColor = System.Drawing.Color.Transparent;
            this.sliderSmooth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderSmooth.DelayTimeSpan = 100;
            this.sliderSmooth.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderSmooth.Maximum = 50;
            this.sliderSmooth.Minimum = 1;
            this.sliderSmooth.Name = "sliderSmooth";
            this.sliderSmooth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sliderSmooth.TabStop = false;
            this.sliderSmooth.Value = 1;
            this.sliderSmooth.ValueChangedEx += new System.EventHandler(this.sliderSmooth_ValueChangedEx);
            this.sliderSmooth.ValueChanged += new System.EventHandler(this.sliderSmooth_ValueChanged);
            // 
            // panelPeriod
            // 
            resources.ApplyResources(this.panelPeriod, "panelPeriod");
            this.panelPeriod.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelPeriod.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelPeriod.Controls.Add(this.sliderPeriod);
            this.panelPeriod.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelPeriod.Expanded = false;
            this.panelPeriod.ExpandedBounds = new System.Drawing.Rectangle(0, 320, 404, 76);
            this.panelPeriod.ExpandOnTitleClick = true;
            this.panelPeriod.HideControlsWhenCollapsed = true;
            this.panelPeriod.Name = "panelPeriod";
            this.panelPeriod.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelPeriod.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelPeriod.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelPeriod.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelPeriod.Style.GradientAngle = 90;
            this.panelPeriod.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.panelPeriod.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelPeriod.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelPeriod.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelPeriod.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelPeriod.TitleStyle.GradientAngle = 90;
            // 
            // sliderPeriod
            // 
            resources.ApplyResources(this.sliderPeriod, "sliderPeriod");
            this.sliderPeriod.BackColor = System.Drawing.Color.Transparent;
            this.sliderPeriod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.sliderPeriod.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderPeriod.Maximum = 255;
            this.sliderPeriod.Minimum = 1;
            this.sliderPeriod.Name = "sliderPeriod";
            this.sliderPeriod.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sliderPeriod.TabStop = false;
            this.sliderPeriod.Value = 16;
            this.sliderPeriod.ValueChanged += new System.EventHandler(this.sliderPeriod_ValueChanged);
            // 
            // panelTriggerB
            // 
            resources.ApplyResources(this.panelTriggerB, "panelTriggerB");
            this.panelTriggerB.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelTriggerB.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelTriggerB.Controls.Add(this.tableLayoutPanel4);
            this.panelTriggerB.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelTriggerB.Expanded = false;
            this.panelTriggerB.ExpandedBounds = new System.Drawing.Rectangle(0, 173, 404, 147);
            this.panelTriggerB.ExpandOnTitleClick = true;
            this.panelTriggerB.HideControlsWhenCollapsed = true;
            this.panelTriggerB.Name = "panelTriggerB";
            this.panelTriggerB.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelTriggerB.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelTriggerB.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelTriggerB.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelTriggerB.Style.GradientAngle = 90;
            this.panelTriggerB.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.panelTriggerB.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelTriggerB.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelTriggerB.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelTriggerB.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelTriggerB.TitleStyle.GradientAngle = 90;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.Controls.Add(this.cmbTriggerSlopeB, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.labelX11, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelX12, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.cmbTriggerFilterB, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelX13, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.cmbTriggerItemB, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelX14, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtTriggerLevelB, 1, 2);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // cmbTriggerSlopeB
            // 
            resources.ApplyResources(this.cmbTriggerSlopeB, "cmbTriggerSlopeB");
            this.cmbTriggerSlopeB.DisplayMember = "Text";
            this.cmbTriggerSlopeB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTriggerSlopeB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerSlopeB.FormattingEnabled = true;
            this.cmbTriggerSlopeB.Name = "cmbTriggerSlopeB";
            this.cmbTriggerSlopeB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX11
            // 
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Name = "labelX11";
            // 
            // labelX12
            // 
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Name = "labelX12";
            // 
            // cmbTriggerFilterB
            // 
            resources.ApplyResources(this.cmbTriggerFilterB, "cmbTriggerFilterB");
            this.cmbTriggerFilterB.DisplayMember = "Text";
            this.cmbTriggerFilterB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTriggerFilterB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerFilterB.FormattingEnabled = true;
            this.cmbTriggerFilterB.Name = "cmbTriggerFilterB";
            this.cmbTriggerFilterB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX13
            // 
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Name = "labelX13";
            // 
            // cmbTriggerItemB
            // 
            resources.ApplyResources(this.cmbTriggerItemB, "cmbTriggerItemB");
            this.cmbTriggerItemB.DisplayMember = "Text";
            this.cmbTriggerItemB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTriggerItemB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerItemB.FormattingEnabled = true;
            this.cmbTriggerItemB.Name = "cmbTriggerItemB";
            this.cmbTriggerItemB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX14
            // 
            resources.ApplyResources(this.labelX14, "labelX14");
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Name = "labelX14";
            // 
            // txtTriggerLevelB
            // 
            resources.ApplyResources(this.txtTriggerLevelB, "txtTriggerLevelB");
            this.txtTriggerLevelB.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.txtTriggerLevelB.Minimum = new decimal(new int[] { -2147483648, 0, 0, -2147483648 });
            this.txtTriggerLevelB.Name = "txtTriggerLevelB";
            // 
            // panelTriggerA
            // 
            resources.ApplyResources(this.panelTriggerA, "panelTriggerA");
            this.panelTriggerA.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelTriggerA.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelTriggerA.Controls.Add(this.tableLayoutPanel3);
            this.panelTriggerA.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelTriggerA.Expanded = false;
            this.panelTriggerA.ExpandedBounds = new System.Drawing.Rectangle(0, 26, 404, 147);
            this.panelTriggerA.ExpandOnTitleClick = true;
            this.panelTriggerA.HideControlsWhenCollapsed = true;
            this.panelTriggerA.Name = "panelTriggerA";
            this.panelTriggerA.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelTriggerA.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelTriggerA.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelTriggerA.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelTriggerA.Style.GradientAngle = 90;
            this.panelTriggerA.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.panelTriggerA.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelTriggerA.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelTriggerA.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelTriggerA.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelTriggerA.TitleStyle.GradientAngle = 90;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.Controls.Add(this.cmbTriggerSlopeA, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.labelX6, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelX5, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cmbTriggerFilterA, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelX7, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.cmbTriggerItemA, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelX4, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtTriggerLevelA, 1, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cmbTriggerSlopeA
            // 
            resources.ApplyResources(this.cmbTriggerSlopeA, "cmbTriggerSlopeA");
            this.cmbTriggerSlopeA.DisplayMember = "Text";
            this.cmbTriggerSlopeA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTriggerSlopeA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerSlopeA.FormattingEnabled = true;
            this.cmbTriggerSlopeA.Name = "cmbTriggerSlopeA";
            this.cmbTriggerSlopeA.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // cmbTriggerFilterA
            // 
            resources.ApplyResources(this.cmbTriggerFilterA, "cmbTriggerFilterA");
            this.cmbTriggerFilterA.DisplayMember = "Text";
            this.cmbTriggerFilterA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTriggerFilterA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerFilterA.FormattingEnabled = true;
            this.cmbTriggerFilterA.Name = "cmbTriggerFilterA";
            this.cmbTriggerFilterA.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Name = "labelX7";
            // 
            // cmbTriggerItemA
            // 
            resources.ApplyResources(this.cmbTriggerItemA, "cmbTriggerItemA");
            this.cmbTriggerItemA.DisplayMember = "Text";
            this.cmbTriggerItemA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTriggerItemA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerItemA.FormattingEnabled = true;
            this.cmbTriggerItemA.Name = "cmbTriggerItemA";
            this.cmbTriggerItemA.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            // 
            // txtTriggerLevelA
            // 
            resources.ApplyResources(this.txtTriggerLevelA, "txtTriggerLevelA");
            this.txtTriggerLevelA.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.txtTriggerLevelA.Minimum = new decimal(new int[] { -2147483648, 0, 0, -2147483648 });
            this.txtTriggerLevelA.Name = "txtTriggerLevelA";
            // 
            // panelTriggerCommon
            // 
            resources.ApplyResources(this.panelTriggerCommon, "panelTriggerCommon");
            this.panelTriggerCommon.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelTriggerCommon.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelTriggerCommon.Controls.Add(this.tableLayoutPanel1);
            this.panelTriggerCommon.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelTriggerCommon.Expanded = false;
            this.panelTriggerCommon.ExpandedBounds = new System.Drawing.Rectangle(0, 0, 404, 124);
            this.panelTriggerCommon.HideControlsWhenCollapsed = true;
            this.panelTriggerCommon.Name = "panelTriggerCommon";
            this.panelTriggerCommon.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelTriggerCommon.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelTriggerCommon.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelTriggerCommon.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelTriggerCommon.Style.GradientAngle = 90;
            this.panelTriggerCommon.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.panelTriggerCommon.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelTriggerCommon.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelTriggerCommon.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelTriggerCommon.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelTriggerCommon.TitleStyle.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.labelX3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbTriggerCondition, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelX2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelX1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbTriggerPosition, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbTriggerSingle, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            // 
            // cmbTriggerCondition
            // 
            resources.ApplyResources(this.cmbTriggerCondition, "cmbTriggerCondition");
            this.cmbTriggerCondition.DisplayMember = "Text";
            this.cmbTriggerCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTriggerCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerCondition.FormattingEnabled = true;
            this.cmbTriggerCondition.Name = "cmbTriggerCondition";
            this.cmbTriggerCondition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // cmbTriggerPosition
            // 
            resources.ApplyResources(this.cmbTriggerPosition, "cmbTriggerPosition");
            this.cmbTriggerPosition.DisplayMember = "Text";
            this.cmbTriggerPosition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTriggerPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerPosition.FormattingEnabled = true;
            this.cmbTriggerPosition.Name = "cmbTriggerPosition";
            this.cmbTriggerPosition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbTriggerSingle
            // 
            resources.ApplyResources(this.cmbTriggerSingle, "cmbTriggerSingle");
            this.cmbTriggerSingle.DisplayMember = "Text";
            this.cmbTriggerSingle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTriggerSingle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTriggerSingle.FormattingEnabled = true;
            this.cmbTriggerSingle.Name = "cmbTriggerSingle";
            this.cmbTriggerSingle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelKeepForm
            // 
            resources.ApplyResources(this.panelKeepForm, "panelKeepForm");
            this.panelKeepForm.Controls.Add(this.cbxKeepForm);
            this.panelKeepForm.Name = "panelKeepForm";
            // 
            // cbxKeepForm
            // 
            resources.ApplyResources(this.cbxKeepForm, "cbxKeepForm");
            this.cbxKeepForm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxKeepForm.CheckSignSize = new System.Drawing.Size(15, 15);
            this.cbxKeepForm.Name = "cbxKeepForm";
            this.cbxKeepForm.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmdTrigger
            // 
            this.cmdTrigger.Name = "cmdTrigger";
            this.cmdTrigger.Executed += new System.EventHandler(this.cmdTrigger_Executed);
            // 
            // splitterConsole
            // 
            resources.ApplyResources(this.splitterConsole, "splitterConsole");
            this.splitterConsole.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitterConsole.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitterConsole.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterConsole.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.splitterConsole.ExpandableControl = this.panelConsoleOuter;
            this.splitterConsole.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitterConsole.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterConsole.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitterConsole.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterConsole.ForeColor = System.Drawing.Color.Black;
            this.splitterConsole.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitterConsole.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterConsole.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitterConsole.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitterConsole.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.splitterConsole.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.splitterConsole.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.splitterConsole.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.splitterConsole.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitterConsole.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterConsole.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.splitterConsole.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.splitterConsole.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.splitterConsole.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.splitterConsole.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.splitterConsole.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.splitterConsole.Name = "splitterConsole";
            this.splitterConsole.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.splitterConsole.TabStop = false;
            // 
            // panelConsoleOuter
            // 
            resources.ApplyResources(this.panelConsoleOuter, "panelConsoleOuter");
            this.panelConsoleOuter.BackColor = System.Drawing.Color.Transparent;
            this.panelConsoleOuter.Controls.Add(this.barConsole, 0, 0);
            this.panelConsoleOuter.Name = "panelConsoleOuter";
            // 
            // barConsole
            // 
            resources.ApplyResources(this.barConsole, "barConsole");
            this.barConsole.AntiAlias = true;
            this.barConsole.BackColor = System.Drawing.Color.Transparent;
            this.barConsole.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.barConsole.IsMaximized = false;
            this.barConsole.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnBegin,
            this.btnEnd,
            this.btnEnableTrigger,
            this.btnDisableTrigger,
            this.btnEnlarge,
            this.btnShrink,
            this.btnRestore,
            this.btnDrag,
            this.btnMeasure,
            this.btnVernier,
            this.btnImport,
            this.btnExport,
            this.btnSetting});
            this.barConsole.Name = "barConsole";
            this.barConsole.Stretch = true;
            this.barConsole.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barConsole.TabStop = false;
            // 
            // btnBegin
            // 
            resources.ApplyResources(this.btnBegin, "btnBegin");
            this.btnBegin.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnBegin.Image = global::Bravevia.IMotion.UI.Properties.Resources.chart_curve_go;
            this.btnBegin.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.SubItemsExpandWidth = 14;
            // 
            // btnEnd
            // 
            resources.ApplyResources(this.btnEnd, "btnEnd");
            this.btnEnd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnEnd.Image = global::Bravevia.IMotion.UI.Properties.Resources.StopWave;
            this.btnEnd.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.SubItemsExpandWidth = 14;
            // 
            // btnEnableTrigger
            // 
            resources.ApplyResources(this.btnEnableTrigger, "btnEnableTrigger");
            this.btnEnableTrigger.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnEnableTrigger.Image = global::Bravevia.IMotion.UI.Properties.Resources.chart_line_add;
            this.btnEnableTrigger.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnEnableTrigger.Name = "btnEnableTrigger";
            this.btnEnableTrigger.SubItemsExpandWidth = 14;
            this.btnEnableTrigger.Click += new System.EventHandler(this.btnEnableTrigger_Click);
            // 
            // btnDisableTrigger
            // 
            resources.ApplyResources(this.btnDisableTrigger, "btnDisableTrigger");
            this.btnDisableTrigger.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDisableTrigger.Image = global::Bravevia.IMotion.UI.Properties.Resources.chart_line_delete;
            this.btnDisableTrigger.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnDisableTrigger.Name = "btnDisableTrigger";
            this.btnDisableTrigger.SubItemsExpandWidth = 14;
            this.btnDisableTrigger.Click += new System.EventHandler(this.btnDisableTrigger_Click);
            // 
            // btnEnlarge
            // 
            resources.ApplyResources(this.btnEnlarge, "btnEnlarge");
            this.btnEnlarge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnEnlarge.Image = global::Bravevia.IMotion.UI.Properties.Resources.zoom_in;
            this.btnEnlarge.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnEnlarge.Name = "btnEnlarge";
            this.btnEnlarge.SubItemsExpandWidth = 14;
            // 
            // btnShrink
            // 
            resources.ApplyResources(this.btnShrink, "btnShrink");
            this.btnShrink.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnShrink.Image = global::Bravevia.IMotion.UI.Properties.Resources.zoom_out;
            this.btnShrink.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnShrink.Name = "btnShrink";
            this.btnShrink.SubItemsExpandWidth = 14;
            // 
            // btnRestore
            // 
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnRestore.Image = global::Bravevia.IMotion.UI.Properties.Resources.shape_handles;
            this.btnRestore.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.SubItemsExpandWidth = 14;
            // 
            // btnDrag
            // 
            resources.ApplyResources(this.btnDrag, "btnDrag");
            this.btnDrag.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDrag.Image = global::Bravevia.IMotion.UI.Properties.Resources.Panning;
            this.btnDrag.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnDrag.Name = "btnDrag";
            this.btnDrag.SubItemsExpandWidth = 14;
            // 
            // btnMeasure
            // 
            resources.ApplyResources(this.btnMeasure, "btnMeasure");
            this.btnMeasure.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnMeasure.Image = global::Bravevia.IMotion.UI.Properties.Resources.vernier;
            this.btnMeasure.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.SubItemsExpandWidth = 14;
            // 
            // btnVernier
            // 
            resources.ApplyResources(this.btnVernier, "btnVernier");
            this.btnVernier.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnVernier.Image = global::Bravevia.IMotion.UI.Properties.Resources.Tip;
            this.btnVernier.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnVernier.Name = "btnVernier";
            this.btnVernier.SubItemsExpandWidth = 14;
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnImport.Image = global::Bravevia.IMotion.UI.Properties.Resources.disk;
            this.btnImport.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnImport.Name = "btnImport";
            this.btnImport.SubItemsExpandWidth = 14;
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnExport.Image = global::Bravevia.IMotion.UI.Properties.Resources.disk;
            this.btnExport.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnExport.Name = "btnExport";
            this.btnExport.SubItemsExpandWidth = 14;
            // 
            // btnSetting
            // 
            resources.ApplyResources(this.btnSetting, "btnSetting");
            this.btnSetting.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSetting.Image = global::Bravevia.IMotion.UI.Properties.Resources.cog_edit;
            this.btnSetting.ImageFixedSize = new System.Drawing.Size(32, 32);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.SubItemsExpandWidth = 14;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.Controls.Add(this.labelX8, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxEx1, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelX9, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelX10, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxEx2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxEx3, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            // 
            // comboBoxEx1
            // 
            resources.ApplyResources(this.comboBoxEx1, "comboBoxEx1");
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Name = "labelX9";
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Name = "labelX10";
            // 
            // comboBoxEx2
            // 
            resources.ApplyResources(this.comboBoxEx2, "comboBoxEx2");
            this.comboBoxEx2.DisplayMember = "Text";
            this.comboBoxEx2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx2.FormattingEnabled = true;
            this.comboBoxEx2.Name = "comboBoxEx2";
            this.comboBoxEx2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // comboBoxEx3
            // 
            resources.ApplyResources(this.comboBoxEx3, "comboBoxEx3");
            this.comboBoxEx3.DisplayMember = "Text";
            this.comboBoxEx3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx3.FormattingEnabled = true;
            this.comboBoxEx3.Name = "comboBoxEx3";
            this.comboBoxEx3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // timer1
            // 
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // chartControl1
            // 
            resources.ApplyResources(this.chartControl1, "chartControl1");
            chartXy1.AllowEnlarge = true;
            chartXy1.AllowMeasure = false;
            chartXy1.AllowPan = false;
            chartXy1.AllowVernier = false;
            chartAxisY1.AxisAlignment = DevComponents.DotNetBar.Charts.AxisAlignment.Near;
            chartAxisY1.AxisMargins = 30;
            chartAxisY1.ChartAxisVisualStyle.AxisColor = System.Drawing.Color.Red;
            chartAxisY1.MajorGridLines.Visible = false;
            chartAxisY1.MajorTickmarks.ChartTickmarkVisualStyle.TickmarkColor = System.Drawing.Color.Red;
            chartAxisY1.MajorTickmarks.LabelVisualStyle.TextColor = System.Drawing.Color.Red;
            chartAxisY1.MajorTickmarks.Visible = false;
            chartAxisY1.MinorGridLines.Visible = false;
            chartAxisY1.MinorTickmarks.Visible = false;
            chartAxisY1.Name = "AncAxisY1";
            chartAxisY1.Title.ChartTitleVisualStyle.Alignment = DevComponents.DotNetBar.Charts.Style.Alignment.MiddleCenter;
            padding11.Bottom = 5;
            padding11.Left = 5;
            padding11.Right = 5;
            padding11.Top = 5;
            chartAxisY1.Title.ChartTitleVisualStyle.Padding = padding11;
            chartAxisY1.Title.ChartTitleVisualStyle.TextColor = System.Drawing.Color.Red;
            chartAxisY1.Title.Name = null;
            chartAxisY1.Title.Text = "测试轴1";
            chartAxisY1.UseAlternateBackground = true;
            chartAxisY2.AxisAlignment = DevComponents.DotNetBar.Charts.AxisAlignment.Far;
            chartAxisY2.AxisMargins = 30;
            chartAxisY2.MajorGridLines.Visible = false;
            chartAxisY2.MajorTickmarks.Visible = false;
            chartAxisY2.MinorGridLines.Visible = false;
            chartAxisY2.Name = "AncAxisY2";
            chartAxisY2.Title.ChartTitleVisualStyle.Alignment = DevComponents.DotNetBar.Charts.Style.Alignment.MiddleCenter;
            padding12.Bottom = 5;
            padding12.Left = 5;
            padding12.Right = 5;
            padding12.Top = 5;
            chartAxisY2.Title.ChartTitleVisualStyle.Padding = padding12;
            chartAxisY2.Title.Name = null;
            chartAxisY2.Title.Text = "测试轴2";
            chartXy1.AncillaryAxesY.Add(chartAxisY1);
            chartXy1.AncillaryAxesY.Add(chartAxisY2);
            chartXy1.AxisX.AxisMargins = 0;
            chartXy1.AxisX.ChartAxisVisualStyle.AxisColor = System.Drawing.Color.Green;
            chartXy1.AxisX.MajorGridLines.GridLinesVisualStyle.LineColor = System.Drawing.Color.Gray;
            chartXy1.AxisX.MajorGridLines.Visible = false;
            chartXy1.AxisX.MajorTickmarks.LabelVisualStyle.AllowWrap = DevComponents.DotNetBar.Charts.Style.Tbool.True;
            chartXy1.AxisX.MajorTickmarks.LabelVisualStyle.TextColor = System.Drawing.Color.Green;
            chartXy1.AxisX.MinGridInterval = 100;
            chartXy1.AxisX.MinorGridLines.GridLinesVisualStyle.LineColor = System.Drawing.Color.WhiteSmoke;
            chartXy1.AxisX.MinorGridLines.Visible = false;
            chartXy1.AxisX.MinorTickmarks.TickmarkCount = 0;
            chartXy1.AxisX.Title.ChartTitleVisualStyle.Alignment = DevComponents.DotNetBar.Charts.Style.Alignment.MiddleCenter;
            chartXy1.AxisX.Title.ChartTitleVisualStyle.AllowWrap = DevComponents.DotNetBar.Charts.Style.Tbool.False;
            chartXy1.AxisX.Title.ChartTitleVisualStyle.TextColor = System.Drawing.Color.Green;
            chartXy1.AxisX.Title.Name = null;
            chartXy1.AxisX.Title.Text = "时间轴（ms）";
            chartXy1.AxisY.AxisAlignment = DevComponents.DotNetBar.Charts.AxisAlignment.Far;
            chartXy1.AxisY.AxisMargins = 30;
            chartXy1.AxisY.MajorGridLines.Visible = false;
            chartXy1.AxisY.MajorTickmarks.Visible = false;
            chartXy1.AxisY.MinorGridLines.Visible = false;
            chartXy1.AxisY.MinorTickmarks.Visible = false;
            chartXy1.AxisY.Title.ChartTitleVisualStyle.Alignment = DevComponents.DotNetBar.Charts.Style.Alignment.MiddleCenter;
            chartXy1.ChartCrosshair.CrosshairLabelMode = DevComponents.DotNetBar.Charts.CrosshairLabelMode.NearestSeries;
            background3.Color1 = System.Drawing.Color.White;
            chartXy1.ChartCrosshair.CrosshairVisualStyle.Background = background3;
            chartXy1.ChartCrosshair.ShowCrosshairLabelMarkers = false;
            chartXy1.ChartCrosshair.ShowGroupHeaders = false;
            chartXy1.ChartCrosshair.Visible = false;
            chartXy1.ChartLineDisplayMode = DevComponents.DotNetBar.Charts.ChartLineDisplayMode.DisplayStepLine | DevComponents.DotNetBar.Charts.ChartLineDisplayMode.DisplayMarkers;
            chartSeries1.CrosshairHighlightPoints = DevComponents.DotNetBar.Charts.Style.Tbool.True;
            chartSeries1.EmptyValues = null;
            chartSeries1.Name = "Series1";
            seriesPoint1.ValueX = 0D;
            seriesPoint1.ValueY = new object[] { 7D };
            seriesPoint2.ValueX = 1D;
            seriesPoint2.ValueY = new object[] { 38D };
            seriesPoint3.ValueX = 2D;
            seriesPoint3.ValueY = new object[] { 48D };
            seriesPoint4.ValueX = 3D;
            seriesPoint4.ValueY = new object[] { 43D };
            seriesPoint5.ValueX = 4D;
            seriesPoint5.ValueY = new object[] { 30D };
            seriesPoint6.ValueX = 5D;
            seriesPoint6.ValueY = new object[] { 14D };
            seriesPoint7.ValueX = 6D;
            seriesPoint7.ValueY = new object[] { 42D };
            seriesPoint8.ValueX = 7D;
            seriesPoint8.ValueY = new object[] { 31D };
            seriesPoint9.ValueX = 8D;
            seriesPoint9.ValueY = new object[] { 16D };
            seriesPoint10.ValueX = 9D;
            seriesPoint10.ValueY = new object[] { 29D };
            chartSeries1.SeriesPoints.Add(seriesPoint1);
            chartSeries1.SeriesPoints.Add(seriesPoint2);
            chartSeries1.SeriesPoints.Add(seriesPoint3);
            chartSeries1.SeriesPoints.Add(seriesPoint4);
            chartSeries1.SeriesPoints.Add(seriesPoint5);
            chartSeries1.SeriesPoints.Add(seriesPoint6);
            chartSeries1.SeriesPoints.Add(seriesPoint7);
            chartSeries1.SeriesPoints.Add(seriesPoint8);
            chartSeries1.SeriesPoints.Add(seriesPoint9);
            chartSeries1.SeriesPoints.Add(seriesPoint10);
            chartSeries1.SeriesType = DevComponents.DotNetBar.Charts.SeriesType.VerticalDot;
            chartXy1.ChartSeries.Add(chartSeries1);
            background4.Color1 = System.Drawing.Color.Yellow;
            chartXy1.ChartSeriesVisualStyle.MarkerHighlightVisualStyle.Background = background4;
            chartXy1.ChartSeriesVisualStyle.MarkerHighlightVisualStyle.Size = new System.Drawing.Size(15, 15);
            chartXy1.ChartSeriesVisualStyle.MarkerHighlightVisualStyle.Type = DevComponents.DotNetBar.Charts.PointMarkerType.Ellipse;
            background5.Color1 = System.Drawing.Color.White;
            chartXy1.ChartVisualStyle.Background = background5;
            borderColor1.Bottom = System.Drawing.Color.Black;
            borderColor1.Left = System.Drawing.Color.Black;
            borderColor1.Right = System.Drawing.Color.Black;
            borderColor1.Top = System.Drawing.Color.Black;
            chartXy1.ChartVisualStyle.BorderColor = borderColor1;
            thickness1.Bottom = 1;
            thickness1.Left = 1;
            thickness1.Right = 1;
            thickness1.Top = 1;
            chartXy1.ChartVisualStyle.BorderThickness = thickness1;
            padding13.Bottom = 6;
            padding13.Left = 6;
            padding13.Right = 6;
            padding13.Top = 6;
            chartXy1.ChartVisualStyle.Padding = padding13;
            background6.Color1 = System.Drawing.Color.Pink;
            chartXy1.ContainerVisualStyles.Default.Background = background6;
            borderColor2.Bottom = System.Drawing.Color.DimGray;
            borderColor2.Left = System.Drawing.Color.DimGray;
            borderColor2.Right = System.Drawing.Color.DimGray;
            borderColor2.Top = System.Drawing.Color.DimGray;
            chartXy1.ContainerVisualStyles.Default.BorderColor = borderColor2;
            thickness2.Bottom = 1;
            thickness2.Left = 1;
            thickness2.Right = 1;
            thickness2.Top = 1;
            chartXy1.ContainerVisualStyles.Default.BorderThickness = thickness2;
            chartXy1.ContainerVisualStyles.Default.DropShadow.Enabled = DevComponents.DotNetBar.Charts.Style.Tbool.True;
            padding14.Bottom = 6;
            padding14.Left = 6;
            padding14.Right = 6;
            padding14.Top = 6;
            chartXy1.ContainerVisualStyles.Default.Padding = padding14;
            chartXy1.HorizontalAxisName = null;
            chartXy1.IsEnlarging = false;
            chartXy1.IsLogarithmic = false;
            chartXy1.IsPanning = false;
            chartXy1.Legend.Alignment = DevComponents.DotNetBar.Charts.Style.Alignment.BottomRight;
            chartXy1.Legend.AlignVerticalItems = true;
            background7.Color1 = System.Drawing.Color.FromArgb(200, 255, 255, 255);
            chartXy1.Legend.ChartLegendVisualStyles.Default.Background = background7;
            borderColor3.Bottom = System.Drawing.Color.Black;
            borderColor3.Left = System.Drawing.Color.Black;
            borderColor3.Right = System.Drawing.Color.Black;
            borderColor3.Top = System.Drawing.Color.Black;
            chartXy1.Legend.ChartLegendVisualStyles.Default.BorderColor = borderColor3;
            thickness3.Bottom = 1;
            thickness3.Left = 1;
            thickness3.Right = 1;
            thickness3.Top = 1;
            chartXy1.Legend.ChartLegendVisualStyles.Default.BorderThickness = thickness3;
            padding15.Bottom = 8;
            padding15.Left = 8;
            padding15.Right = 8;
            padding15.Top = 8;
            chartXy1.Legend.ChartLegendVisualStyles.Default.Margin = padding15;
            padding16.Bottom = 4;
            padding16.Left = 4;
            padding16.Right = 4;
            padding16.Top = 4;
            chartXy1.Legend.ChartLegendVisualStyles.Default.Padding = padding16;
            chartXy1.Legend.Direction = DevComponents.DotNetBar.Charts.Direction.TopToBottom;
            chartXy1.Legend.MaxHorizontalPct = 75D;
            chartXy1.Legend.Placement = DevComponents.DotNetBar.Charts.Placement.Inside;
            chartXy1.Legend.Visible = true;
            chartXy1.LockMeasureSpacing = false;
            chartXy1.LogarithmBase = 10D;
            chartXy1.MeasureDirection = DevComponents.DotNetBar.Charts.Direction.NotSet;
            chartXy1.Name = "ChartXy1";
            chartXy1.PanningAxes = null;
            chartXy1.PanningPoint = new System.Drawing.Point(0, 0);
            chartXy1.ShowGridLine = false;
            chartXy1.StartEnlargingPoint = new System.Drawing.Point(0, 0);
            chartXy1.VerticalMode = VerticalMode.Joint;
            this.chartControl1.ChartPanel.ChartContainers.Add(chartXy1);
            this.chartControl1.ChartPanel.Legend.Visible = false;
            this.chartControl1.ChartPanel.Name = "PrimaryPanel";
            background8.Color1 = System.Drawing.Color.AliceBlue;
            this.chartControl1.DefaultVisualStyles.HScrollBarVisualStyles.MouseOver.ArrowBackground = background8;
            background9.Color1 = System.Drawing.Color.AliceBlue;
            this.chartControl1.DefaultVisualStyles.HScrollBarVisualStyles.MouseOver.ThumbBackground = background9;
            background10.Color1 = System.Drawing.Color.White;
            this.chartControl1.DefaultVisualStyles.HScrollBarVisualStyles.SelectedMouseOver.ArrowBackground = background10;
            background11.Color1 = System.Drawing.Color.White;
            this.chartControl1.DefaultVisualStyles.HScrollBarVisualStyles.SelectedMouseOver.ThumbBackground = background11;
            background12.Color1 = System.Drawing.Color.AliceBlue;
            this.chartControl1.DefaultVisualStyles.VScrollBarVisualStyles.MouseOver.ArrowBackground = background12;
            background13.Color1 = System.Drawing.Color.AliceBlue;
            this.chartControl1.DefaultVisualStyles.VScrollBarVisualStyles.MouseOver.ThumbBackground = background13;
            background14.Color1 = System.Drawing.Color.White;
            this.chartControl1.DefaultVisualStyles.VScrollBarVisualStyles.SelectedMouseOver.ArrowBackground = background14;
            background15.Color1 = System.Drawing.Color.White;
            this.chartControl1.DefaultVisualStyles.VScrollBarVisualStyles.SelectedMouseOver.ThumbBackground = background15;
            this.chartControl1.Direction = DevComponents.DotNetBar.Charts.Direction.NotSet;
            this.chartControl1.EnableEnlarge = true;
            this.chartControl1.EnableMeasure = false;
            this.chartControl1.EnablePan = false;
            this.chartControl1.EnableVernier = false;
            this.chartControl1.IsCollecting = false;
            this.chartControl1.IsLockMeasureSpace = false;
            this.chartControl1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.chartControl1.Name = "chartControl1";
            // 
            // WaveForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.chartControl1);
            this.Controls.Add(this.splitterConfiguration);
            this.Controls.Add(this.panelConfiguration);
            this.Controls.Add(this.splitterConsole);
            this.Controls.Add(this.panelConsoleOuter);
            this.Name = "WaveForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WaveForm_FormClosing);
            this.Load += new System.EventHandler(this.WaveForm_Load);
            this.VisibleChanged += new System.EventHandler(this.WaveForm_VisibleChanged);
            this.panelConfiguration.ResumeLayout(false);
            this.panelConfiguration.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelFile.ResumeLayout(false);
            this.panelCalculation.ResumeLayout(false);
            this.panelNormal.ResumeLayout(false);
            this.panelCustom.ResumeLayout(false);
            this.panelSmooth.ResumeLayout(false);
            this.panelPeriod.ResumeLayout(false);
            this.panelTriggerB.ResumeLayout(false);
            this.panelTriggerB.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerLevelB)).EndInit();
            this.panelTriggerA.ResumeLayout(false);
            this.panelTriggerA.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerLevelA)).EndInit();
            this.panelTriggerCommon.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelKeepForm.ResumeLayout(false);
            this.panelConsoleOuter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barConsole)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
