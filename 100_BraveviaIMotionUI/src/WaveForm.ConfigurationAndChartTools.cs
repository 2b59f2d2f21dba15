/*
 * Handles the waveform window's trigger settings, waveform file import and export, the data-source
 * grids, the chart's zoom, pan, vernier and measure tools, and chart settings. Shared state lives
 * in formConfig, chartXy, chartControl1 and MeasureForm. Trigger values go from the combo boxes
 * into a WaveTrigger through GetWaveTrigger, and SetWaveTrigger writes one back into the controls
 * and formConfig. Import loads files into chartXy and fileGrid, then restores the trigger saved in
 * the first file. The measure tool opens a WaveMeasureForm, and timer1 keeps pushing the cursor
 * positions to it until it is closed.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Drawing;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using static Bravevia.IMotion.Servo.AppService;
using Bravevia.IMotion.Data;

namespace Bravevia.IMotion.UI
{
    public partial class WaveForm : BusinessForm, IReserveModeChanged, IReserveDisonnected
    {
        #region 触发条件
        /// <summary>
        /// Returns null when triggerEnabled is false. Otherwise it builds channel A and channel B
        /// from the selected monitor items. A channel is null when no item is selected. Each
        /// channel's level is converted from display units to raw units by dividing by PickRate and
        /// truncating. For example, level 50 with PickRate 0.1 gives 500. The (byte) casts unbox
        /// each combo's SelectedValue, so each one must hold a boxed byte.
        /// </summary>
        private WaveTrigger GetWaveTrigger()
        {
            if (triggerEnabled)
            {
                var itemA = cmbTriggerItemA.SelectedValue as BaseWaveMonitorItem;
                var itemB = cmbTriggerItemB.SelectedValue as BaseWaveMonitorItem;
                return new WaveTrigger()
                {
                    Position = (byte)cmbTriggerPosition.SelectedValue,
                    Single = (byte)cmbTriggerSingle.SelectedValue,
                    Condition = (byte)cmbTriggerCondition.SelectedValue,
                    TriggerA = itemA == null ? null : new WaveTriggerItem()
                    {
                        Address = itemA.TriggerAddress.Address,
                        DataBits = itemA.TriggerAddress.DataBit,
                        Filter = (byte)cmbTriggerFilterA.SelectedValue,
                        Level = (int)(txtTriggerLevelA.Value / itemA.PickRate),
                        Slope = (byte)cmbTriggerSlopeA.SelectedValue,
                    },
                    TriggerB = itemB == null ? null : new WaveTriggerItem()
                    {
                        Address = itemB.TriggerAddress.Address,
                        DataBits = itemB.TriggerAddress.DataBit,
                        Filter = (byte)cmbTriggerFilterB.SelectedValue,
                        Level = (int)(txtTriggerLevelB.Value / itemB.PickRate),
                        Slope = (byte)cmbTriggerSlopeB.SelectedValue,
                    },
                };
            }
            return null;
        }

        /// <summary>
        /// Reverses GetWaveTrigger. Each channel's item is found by matching both trigger address
        /// and data bit. Its raw level is multiplied by PickRate and truncated, so a stored 500
        /// with PickRate 0.1 shows as 50. A channel with no matching item, or whose combo is not
        /// bound to a List&lt;BaseWaveMonitorItem&gt;, leaves its controls unchanged.
        /// </summary>
        private void SetWaveTrigger(WaveTrigger trigger)
        {
            if (trigger != null)
            {
                cmbTriggerPosition.SelectedValue = trigger.Position;
                cmbTriggerSingle.SelectedValue = trigger.Single;
                cmbTriggerCondition.SelectedValue = trigger.Condition;
                // The List<BaseWaveMonitorItem> check matches the list type that
                // RefreshTriggerItemAB binds, so the lookup only runs after that refresh.
                if (trigger.TriggerA != null && cmbTriggerItemA.DataSource is List<BaseWaveMonitorItem> triggerItemsA)
                {
                    var itemA = triggerItemsA.FirstOrDefault(p => p.TriggerAddress.Address == trigger.TriggerA.Address && p.TriggerAddress.DataBit == trigger.TriggerA.DataBits);
                    if (itemA != null)
                    {
                        cmbTriggerItemA.SelectedItem = itemA;
                        cmbTriggerFilterA.SelectedValue = trigger.TriggerA.Filter;
                        txtTriggerLevelA.Value = (int)((decimal)trigger.TriggerA.Level * itemA.PickRate);
                        cmbTriggerSlopeA.SelectedValue = trigger.TriggerA.Slope;
                    }
                }
                if (trigger.TriggerB != null && cmbTriggerItemB.DataSource is List<BaseWaveMonitorItem> triggerItemsB)
                {
                    var itemB = triggerItemsB.FirstOrDefault(p => p.TriggerAddress.Address == trigger.TriggerB.Address && p.TriggerAddress.DataBit == trigger.TriggerB.DataBits);
                    if (itemB != null)
                    {
                        cmbTriggerItemB.SelectedItem = itemB;
                        cmbTriggerFilterB.SelectedValue = trigger.TriggerB.Filter;
                        txtTriggerLevelB.Value = (int)((decimal)trigger.TriggerB.Level * itemB.PickRate);
                        cmbTriggerSlopeB.SelectedValue = trigger.TriggerB.Slope;
                    }
                }
            }

            // Runs even for a null trigger, so importing a file with no trigger clears the saved
            // trigger condition.
            formConfig.TriggerCondition = trigger;
        }

        /// <summary>
        /// Rebinds both item combos to new lists copied from totalMonitorItems and keeps the
        /// previous selection when it is still present. The selection is read before DataSource is
        /// replaced, because rebinding resets it. Array.IndexOf returns -1 for a missing item, so
        /// Max(0, -1) falls back to index 0, and a found index such as 3 stays 3. With no monitors
        /// both terms are -1, which leaves nothing selected.
        /// </summary>
        private void RefreshTriggerItemAB()
        {
            var allMonitors = totalMonitorItems;
            var valueA = cmbTriggerItemA.SelectedValue as BaseWaveMonitorItem;
            cmbTriggerItemA.DataSource = allMonitors.ToList();
            cmbTriggerItemA.SelectedIndex = Math.Max(allMonitors.Length > 0 ? 0 : -1, Array.IndexOf(allMonitors, valueA));

            var valueB = cmbTriggerItemB.SelectedValue as BaseWaveMonitorItem;
            cmbTriggerItemB.DataSource = allMonitors.ToList();
            cmbTriggerItemB.SelectedIndex = Math.Max(allMonitors.Length > 0 ? 0 : -1, Array.IndexOf(allMonitors, valueB));
        }
        #endregion

        #region 导入/导出
        /// <summary>
        /// Lets the user pick one or more .csv or .wave files and remembers the first file's folder
        /// for next time. It loads them into chartXy with room for MaxPickSum points and rebinds
        /// fileGrid to all FileWaveMonitorItem entries in every file's header. The trigger state
        /// and sample period are taken from the first file only. Any exception is shown in an error
        /// dialog, and the finally block always restores the status display.
        /// </summary>
        public async void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "WaveFile|*.csv;*.wave";
                    dialog.Multiselect = true;
                    if (!string.IsNullOrEmpty(formConfig.ImportDir))
                    {
                        dialog.InitialDirectory = formConfig.ImportDir;
                    }
                    if (DialogResult.OK == dialog.ShowDialog() && dialog.FileNames.Length > 0)
                    {
                        formConfig.ImportDir = Path.GetDirectoryName(dialog.FileNames[0]);

                        var context = new WaveCSVFileContexts(dialog.FileNames);
                        context.InitChartXy(chartXy, formConfig.MaxPickSum);

                        // Old rows are cleared before the grid is rebound to the new files' items.
                        fileGrid.PrimaryGrid.Rows.Clear();
                        var triggerCondition = context[0].Trigger?.Trigger;
                        EnableTrigger(triggerCondition != null);
                        SetWaveTrigger(triggerCondition);

                        var intervalus = context[0].Head.Interval;
                        // The slider value is the first file's interval multiplied by 16 and
                        // rounded up. For example, 62.5 gives 1000 and 0.3 gives 4.8, which rounds
                        // to 5.
                        sliderPeriod.Value = (int)Math.Ceiling(intervalus * 16d);
                        fileGrid.PrimaryGrid.DataSource = context.Contexts.SelectMany(p => p.Head.Items).OfType<FileWaveMonitorItem>().ToList();

                        panelEx1.Refresh();
                        // After the refresh, the outer panel scrolls to its bottom and fileGrid's
                        // horizontal scrollbar is placed one pixel above the grid's bottom edge.
                        panelEx1.VerticalScroll.Value = panelEx1.VerticalScroll.Maximum;
                        fileGrid.HScrollBar.Location = new Point(1, fileGrid.Height - fileGrid.HScrollBar.Height - 1);
                    }
                }
            }
            catch (Exception ex)
            {
                TaskDialogEx.Error(Lang.GetText("read waveform data file", Lang.Status.读写异常) + $"({ex.Message})");
            }
            finally
            {
                SetStatus(status);
            }
        }

        /// <summary>
        /// The format is chosen from the chosen file's extension, which is compared in upper case
        /// so ".csv" and ".Csv" both match. CSV text is built from chartXy's data and written in
        /// GB2312 encoding. BMP output is a picture of chartControl1. Any other extension writes
        /// nothing, but the export folder is still remembered. Errors are shown in a dialog.
        /// </summary>
        public void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = "ExcelFile(*.csv)|*.csv|ImageFile(*.bmp)|*.bmp";
                    if (!string.IsNullOrEmpty(formConfig.ExportDir))
                    {
                        dialog.InitialDirectory = formConfig.ExportDir;
                    }
                    if (DialogResult.OK == dialog.ShowDialog())
                    {
                        var file = new FileInfo(dialog.FileName);
                        formConfig.ExportDir = file.DirectoryName;
                        switch (file.Extension.ToUpper())
                        {
                            case ".CSV":
                                var csvContext = new WaveCSVFileContext(chartXy);
                                File.WriteAllText(dialog.FileName, csvContext.ToString(), Encoding.GetEncoding("GB2312"));
                                break;
                            case ".BMP":
                                WaveFileHelper.ExportToBMP(chartControl1, dialog.FileName);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TaskDialogEx.Error(Lang.GetText("保存波形文件失败！", Lang.Status.读写异常) + $"({ex.Message})");
            }
        }
        #endregion

        #region 数据源
        /// <summary>
        /// Fills a new custom-item row with defaults. The name is numbered from the row index plus
        /// one, so the first row gets 1. The address is eight zero characters, the integer type is
        /// S16, factor is decimal 1, offset is double 0.0, and the row starts disabled.
        /// </summary>
        private void CustomGrid_RowSetDefaultValues(object sender, GridRowSetDefaultValuesEventArgs e)
        {
            e.GridRow.Cells[colNameCustom].Value = Lang.GetFormatText("custom wave item", e.GridRow.Index + 1);
            e.GridRow.Cells[colAddressCustom].Value = "00000000";
            e.GridRow.Cells[colIntegerTypeCustom].Value = IntegerTypeEnum.S16;
            e.GridRow.Cells[colFactorCustom].Value = 1M;
            e.GridRow.Cells[colOffsetCustom].Value = 0.0;
            e.GridRow.Cells[colEnabledCustom].Value = false;
        }

        /// <summary>
        /// Fills a new calculation row with defaults: a numbered name, a placeholder expression,
        /// factor 1 and disabled.
        /// </summary>
        private void CalculationGrid_RowSetDefaultValues(object sender, GridRowSetDefaultValuesEventArgs e)
        {
            e.GridRow.Cells[colNameCustom].Value = Lang.GetFormatText("composite wave item", e.GridRow.Index + 1);
            e.GridRow.Cells[colExpressionCalculation].Value = Lang.GetText("to be set");
            e.GridRow.Cells[colFactorCalculation].Value = 1M;
            e.GridRow.Cells[colEnabledCalculation].Value = false;
        }

        /// <summary>
        /// Purges deleted rows right away, so a delete removes the row from the panel instead of
        /// leaving it marked as deleted.
        /// </summary>
        private void GridControl_RowDeleted(object sender, GridRowDeletedEventArgs e)
        {
            if (sender is SuperGridControl gridControl)
            {
                gridControl.PrimaryGrid.PurgeDeletedRows(true);
            }
        }

        /// <summary>
        /// Grid data errors are only logged, with the exception chain's messages joined by " =&gt;
        /// ". No dialog is shown.
        /// </summary>
        private void GridControl_DataError(object sender, GridDataErrorEventArgs e)
        {
            LogHelper.Error("控件数据错误", e.Exception.GetChainMessage(" => "));
        }

        /// <summary>
        /// Runs only for added rows. In each row, columns tagged with a byte key are checked
        /// against the row's WaveMonitorItems. Where a key exists, the cell becomes an editable
        /// checkbox. Where it doesn't, the cell is read-only.
        /// </summary>
        private void NormalGridRows_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var row in e.NewItems.OfType<GridRow>())
                {
                    var item = row.DataItem as NormalGridItem;
                    foreach (var cell in row.Cells.Where(p => p.GridColumn.Tag is byte))
                    {
                        var byteKeys = (byte)cell.GridColumn.Tag;
                        if (item.WaveMonitorItems.TryGetValue(byteKeys, out var monitorItem))
                        {
                            cell.EditorType = typeof(GridCheckBoxXEditControl);
                            cell.ReadOnly = false;
                            // Sets both the cell and the monitor item's Enabled. The value is true
                            // only for a WaveMonitorItem whose name, address and data bits match
                            // an entry saved in formConfig.NormalItems.
                            cell.Value = monitorItem.Enabled = monitorItem is WaveMonitorItem && formConfig.NormalItems.Count(p => p.name == monitorItem.Name && p.address == monitorItem.PickWaveItem.Address && p.dataBits == monitorItem.PickWaveItem.DataBits) > 0;
                        }
                        else
                        {
                            cell.ReadOnly = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes a checkbox change in a byte-tagged column back to the matching monitor item's
        /// Enabled. Only cells with an existing key were made editable in
        /// NormalGridRows_CollectionChanged.
        /// </summary>
        private void NormalGrid_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            var column = e.GridCell.GridColumn;
            if (column.Tag is byte byteKeys && e.NewValue is bool enabled)
            {
                var item = e.GridCell.GridRow.DataItem as NormalGridItem;
                var wave = item.WaveMonitorItems[byteKeys];
                wave.Enabled = enabled;
            }
        }
        #endregion

        #region 设置
        /// <summary>
        /// Exposes formConfig as the form's extra state. The setter converts the incoming value
        /// into formConfig by reference through TryConvert.
        /// </summary>
        public override object Extra
        {
            get => formConfig;
            set => this.TryConvert(value, ref formConfig);
        }

        private void ResizeSuperGridPanel(object sender, EventArgs e)
        {
            ResizeGridPanel(sender as SuperGridControl);
        }

        private void SuperGridPanel_Layout(object sender, LayoutEventArgs e)
        {
            ResizeGridPanel(sender as SuperGridControl);
        }

        /// <summary>
        /// Makes the grid tall enough for all its content, adding a fixed 45 pixels and the
        /// horizontal scrollbar's height. Its own vertical scrollbar is hidden, so scrolling
        /// happens in the outer panel. For example, five 20-pixel rows give 145 pixels plus the
        /// scrollbar height.
        /// </summary>
        private void ResizeGridPanel(SuperGridControl superGridControl)
        {
            if (superGridControl != null && superGridControl.PrimaryGrid != null)
            {
                var sumHeight = GetGridElementHeight(superGridControl.PrimaryGrid) + 35 + 10;
                superGridControl.Height = sumHeight + superGridControl.HScrollBar.Height;
                superGridControl.VScrollBarVisible = false;
            }
        }

        /// <summary>
        /// Measures heights recursively. A row reports its bounds height, or the panel's default
        /// row height while it is not laid out yet and its height is 0. A group adds its header
        /// height to its rows' heights, and a panel sums its rows. Any other element uses its
        /// bounds, and null counts as 0.
        /// </summary>
        private int GetGridElementHeight(GridElement gridElement)
        {
            switch (gridElement)
            {
                case GridRow row:
                    return row.Bounds.Height == 0 ? row.GridPanel.DefaultRowHeight : row.Bounds.Height;
                case GridGroup group:
                    return group.GridPanel.GroupHeaderHeight + group.Rows.Sum(p => GetGridElementHeight(p));
                case GridPanel panel:
                    return panel.Rows.Sum(p => GetGridElementHeight(p));
                default:
                    return gridElement?.Bounds.Height ?? 0;
            }
        }
        #endregion

        #region 动作
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds WS_EX_COMPOSITED, which paints the window and its children double-buffered
                // as one to reduce flicker during redraws.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Zooms in by 10%. Shrink uses 0.9, which is not the inverse: 1.1 × 0.9 = 0.99. A zoom in
        /// followed by a zoom out therefore does not return exactly to the start, and
        /// btnRestore_Click is the way back.
        /// </summary>
        private void btnEnlarge_Click(object sender, EventArgs e)
        {
            chartXy.Zoom(1.1);
        }

        private void btnShrink_Click(object sender, EventArgs e)
        {
            chartXy.Zoom(0.9);
        }

        public void btnRestore_Click(object sender, EventArgs e)
        {
            chartXy.Restore();
        }

        private void btnDrag_Click(object sender, EventArgs e)
        {
            // The assignment inside the condition toggles Checked and then tests the new value.
            // Pan and box-enlarge are always set opposite to each other, so only one drag mode is
            // active at a time.
            if (btnDrag.Checked = !btnDrag.Checked)
            {
                btnDrag.Text = Lang.GetText("move");
                chartControl1.EnableEnlarge = false;
                chartControl1.EnablePan = true;
            }
            else
            {
                btnDrag.Text = Lang.GetText("drag");
                chartControl1.EnableEnlarge = true;
                chartControl1.EnablePan = false;
            }
        }

        private void btnVernier_Click(object sender, EventArgs e)
        {
            // Toggles the button and the chart's vernier together, then refreshes so the vernier
            // appears or disappears right away.
            chartControl1.EnableVernier = btnVernier.Checked = !btnVernier.Checked;
            chartControl1.Refresh();
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            bool isMeasure;
            // The measure tool starts horizontal when the chart's direction is Both or Horizontal.
            // Turning it on opens a semi-transparent, topmost WaveMeasureForm over Parent,
            // subscribes to its events and starts timer1 polling. Turning it off stops the timer
            // and closes the form, which also runs MeasureForm_FormClosed.
            chartControl1.EnableMeasure = isMeasure = btnMeasure.Checked = !btnMeasure.Checked;
            if (isMeasure)
            {
                var isHorizontal = chartControl1.Direction == Direction.Both || chartControl1.Direction == Direction.Horizontal;
                var isLockMeasureSpace = chartControl1.IsLockMeasureSpace;
                MeasureForm = UIHelper.Show<WaveMeasureForm>(Parent, new object[] { chartXy, isHorizontal, isLockMeasureSpace }, true);
                MeasureForm.Opacity = 0.85;
                MeasureForm.TopMost = true;
                MeasureForm.MeasureYChanged += MeasureForm_MeasureXChanged;
                MeasureForm.LockSpacingChanged += MeasureForm_LockSpacingChanged;
                MeasureForm.FormClosed += MeasureForm_FormClosed;
                timer1.Enabled = true;
            }
            else
            {
                timer1.Enabled = false;
                MeasureForm?.Close();
            }
            chartControl1.Refresh();
        }

        private void MeasureForm_MeasureXChanged(bool isHorizontal)
        {
            // Sets chartControl1 and chartXy to the same direction. Only Horizontal or Vertical is
            // set here, never Both.
            chartControl1.Direction = chartXy.MeasureDirection = isHorizontal ? Direction.Horizontal : Direction.Vertical;
            chartControl1.Refresh();
        }

        private void MeasureForm_LockSpacingChanged(bool isLockMeasureSpace)
        {
            chartControl1.IsLockMeasureSpace = chartXy.LockMeasureSpacing = isLockMeasureSpace;
            chartControl1.Refresh();
        }

        /// <summary>
        /// Runs whether the user closes the measure window or btnMeasure_Click closes it. It stops
        /// polling, unchecks the tool and nulls MeasureForm, so timer1_Tick and the next toggle
        /// don't reach a closed form.
        /// </summary>
        private void MeasureForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            (sender as WaveMeasureForm).FormClosed -= MeasureForm_FormClosed;
            timer1.Enabled = false;
            btnMeasure.Checked = false; chartControl1.EnableMeasure = false;
            MeasureForm = null;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Skips the update unless measuring is on and the window still exists. In horizontal
            // mode the two cursors' Y positions are sent. Otherwise their X positions are sent.
            if (btnMeasure.Checked && MeasureForm != null)
            {
                var isHorizontal = chartXy.MeasureDirection == Direction.Both || chartControl1.Direction == Direction.Horizontal;
                if (!isHorizontal)
                {
                    MeasureForm.RefreshRangeX(chartXy.MeasureA.Location.X, chartXy.MeasureB.Location.X);
                }
                else
                {
                    MeasureForm.RefreshRangeY(chartXy.MeasureA.Location.Y, chartXy.MeasureB.Location.Y);
                }
            }
        }
        #endregion

        #region 图表设置
        /// <summary>
        /// Opens the settings dialog on formConfig. Only on OK are the settings re-applied to the
        /// chart and saved. Cancel changes nothing on screen.
        /// </summary>
        public void btnSetup_Click(object sender, EventArgs e)
        {
            var configForm = new WaveSettingForm(formConfig);
            if (DialogResult.OK == configForm.ShowDialog())
            {
                InitSetting();
                SaveFormConfig();
            }
        }

        /// <summary>
        /// Applies formConfig to the chart: colors, palette, vertical mode and grid lines. The
        /// series capacities come from MaxShowSum for the screen and MaxPickSum for the data. The
        /// classification columns of all three grids are shown only in Classified vertical mode.
        /// </summary>
        private void InitSetting()
        {
            chartXy.SetBackgroundColor(formConfig.BackColor);
            chartXy.CustomPalette = formConfig.CustomPalette.ToArray();
            chartXy.PaletteGroup = formConfig.PaletteGroup;
            chartXy.VerticalMode = formConfig.VerticalMode;
            chartXy.ShowGridLine = formConfig.ShowGridLine;

            var waveShowSum = formConfig.MaxShowSum;
            var wavePickSum = formConfig.MaxPickSum;
            SetSeriesProperty(screenCapacity: waveShowSum, dataCapacity: wavePickSum);
            chartControl1.Refresh();

            colClassificationCustom.Visible = colClassificationNormal.Visible = colClassificationFile.Visible = chartXy.VerticalMode == VerticalMode.Classified;
        }

        /// <summary>
        /// Always detaches both handlers before optionally attaching them again. Calling this with
        /// true several times therefore never subscribes twice, and false just detaches. It does
        /// nothing while AppService.WaveTarget is null.
        /// </summary>
        private void SetWaveDelegate(bool status)
        {
            if (AppService.WaveTarget != null)
            {
                AppService.WaveTarget.OnWaveDataReading -= Driver_OnWaveDataChanged;
                AppService.WaveTarget.OnWaveDataReadingComplete -= Driver_OnWaveDataReadingComplete;
                if (status)
                {
                    AppService.WaveTarget.OnWaveDataReading += Driver_OnWaveDataChanged;
                    AppService.WaveTarget.OnWaveDataReadingComplete += Driver_OnWaveDataReadingComplete;
                }
            }

        }

        /// <summary>
        /// On show, restores the splitter and panel layout from formConfig and resizes the three
        /// grids. On hide, saves that layout and the keep flag back.
        /// </summary>
        private void WaveForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                cbxKeepForm.Checked = formConfig.Keep;
                splitterConfiguration.Expanded = formConfig.ConfigruationExpanded;
                if (formConfig.ConfigruationWidth > 0)
                {
                    panelConfiguration.Width = formConfig.ConfigruationWidth;
                }
                else
                {
                    // With no saved width, the panel takes the widest of its current width and the
                    // three grids' column headers, plus the vertical scrollbar. For example, 300,
                    // 420, 380 and 350 give 420 plus the scrollbar width.
                    var width = panelConfiguration.Width;
                    width = Math.Max(width, customGrid.PrimaryGrid.ColumnHeader.Bounds.Width);
                    width = Math.Max(width, normalGrid.PrimaryGrid.ColumnHeader.Bounds.Width);
                    width = Math.Max(width, fileGrid.PrimaryGrid.ColumnHeader.Bounds.Width);
                    panelConfiguration.Width = width + panelEx1.VScrollBar.Width;
                }
                splitterConsole.Expanded = formConfig.ConsoleExpanded;

                ResizeGridPanel(customGrid);
                ResizeGridPanel(normalGrid);
                ResizeGridPanel(fileGrid);
            }
            else
            {
                formConfig.ConfigruationExpanded = splitterConfiguration.Expanded;
                formConfig.ConfigruationWidth = panelConfiguration.Width;
                formConfig.ConsoleExpanded = splitterConsole.Expanded;

                formConfig.Keep = cbxKeepForm.Checked;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer's components container only for explicit disposal, then defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
