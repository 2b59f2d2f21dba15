/*
 * Builds the waveform monitoring window: a chart, trigger settings, and four grids for per-axis
 * standard variables, custom address items, calculation items and imported file data. The
 * constructor requests the "WaveMonitor" target from AppService, wires toolbar buttons and grid
 * events, fills the trigger combo boxes from enums, and adds one column per servo axis to the
 * standard grid. The sets of items to sample and to draw are not stored. They are rebuilt on every
 * read from normalGridItem, customMonitorItems and calcultorMonitorItems. When AppService has no
 * driver, the driver-dependent panels and run/trigger buttons are hidden.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Color = System.Drawing.Color;
using DevComponents.Editors;
using ButtonItem = DevComponents.DotNetBar.ButtonItem;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using GridColumn = DevComponents.DotNetBar.SuperGrid.GridColumn;
using SwitchButton = DevComponents.DotNetBar.Controls.SwitchButton;
using Timer = System.Windows.Forms.Timer;

namespace Bravevia.IMotion.UI
{
    public partial class WaveForm : BusinessForm, IReserveModeChanged, IReserveDisonnected
    {
        #region 属性

        private bool isMonitoring; //是否正在监控
        private WaveMeasureForm MeasureForm;
        private readonly List<NormalGridItem> normalGridItem = new List<NormalGridItem>(); //标准变量Grid中数据
        private readonly BindingList<CustomWaveMonitorItem> customMonitorItems = new BindingList<CustomWaveMonitorItem>();
        private readonly BindingList<CalculatorWaveMonitorItem> calcultorMonitorItems = new BindingList<CalculatorWaveMonitorItem>();

        private readonly Dictionary<string, (object minimum, object maximum)> chartAxesYRanges = new Dictionary<string, (object minimum, object maximum)>(); //设置界面保存图表范围

        /// <summary>
        /// Casts the first chart container. This yields null if that container is not an _ChartXy,
        /// and the constructor calls ClearSeries on it straight away, so chartControl1 must hold an
        /// XY container at index 0.
        /// </summary>
        private _ChartXy chartXy => chartControl1.ChartPanel.ChartContainers[0] as _ChartXy;
        /// <summary>
        /// Both values are evaluated on each read. Reservable mirrors the keep-form checkbox, and
        /// the reserved mode is always Wave.
        /// </summary>
        public bool Reservable => cbxKeepForm.Checked;
        public DriverMode ReserveDriverMode => DriverMode.Wave;
        /// <summary>
        /// Driver and wave target are fetched from AppService on every access rather than cached.
        /// waveConfig is null whenever WaveTarget is null.
        /// </summary>
        private Driver driver => AppService.Driver;
        private WaveMonitorTarget waveTarget => AppService.WaveTarget;
        private WaveConfig waveConfig => waveTarget?.Config;
        /// <summary>
        /// Takes only the WaveMonitorItem values (including subclasses) from each standard-grid
        /// row, then appends all custom items. Calculator items are left out, and disabled items
        /// are kept. Example: two rows, each with one WaveMonitorItem and one
        /// CalculatorWaveMonitorItem, plus one custom item, give 3 entries.
        /// </summary>
        private BaseWaveMonitorItem[] totalMonitorItems =>
            normalGridItem.SelectMany(p => p.WaveMonitorItems.Values.Where(q => q is WaveMonitorItem))
                .Concat(customMonitorItems).ToArray();
        /// <summary>
        /// Collects calculator items from the standard-grid rows first, then those from the
        /// calculation grid. Disabled ones are included.
        /// </summary>
        private CalculatorWaveMonitorItem[] totalCalculatorMonitorItems =>
            normalGridItem.SelectMany(p => p.WaveMonitorItems.Values.OfType<CalculatorWaveMonitorItem>())
                .Concat(calcultorMonitorItems).ToArray();
        /// <summary>
        /// Items to sample: every enabled plain or custom item, plus the first element of each
        /// Buffer2 tuple of every enabled calculator item, de-duplicated with Distinct's default
        /// equality. So a disabled variable is still sampled when an enabled calculation uses it.
        /// Example: B enabled, A disabled, and an enabled calculation reading A and B give B, A,
        /// with B listed once.
        /// </summary>
        private BaseWaveMonitorItem[] pickMonitorItems =>
            totalMonitorItems.Where(p => p.Enabled).Concat(totalCalculatorMonitorItems.Where(p => p.Enabled).SelectMany(q => q.Buffer2.Select(k => k.Item1))).Distinct().ToArray();
        /// <summary>
        /// Items to draw: enabled plain, custom and calculator items. Unlike pickMonitorItems, it
        /// does not add calculation sources, so a source sampled only for a calculation is not
        /// drawn.
        /// </summary>
        private BaseWaveMonitorItem[] paintMonitorItems =>
            totalMonitorItems.Concat(totalCalculatorMonitorItems).Where(p => p.Enabled).ToArray();

        #endregion

        #region 构造方法和初始化方法

        private bool loadingFinished = false;
        private bool triggerEnabled = false;
        /// <summary>
        /// Starts as a default instance, so formConfig is never null.
        /// </summary>
        private WaveSettingConfig formConfig = new WaveSettingConfig();
        public WaveForm()
        {
            // Runs before designer initialization and before any driver or wave-target property is
            // read by the code below.
            AppService.GetTargets(new[] { "WaveMonitor" });
            // The control fields are null until designer initialization assigns them, so every
            // subscription below must come after this call.
            InitializeComponent();

            btnBegin.Click += btnBegin_Click;
            btnEnd.Click += btnEnd_Click;
            btnEnableTrigger.Click += btnEnableTrigger_Click;
            btnDisableTrigger.Click += btnDisableTrigger_Click;

            btnEnlarge.Click += btnEnlarge_Click;
            btnShrink.Click += btnShrink_Click;
            btnRestore.Click += btnRestore_Click;
            btnDrag.Click += btnDrag_Click;
            btnMeasure.Click += btnMeasure_Click;
            btnVernier.Click += btnVernier_Click;
            btnImport.Click += btnImport_Click;
            btnExport.Click += btnExport_Click;
            // The settings button is routed to btnSetup_Click.
            btnSetting.Click += btnSetup_Click;

            //初始化图表
            chartXy.ClearSeries();
            chartXy.HorizontalAxisName = Lang.GetText("timeline");

            // Driver events are subscribed only when a driver exists. The driver then holds
            // references to this form through these handlers.
            if (driver != null)
            {
                driver.OnConnectStatusChanged += Driver_OnConnectStatusChanged;
                driver.OnModeChanged += Driver_OnModeChanged;
            }
            // Each trigger combo box lists the values of its enum. Channels A and B share the same
            // filter and slope enums.
            LoadEnum<WaveTriggerPositionEnum>(cmbTriggerPosition);
            LoadEnum<WaveTriggerSingleEnum>(cmbTriggerSingle);
            LoadEnum<WaveTriggerConditionEnum>(cmbTriggerCondition);
            LoadEnum<WaveTriggerFilterEnum>(cmbTriggerFilterA);
            LoadEnum<WaveTriggerSlopeEnum>(cmbTriggerSlopeA);
            LoadEnum<WaveTriggerFilterEnum>(cmbTriggerFilterB);
            LoadEnum<WaveTriggerSlopeEnum>(cmbTriggerSlopeB);

            // The trigger item boxes display the CompleteName property of whatever objects are
            // placed in them.
            cmbTriggerItemA.DisplayMember = "CompleteName";
            cmbTriggerItemB.DisplayMember = "CompleteName";

            // Layout, column and row resizes, and row additions or removals all go to
            // ResizeSuperGridPanel, so the panel size follows grid content. The same pattern is
            // repeated for each grid below.
            customGrid.Layout += SuperGridPanel_Layout;
            customGrid.ColumnResized += ResizeSuperGridPanel;
            customGrid.RowResized += ResizeSuperGridPanel;
            customGrid.PrimaryGrid.Rows.CollectionChanged += (sender, e) => ResizeSuperGridPanel(customGrid, null);
            customGrid.RowSetDefaultValues += CustomGrid_RowSetDefaultValues;
            customGrid.RowDeleted += GridControl_RowDeleted;
            customGrid.DataError += GridControl_DataError;
            // Addresses are edited in hex, and the integer type is chosen from a combo box.
            colAddressCustom.EditorType = typeof(HexEditControl);
            colIntegerTypeCustom.EditorType = typeof(GridComboBoxExEditControl);
            colIntegerTypeCustom.DataType = typeof(IntegerTypeEnum);
            // EditorType is set first so that EditControl is a GridComboBoxExEditControl. The `as`
            // cast would give null otherwise. Its source is every IntegerTypeEnum value.
            var combox = (colIntegerTypeCustom.EditControl as GridComboBoxExEditControl);
            combox.DataSource =
                Enum.GetValues(typeof(IntegerTypeEnum)).OfType<IntegerTypeEnum>().ToList();
            colFactorCustom.EditorType = typeof(GridDoubleInputEditControEx);
            colOffsetCustom.EditorType = typeof(GridDoubleInputEditControEx);

            //标准变量
            normalGrid.Layout += SuperGridPanel_Layout;
            normalGrid.ColumnResized += ResizeSuperGridPanel;
            normalGrid.RowResized += ResizeSuperGridPanel;
            // Unlike the other grids, row-collection changes here go to a dedicated handler
            // instead of the resize-only lambda.
            normalGrid.PrimaryGrid.Rows.CollectionChanged += NormalGridRows_CollectionChanged;

            normalGrid.CellValueChanged += NormalGrid_CellValueChanged;

            // With no driver the condition fails at once, so no axis columns are added.
            // DisplayIndex is the axis value plus 1, so axis 0 shows at position 1, after the
            // first column. Tag carries the axis value.
            for (int j = 0; driver != null && j < driver.ServoAxes.Count; j++)
            {
                var axis = driver.ServoAxes[j];
                GridColumn gridColumn = new GridColumn
                {
                    AutoSizeMode = ColumnAutoSizeMode.Fill,
                    HeaderText = axis.GetAxisName(),
                    Tag = axis,
                    DisplayIndex = (int)axis + 1
                };
                gridColumn.CellStyles.Default.Alignment = Alignment.MiddleLeft;
                normalGrid.PrimaryGrid.Columns.Add(gridColumn);
            }

            colFactorNormal.EditorType = typeof(GridDoubleInputEditControEx);
            colOffsetNormal.EditorType = typeof(GridDoubleInputEditControEx);

            //文件
            fileGrid.HScrollBar.Scroll += (sender, e) => fileGrid.Refresh();
            fileGrid.Layout += SuperGridPanel_Layout;
            fileGrid.ColumnResized += ResizeSuperGridPanel;
            fileGrid.RowResized += ResizeSuperGridPanel;
            fileGrid.PrimaryGrid.Rows.CollectionChanged += (sender, e) => ResizeSuperGridPanel(fileGrid, null);
            // Rows are grouped by file name, so entries from the same imported file appear
            // together.
            fileGrid.PrimaryGrid.SetGroup(colFileName);
            colFactorFile.EditorType = typeof(GridDoubleInputEditControEx);
            colOffsetFile.EditorType = typeof(GridDoubleInputEditControEx);

            // The same control type is used for editing and rendering, and the chained assignments
            // give both the same on/off captions.
            colIsHorizontalAxisTopFile.EditorType = typeof(GridSwitchButtonEditControl);
            colIsHorizontalAxisTopFile.RenderType = typeof(GridSwitchButtonEditControl);
            var gridSwitch = colIsHorizontalAxisTopFile.EditControl as GridSwitchButtonEditControl;
            var gridSwitchRender = colIsHorizontalAxisTopFile.RenderControl as GridSwitchButtonEditControl;
            gridSwitchRender.OnText = gridSwitch.OnText = Lang.GetText("upper horizontal axis");
            gridSwitchRender.OffText = gridSwitch.OffText = Lang.GetText("lower horizontal axis");

            //计算
            calculataionGrid.Layout += SuperGridPanel_Layout;
            // The calculation grid shares the RowDeleted and DataError handlers with the custom
            // grid, but has its own default-row handler.
            calculataionGrid.ColumnResized += ResizeSuperGridPanel;
            calculataionGrid.RowResized += ResizeSuperGridPanel;
            calculataionGrid.PrimaryGrid.Rows.CollectionChanged += (sender, e) => ResizeSuperGridPanel(calculataionGrid, null);
            calculataionGrid.RowSetDefaultValues += CalculationGrid_RowSetDefaultValues;
            calculataionGrid.RowDeleted += GridControl_RowDeleted;
            calculataionGrid.DataError += GridControl_DataError;

            // The expression cell is a button whose caption is the cell value. Clicking it opens
            // Expression_Click.
            var btn = colExpressionCalculation.EditControl as GridButtonXEditControl;
            btn.UseCellValueAsButtonText = true;
            btn.Click += Expression_Click;

            colFactorCalculation.EditorType = typeof(GridDoubleInputEditControEx);

            //图表参数
            chartControl1.PropertyChanged += ChartControl1_PropertyChanged;

            // Without a driver, the variable, calculation, custom and trigger panels and the run
            // and trigger buttons are hidden. The file panel and the chart toolbar buttons,
            // including import and export, remain visible.
            if (driver == null)
            {
                panelNormal.Visible = panelCalculation.Visible = panelCustom.Visible = panelTriggerCommon.Visible =
                    panelTriggerA.Visible = panelTriggerB.Visible = btnBegin.Visible = btnEnd.Visible = btnEnableTrigger.Visible = btnDisableTrigger.Visible = false;
            }
        }

        /// <summary>
        /// Finds the row through the button's editor cell and acts only when its DataItem is a
        /// CalculatorWaveMonitorItem. The dialog is offered totalMonitorItems, which excludes
        /// calculator items, so a calculation can only reference plain and custom items. On OK, the
        /// item is reinitialized from the two parts of the result, and its Status is set to the
        /// localized "setting" text in the wrong state. Cancel leaves the item untouched.
        /// </summary>
        private void Expression_Click(object sender, EventArgs e)
        {
            var gridCell = (sender as GridButtonXEditControl).EditorCell;
            if (gridCell.GridRow.DataItem is CalculatorWaveMonitorItem item)
            {
                var expForm = new CalculationForm(totalMonitorItems, item);
                if (DialogResult.OK == expForm.ShowDialog())
                {
                    item.Initialize(expForm.Result.Item1, expForm.Result.Item2);
                    item.Status = Lang.GetText("setting", Lang.Status.wrong);
                }
            }
        }
        #endregion

        /// <summary>
        /// Designer-managed control fields, assigned during designer initialization and referenced
        /// by the constructor.
        /// </summary>
        private DevComponents.DotNetBar.ExpandablePanel panelTriggerA;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbTriggerSlopeA;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbTriggerFilterA;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbTriggerItemA;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.NumericUpDown txtTriggerLevelA;
        private DevComponents.DotNetBar.ExpandablePanel panelPeriod;
        private DevComponents.DotNetBar.ExpandablePanel panelTriggerB;
        private DevComponents.DotNetBar.ExpandablePanel panelSmooth;
        private DevComponents.DotNetBar.Controls.Slider sliderPeriod;
        private DevComponents.DotNetBar.ExpandableSplitter splitterConfiguration;
        private DevComponents.DotNetBar.ExpandableSplitter splitterConsole;
        private DevComponents.DotNetBar.ExpandablePanel panelTriggerCommon;
        private DevComponents.DotNetBar.PanelEx panelConfiguration;
        /// <summary>
        /// Smoothing uses the DelaySlider control rather than the library Slider used for the
        /// period.
        /// </summary>
        private DelaySlider sliderSmooth;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx2;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbTriggerSlopeB;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbTriggerFilterB;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbTriggerItemB;
        private DevComponents.DotNetBar.LabelX labelX14;
        private System.Windows.Forms.NumericUpDown txtTriggerLevelB;
        /// <summary>
        /// Host panel of type PanelEx2.
        /// </summary>
        private PanelEx2 panelEx1;
        private DevComponents.DotNetBar.Command cmdTrigger;
        /// <summary>
        /// Its Checked state is what Reservable reports.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxKeepForm;
        private System.Windows.Forms.FlowLayoutPanel panelKeepForm;
        private DevComponents.DotNetBar.ExpandablePanel panelFile;
        private DevComponents.DotNetBar.ExpandablePanel panelNormal;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl normalGrid;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colNameNormal;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colDataLengthNormal;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colFactorNormal;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colOffsetNormal;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colClassificationNormal;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl fileGrid;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colNameFile;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colFactorFile;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colOffsetFile;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colClassificationFile;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colFileName;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colEnableFile;
        private DevComponents.DotNetBar.ExpandablePanel panelCustom;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl customGrid;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colNameCustom;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colAddressCustom;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colIntegerTypeCustom;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colFactorCustom;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colOffsetCustom;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colEnabledCustom;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colClassificationCustom;
        /// <summary>
        /// Chart whose first container is read through chartXy.
        /// </summary>
        private BaseChartControl chartControl1;
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.ExpandablePanel panelCalculation;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl calculataionGrid;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colNameCalculation;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colExpressionCalculation;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colEnabledCalculation;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colFactorCalculation;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colClassificationCalculation;
        private System.Windows.Forms.TableLayoutPanel panelConsoleOuter;
        private DevComponents.DotNetBar.SuperGrid.GridColumn colIsHorizontalAxisTopFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbTriggerCondition;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbTriggerPosition;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbTriggerSingle;
        private DevComponents.DotNetBar.Bar barConsole;
        private DevComponents.DotNetBar.ButtonItem btnBegin;
        private DevComponents.DotNetBar.ButtonItem btnEnd;
        private DevComponents.DotNetBar.ButtonItem btnEnableTrigger;
        private DevComponents.DotNetBar.ButtonItem btnEnlarge;
        private DevComponents.DotNetBar.ButtonItem btnShrink;
        private DevComponents.DotNetBar.ButtonItem btnRestore;
        private DevComponents.DotNetBar.ButtonItem btnDrag;
        private DevComponents.DotNetBar.ButtonItem btnMeasure;
        private DevComponents.DotNetBar.ButtonItem btnVernier;
        private DevComponents.DotNetBar.ButtonItem btnImport;
        private DevComponents.DotNetBar.ButtonItem btnExport;
        private DevComponents.DotNetBar.ButtonItem btnSetting;
        private DevComponents.DotNetBar.ButtonItem btnDisableTrigger;
        /// <summary>
        /// Created at field initialization, so the container already exists when designer
        /// initialization registers components in it.
        /// </summary>
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
    }


}
