/*
 * Runs the waveform-capture side of the analysis form. Load fills the custom, normal and
 * calculation grids from the saved form configuration and the wave configuration. The Begin and
 * End buttons start and stop monitoring on the wave target. Data-changed events from the driver
 * are marshalled to the UI thread, where the received ring-buffer contents go to the pick items
 * and the paint buffers are drained into chart series. SetStatus derives every button's enabled
 * state from the Prepare/Picking flags, the trigger mode and whether the chart holds data. The
 * trigger mode swaps the sampling-period range and saved value between the normal and trigger
 * settings. Closing saves the configuration and stops capture.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.ComponentModel;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.Data;
using DevComponents.Editors;
using System;
using System.Linq;

namespace Bravevia.IMotion.UI
{
    /// <summary>
	/// 波形分析
	/// </summary>
	public partial class WaveForm : BusinessForm, IReserveModeChanged, IReserveDisonnected
    {
        private void ChartControl1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The classification columns are shown only while the chart is in classified vertical
            // mode.
            if (e.PropertyName == "VerticalMode")
            {
                var v = chartXy.VerticalMode == VerticalMode.Classified;
                colClassificationCustom.Visible = colClassificationNormal.Visible = colClassificationFile.Visible = v;
            }
        }

        

        private void WaveForm_Load(object sender, EventArgs e)
        {   
            InitSetting();
            sliderPeriod.Maximum = formConfig.MaxNormalPeriod;
            sliderPeriod.Minimum = formConfig.MinNormalPeriod;
            sliderPeriod.Value = formConfig.NormalPeriod;
            // Called by hand to set the ms label and store the period in the current mode's
            // setting.
            sliderPeriod_ValueChanged(null, null);
            formConfig.CustomItems.ForEach(p => customMonitorItems.Add(p));
            // Subscribed after the initial fill, so loading the custom items does not rebuild
            // trigger items once per item. RefreshTriggerItemAB runs once later instead.
            customMonitorItems.ListChanged += (_sender, _e) => RefreshTriggerItemAB();
            customGrid.PrimaryGrid.DataSource = customMonitorItems;

            if (waveConfig != null)
            {
                // Produces one grid row per (name, classification, pick length) group of available
                // items. Item1 is the name and Item3 is the length.
                foreach (var item in waveConfig.WaveConfigItems.Where(p => p.Available).GroupBy(p => (p.Name, p.Classification, p.PickWaveItem.Length)))
                {
                    normalGridItem.Add(new NormalGridItem(item.Key.Item1, item.Key.Item3, item.Key.Classification, item));
                }

                foreach (var item in waveConfig.WaveConfigExpressionItems.Where(p => p.Effective).GroupBy(p => (p.Name, p.Length)))
                {
                    // Builds one calculator item per axis from its related wave items, matched to
                    // totalMonitorItems by PickWaveItem. Related items with no match are dropped.
                    // Two expression items with the same axis in one group make ToDictionary
                    // throw.
                    var cache = item.ToDictionary(p => p.Axis, p =>
                    {
                        var barWaveMonitorItems = p.RelatedWaveItems.Join(totalMonitorItems, u => u, v => v.PickWaveItem, (u, v) => v).ToArray();
                        var calcWaveMonitorItem = new CalculatorWaveMonitorItem(barWaveMonitorItems, p.ActualExpression);
                        calcWaveMonitorItem.Name = string.Format("{0}({1})", p.Name, p.Axis.GetAxisName());
                        calcWaveMonitorItem.Status = "setting".GetText(Lang.Status.Length);
                        return calcWaveMonitorItem;
                    });
                    normalGridItem.Add(new NormalGridItem(item.Key.Name, item.Key.Length, cache));
                }
            }
            normalGrid.PrimaryGrid.DataSource = normalGridItem;
            calculataionGrid.PrimaryGrid.DataSource = calcultorMonitorItems;

            RefreshTriggerItemAB();
            // This runs before loadingFinished is set below, so it switches trigger mode off with
            // the normal period range, unless the flag was already set.
            cmdTrigger_Executed(null, null);
            SetWaveTrigger(formConfig.TriggerCondition);
            loadingFinished = true;
            SetStatus(Status.Normal);
        }

        protected override void OnShown(EventArgs e)
        {
            // The grids are resized first so that their column-header bounds reflect the final
            // layout before the widths are compared.
            ResizeGridPanel(customGrid);
            ResizeGridPanel(normalGrid);
            ResizeGridPanel(fileGrid);
            var w = panelConfiguration.Width;
            w = Math.Max(w, customGrid.PrimaryGrid.ColumnHeader.Bounds.Width);
            w = Math.Max(w, normalGrid.PrimaryGrid.ColumnHeader.Bounds.Width);
            w = Math.Max(w, fileGrid.PrimaryGrid.ColumnHeader.Bounds.Width);
            // The configuration panel only grows, to fit the widest of the three grid headers.
            panelConfiguration.Width = w;
            base.OnShown(e);
        }

        private void WaveForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only enabled plain WaveMonitorItems are saved, as (name, address, data bits).
            // Calculator items are not saved.
            formConfig.NormalItems = normalGridItem.SelectMany(p => p.WaveMonitorItems.Values.Where(q => q.Enabled && q is WaveMonitorItem).Select(q => (q.Name, q.PickWaveItem.Address, q.PickWaveItem.DataBits))).ToList();
            formConfig.CustomItems = customMonitorItems.ToList();
            formConfig.EnableTrigger = triggerEnabled;
            formConfig.TriggerCondition = GetWaveTrigger();
           
            // The configuration is saved before any prompt, so it is kept even when the user then
            // cancels the close.
            SaveFormConfig();
            // Prompts appear only for a user close, and not when Tag holds the default
            // FormCloseReason.
            if (e.CloseReason == CloseReason.UserClosing && !(Tag is FormCloseReason f && f == default(FormCloseReason)))
            {
                Tag = null;                      //因为Tag可能会用来表示关闭窗体的原因。
                if (isMonitoring)
                {
                    // Answering No cancels the close and leaves capture running. Yes stops capture
                    // first.
                    if (TaskDialogEx.Info(Lang.GetText("Prompt when closing window during waveform acquisition"), eTaskDialogButton.YesNo) == eTaskDialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                    btnEnd_Click(null, null);
                }

                if (chartXy._ChartSeries.Any(p => p.SeriesPoints.Count > 0))
                {
                    if (TaskDialogEx.Info(Lang.GetText("Prompt to save waveform data"), eTaskDialogButton.YesNo) == eTaskDialogResult.Yes)
                    {
                        btnExport_Click(null, null);
                    }
                }
            }

            // With the monitor target registered, the driver handlers are detached and capture is
            // stopped on every close path. This can run btnEnd_Click a second time after the
            // prompt path has already run it.
            if (AppService.Targets.ContainsKey("WaveMonitor"))
            {
                waveTarget.Driver.OnConnectStatusChanged -= Driver_OnConnectStatusChanged;
                waveTarget.Driver.OnModeChanged -= Driver_OnModeChanged;
                btnEnd_Click(null, null);
            }
        }

        private void Driver_OnConnectStatusChanged(bool status)
        {
            // Invoke runs SetStatus on the UI thread and blocks the raising thread until it
            // finishes. Re-applying the current status updates button visibility for the new
            // connection state.
            this.Invoke(new Action(() => SetStatus(this.status)));
        }

        private void Driver_OnModeChanged(DriverMode mode)
        {
            this.Invoke(new Action(() => SetStatus(this.status)));
        }

        private Status status = Status.Normal;

        /// <summary>
        /// Prepare disables almost everything. Picking alone enables End and the vernier but locks
        /// the configuration. Example: Normal with chart data enables zoom, measure and export.
        /// Normal with no data leaves them disabled.
        /// </summary>
        private void SetStatus(Status status)
        {
            this.status = status;
            var hasDriver = driver != null;
            var hasKeypad = driver != null && driver.DeviceType != DeviceType.Unknown && driver.IsOpen;

            // Begin and End are shown only for an open driver whose device type is known.
            btnBegin.Visible = btnEnd.Visible = hasKeypad;
            btnEnableTrigger.Visible = btnDisableTrigger.Visible = true;

            var preparing = status.HasFlag(Status.Prepare);
            var pickArrivedAll = status.HasFlag(Status.Picking);
            var hasData = chartXy.ChartSeries.Count > 0;
            btnBegin.Enabled = panelPeriod.Enabled = customGrid.Enabled = normalGrid.Enabled = fileGrid.Enabled = !preparing && !pickArrivedAll;
            btnEnd.Enabled = !preparing && pickArrivedAll;
            btnEnableTrigger.Enabled = !preparing && !pickArrivedAll && !triggerEnabled;
            btnDisableTrigger.Enabled = panelTriggerCommon.Enabled = panelTriggerA.Enabled = panelTriggerB.Enabled = !preparing && !pickArrivedAll && triggerEnabled;
            btnEnlarge.Enabled = btnShrink.Enabled = btnRestore.Enabled = btnDrag.Enabled = btnMeasure.Enabled = !preparing && !pickArrivedAll && hasData;
            btnVernier.Enabled = !preparing && (pickArrivedAll || hasData);
            btnImport.Enabled = !preparing && !pickArrivedAll;
            btnExport.Enabled = !preparing && !pickArrivedAll && hasData;
            btnSetting.Enabled = !preparing;
        }

        private void btnBegin_Click(object sender, EventArgs e)
        {
            GC.Collect(2, GCCollectionMode.Optimized);
            if (waveTarget == null)
            {
                return;
            }
            try
            {
                SetStatus(Status.Prepare);                        //准备中、未采集完成
                fileGrid.PrimaryGrid.Rows.Clear();                                  //清空2至n个组
                // Remembers each Y axis's current range by name, so the series rebuilt below keep
                // the user's scaling.
                foreach (var item in chartXy.AxesYTags)
                {
                    chartAxesYRanges[item.Key.Name] = item.Value;
                }

                // Groups the pick items by wave address, giving one (address, items) pair per
                // address for validation and BeginMonitor.
                var waveItems = pickMonitorItems.GroupBy(p => p.PickWaveItem.WaveAddress).Select(p => (p.Key, p.Select(q => q.PickWaveItem).ToArray())).ToArray();
                var waveAddresses = waveItems.Select(p => p.Item1).ToArray();
                if (!waveTarget.ValidateMonitorItems(waveAddresses, out var msg))
                {
                    // Thrown errors go to the catch below, which shows them and restores Normal
                    // status.
                    throw new Exception(msg);
                }

                var period = sliderPeriod.Value;                  //采样周期
                var trigger = GetWaveTrigger();                   //触发条件
                var elapseds = Data.Channel.GetElapseds(driver.Communicator.Transmitter);     //响应时间
                // The speed check runs only in untriggered mode, when response times exist and the
                // prompt has not been turned off.
                if (trigger == null && elapseds != null && elapseds.Count > 0 && formConfig.HighLengthPrompt)
                {
                    var averageWaitingTime = elapseds.Average(p => p.waitingTime);              //实际时间为1.2
                    // Example: an average wait of 2 with 4 addresses gives 1.2 × 2 × 4 / 100 =
                    // 0.096. A slider value of 1 gives 0.0625 ms, so the warning appears.
                    var actualPeriod = Math.Round(1.2 * averageWaitingTime * waveAddresses.Length / 100, 4);
                    if (actualPeriod > period * 0.0625)
                    {
                        var command = new Command { Text = "Don't prompt again".GetText() };
                        var result = TaskDialogEx.Show(new TaskDialogInfo("tip".GetText(), eTaskDialogIcon.Warning, null, "Prompt for small sampling period".GetFormatText(actualPeriod), eTaskDialogButton.YesNo) { CheckBoxCommand = command });
                        // Ticking the box turns the prompt off and saves that choice even if the
                        // user then declines to start.
                        formConfig.HighLengthPrompt = !command.Checked;
                        SaveFormConfig();
                        if (result != eTaskDialogResult.Yes)
                        {
                            SetStatus(Status.Normal);
                            return;
                        }
                    }
                }

                var filterLevel = sliderSmooth.Value;
                // Series are rebuilt from scratch for each capture, one per paint item.
                chartXy.ClearSeries();

                foreach (var item in paintMonitorItems)
                {
                    object minimum = null, maximum = null;
                    if (!string.IsNullOrEmpty(item.Name) && chartAxesYRanges.TryGetValue(item.Name, out var range))
                    {
                        minimum = range.minimum;
                        maximum = range.maximum;
                    }
                    // Each point is scaled by PickFactor × PickRate. The interval is the period in
                    // ms, for example a slider value of 16 gives 1 ms.
                    var factor = (double)(item.PickFactor * item.PickRate);
                    var series = chartXy.AddChartSeries(item, null, null, minimum, maximum);
                    series.FilterLevel = filterLevel;
                    series.SetProperty(factor: factor, interval: 0.0625 * period, screenCapacity: formConfig.MaxShowSum, dataCapacity: formConfig.MaxPickSum);
                    series.Trigger = trigger;
                }

                btnMeasure.Checked = false;
                timer1.Enabled = false;
                MeasureForm?.Close();

                SetWaveDelegate(true);
                // Triggered capture is limited to 512 samples. Otherwise the limit is MaxPickSum,
                // or effectively unlimited when continuing past capacity is allowed.
                var pickCapacity = triggerEnabled ? 512 : (formConfig.ContinueWhenOverCapacitySum ? int.MaxValue : formConfig.MaxPickSum);
                // The byte cast keeps only the low 8 bits, so the period must stay within 0–255.
                // The msg from BeginMonitor is replaced by a generic error text.
                if (!waveTarget.BeginMonitor((byte)period, waveItems, trigger, pickCapacity, out msg))        //开始采集  根据驱动刷新时间，触发采集
                {
                    throw new Exception("drive connection is abnormal".GetText());        //驱动连接异常
                }
                // Monitoring flags are set only after BeginMonitor succeeds, so a failed start
                // leaves the form idle.
                isMonitoring = true;
                chartControl1.IsCollecting = true;
                SetSeriesProperty(isCollecting: true);
                SetStatus(Status.Picking);
            }
            catch (Exception ex)
            {
                TaskDialogEx.Error("collect waveform data".GetText(Lang.Status.Error), ex.GetBaseMessage());
                SetStatus(Status.Normal);
            }
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // The finally block resets the status and collecting flags even if EndMonitor throws.
            // In that case the exception still propagates and the collection below is skipped.
            try
            {
                if (waveTarget != null)
                {
                    SetWaveDelegate(false);
                    waveTarget.EndMonitor();
                }
            }
            finally
            {
                SetStatus(Status.Normal);
                isMonitoring = false;
                chartControl1.IsCollecting = false;
                SetSeriesProperty(isCollecting: false);
            }
            GC.Collect(2, GCCollectionMode.Optimized);
        }

        private void Driver_OnWaveDataChanged(WaveItem[] waveItems)
        {
            // BeginInvoke needs a window handle, so events that arrive before the handle exists
            // are dropped.
            if (!IsHandleCreated)
            {
                return;
            }
            // Posted without waiting, so the driver's thread is not blocked while the chart
            // redraws.
            BeginInvoke(new Action(() =>
            {
                if (AppService.WaveTarget != null)
                {
                    foreach (var waveItem in waveItems)
                    {
                        // Each changed item's ring buffer is read completely and handed to the
                        // first pick item with the same PickWaveItem.
                        if (AppService.WaveTarget.WaveData.TryGetValue(waveItem, out var ringBuffer) && ringBuffer.ReadAll(out var data))
                        {
                            var item = pickMonitorItems.FirstOrDefault(p => p.PickWaveItem == waveItem);
                            item.ReceiveData(data);
                        }
                    }
                    foreach (var item in paintMonitorItems)
                    {
                        //#120612   先清除缓冲、再刷新绘图。
                        //#120711   |绘制速度|跟不上采集速度|时会导致缓冲区不断变大|内存占用飙升
                        var cache = item.Buffer.ToList();
                        item.Buffer.Clear();
                        chartXy.AddPoints(item, cache);
                    }
                }
            }));
        }

        private void Driver_OnWaveDataReadingComplete()
        {
            // Capture ends on the UI thread once the driver reports that reading is complete.
            BeginInvoke(new Action(() => btnEnd_Click(null, null)));
            GC.Collect(2, GCCollectionMode.Optimized);
        }

        /// <summary>
        /// Null arguments are passed through to SetProperty. FilterLevel is changed only when a
        /// value is given.
        /// </summary>
        private void SetSeriesProperty(bool? isCollecting = null, double? interval = null, double? factor = null, int? filterLevel = null, int? screenCapacity = null, int? dataCapacity = null)
        {
            foreach (var series in chartXy._ChartSeries)
            {
                if (filterLevel.HasValue)
                {
                    series.FilterLevel = filterLevel.Value;
                }
                series.SetProperty(isCollecting, interval, factor, screenCapacity: screenCapacity, dataCapacity: dataCapacity);
            }
        }

        private void sliderPeriod_ValueChanged(object sender, EventArgs e)
        {
            // The slider counts 0.0625 ms steps, so a value of 16 shows "1ms".
            var period = 0.0625 * sliderPeriod.Value;
            sliderPeriod.Text = $"{period}ms";
            // Each mode keeps its own period, so the value is stored in the setting of whichever
            // mode is active.
            if (triggerEnabled)
            {
                formConfig.TriggerPeriod = sliderPeriod.Value;
            }
            else
            {
                formConfig.NormalPeriod = sliderPeriod.Value;
            }
        }

        private void sliderSmooth_ValueChanged(object sender, EventArgs e)
        {
            sliderSmooth.Text = sliderSmooth.Value.ToString();
        }

        /// <summary>
        /// Unlike the plain handler, this one applies the smoothing level to every series and
        /// redraws the chart.
        /// </summary>
        private void sliderSmooth_ValueChangedEx(object sender, EventArgs e)
        {
            var value = sliderSmooth.Value;
            sliderSmooth.Text = value.ToString();
            SetSeriesProperty(filterLevel: value);
            chartControl1.Refresh();
        }

        private void btnEnableTrigger_Click(object sender, EventArgs e)
        {
            triggerEnabled = true;
            var hasDriver = driver != null && driver.DeviceType != DeviceType.Unknown;
            // EnableTrigger may turn the flag off again when loading is unfinished or no known
            // device is present.
            EnableTrigger(triggerEnabled && loadingFinished && hasDriver);
            SetStatus(status);
        }

        private void btnDisableTrigger_Click(object sender, EventArgs e)
        {
            triggerEnabled = false;
            var hasDriver = driver != null && driver.DeviceType != DeviceType.Unknown;
            EnableTrigger(triggerEnabled && loadingFinished && hasDriver);
            SetStatus(status);

        }

        private void cmdTrigger_Executed(object sender, EventArgs e)
        {
            var hasDriver = driver != null && driver.DeviceType != DeviceType.Unknown;
            // Acts as a toggle by asking for the opposite of the current trigger state.
            EnableTrigger(!triggerEnabled && loadingFinished && hasDriver);
        }

        private void EnableTrigger(bool enabled)
        {
            // The flag is set before the slider is changed, so if setting the slider value raises
            // sliderPeriod_ValueChanged, the value is stored into the new mode's setting.
            cmdTrigger.Checked = triggerEnabled = enabled;
            WaveTrigger trigger;
            if (triggerEnabled)
            {
                sliderPeriod.Maximum = formConfig.MaxTriggerPeriod;
                sliderPeriod.Minimum = formConfig.MinTriggerPeriod;
                sliderPeriod.Value = formConfig.TriggerPeriod;
                trigger = GetWaveTrigger();
            }
            else
            {
                sliderPeriod.Maximum = formConfig.MaxNormalPeriod;
                sliderPeriod.Minimum = formConfig.MinNormalPeriod;
                sliderPeriod.Value = formConfig.NormalPeriod;
                trigger = null;
            }
            // Every existing series gets the new trigger, or null in normal mode.
            foreach (var series in chartXy._ChartSeries)
            {
                series.Trigger = trigger;
            }
            panelTriggerCommon.Visible = panelTriggerA.Visible = panelTriggerB.Visible = triggerEnabled;
        }
    }
}
