/*
 * Drives the servo-drive UI against a MemoryTransmitter link whose registers the tests read and
 * write directly. Connect gives each drive test a fresh config folder, a new AppService.Driver
 * over that link, and an opened driver. Forms and controls then run on a dedicated STA thread,
 * where Pump spins the message loop until a condition holds. Private fields and click handlers are
 * reached by reflection. AppService.Driver and BusinessForm.ConfigDirectory are static, so every
 * Connect replaces whatever the previous test left there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;
using Xunit;

namespace Bravevia.IMotion.UI.Tests
{
    public class IMotionUITests
    {
        // Each test works on a fresh stand-in drive, on a UI thread of its own.
        static MemoryTransmitter Connect()
        {
            // The folder name carries a new GUID, so DriveConfig.Load and any file a form writes
            // never meet another test's files. The folder is only named here; a test that writes
            // into it creates it first.
            BusinessForm.ConfigDirectory = Path.Combine(Path.GetTempPath(), "imotion-" + Guid.NewGuid().ToString("N"));
            var config = DriveConfig.Load();
            var link = new MemoryTransmitter(config);
            // Driver is static, so this replaces any previous test's driver; later code reaches
            // parameters only through AppService.Driver.
            AppService.Driver = new Driver(config, link);
            AppService.Driver.Open();
            return link;
        }

        static void OnUiThread(Action action)
        {
            Exception error = null;
            // The exception is caught inside the thread because one thrown on a non-test thread
            // would never reach xUnit. It is kept and rethrown after Join, carrying the original
            // ToString so its stack trace shows in the failure message.
            var thread = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } });
            // WinForms controls need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw new Exception(error.ToString());
        }

        /// <summary>
        /// Polls done about every 20 ms while processing queued window messages, so timers,
        /// BeginInvoke callbacks and continuations on this thread get to run. It calls done once
        /// more after the loop, so a condition met on the last pass still counts. With ms = 600 a
        /// false result means the condition never held within that time.
        /// </summary>
        static bool Pump(Func<bool> done, int ms = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            return done();
        }

        /// <summary>
        /// Reads a non-public instance field by its exact name; if no such field exists, GetField
        /// returns null and the call throws NullReferenceException.
        /// </summary>
        static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>
        /// Invokes a handler as a click with no sender would, passing (null, EventArgs.Empty); it
        /// only fits methods taking exactly two parameters.
        /// </summary>
        static void Call(object target, string name) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, new object[] { null, EventArgs.Empty });

        [Fact]
        public void ParameterTypedInTheGridReachesTheDriveAndReadsBack()
        {
            var link = Connect();
            OnUiThread(() =>
            {
                // Filtering to axis 1's "position loop gain" leaves one parameter, so Rows[0]
                // below is that parameter.
                var parameters = AppService.Driver.Parameters.Where(p => p.Axis == 1 && p.Name == "position loop gain").ToList();
                using (var form = new Form())
                {
                    // With AutoGenerateColumns off, only the two columns added next exist, and
                    // column 1 shows EEPValue. HexMode formats values as eight hex digits plus
                    // "h", so 40 shows as 00000028h.
                    var grid = new ParameterGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, HexMode = true };
                    grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name" });
                    grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "EEPValue" });
                    form.Controls.Add(grid);
                    form.Show();
                    grid.DataSource = parameters;
                    // Lets the grid finish binding and formatting before a cell's FormattedValue
                    // is read.
                    Application.DoEvents();
                    Assert.Equal("00000028h", grid.Rows[0].Cells[1].FormattedValue);
                    // The grid reads its hex text back (Mono's grid raises no CellParsing, so it is asked directly).
                    Assert.True(grid.ConvertValue("0000012Ch", true, out var hex));
                    // 12C hex is 1×256 + 2×16 + 12 = 300.
                    Assert.Equal(300, hex);
                    // Text that is not hex is refused with false rather than an exception.
                    Assert.False(grid.ConvertValue("N/A", true, out _));

                    // Decimal mode makes the "300" typed below mean three hundred, not 0x300.
                    grid.HexMode = false;
                    grid.CurrentCell = grid.Rows[0].Cells[1];
                    Assert.True(grid.BeginEdit(true));
                    grid.EditingControl.Text = "300";
                    // Marking the cell dirty is what lets EndEdit commit the typed text to the
                    // bound parameter.
                    grid.NotifyCurrentCellDirty(true);
                    Assert.True(grid.EndEdit());
                }
            });
            // The test expects this lookup to return the parameter edited in the grid: the drive
            // register at its DriveAddress holds 300 and the parameter is marked Dirty.
            var parameter = AppService.Driver.GetParameter(1, 1, 2);
            Assert.True(link.Read(parameter.DriveAddress, out var inDrive));
            Assert.Equal(300, inDrive);
            Assert.True(parameter.Dirty);

            // The drive's value is what a read brings back, and flushing to EEPROM clears the edit mark.
            link.Write(parameter.DriveAddress, 310);
            // A synchronous read replaces the 300 typed earlier with the register's 310.
            Assert.True(AppService.ParameterTarget.ReadEEPValues(new[] { parameter }, ExecuteMode.Sync));
            Assert.Equal(310L, parameter.EEPValue);
            Assert.True(AppService.ParameterTarget.FlushToEEP(1));
            Assert.False(parameter.Dirty);
        }

        [Fact]
        public void BindingModelWritesTheParameterAndPassesOnTheDrivesValue()
        {
            var link = Connect();
            // An axis 0 parameter, looked up the same way as the one in the grid test.
            var parameter = AppService.Driver.GetParameter(0, 1, 3);
            var model = new ObjectBindingModel { Member = "EEPValue" };
            var bubbled = new List<object>();
            // Every value the model passes on is collected, so bubbled.Last() is the latest one.
            model.ValueChanged += bubbled.Add;
            model.SetSource(parameter);

            // The text is converted to the member's type and written through the parameter to its
            // register.
            model.SetValue("120");
            Assert.True(link.Read(parameter.DriveAddress, out var inDrive));
            Assert.Equal(120, inDrive);

            // A value out of the parameter's range is not written.
            model.SetValue("5000");
            link.Read(parameter.DriveAddress, out inDrive);
            Assert.Equal(120, inDrive);

            link.Write(parameter.DriveAddress, 150);
            // Reading from the drive raises a change that the model forwards; it arrives boxed as
            // a long (150L), the type EEPValue holds.
            parameter.ReadEEPValueSync();
            Assert.Equal(150L, bubbled.Last());
        }

        /// <summary>
        /// A plain object for ObjectBindingModel to write into; Member names its Count property.
        /// </summary>
        public class Counter
        {
            public int Count { get; set; }
        }

        [Fact]
        public void BindingModelStillWritesAfterATextThatDoesNotConvert()
        {
            var counter = new Counter();
            var model = new ObjectBindingModel { Member = "Count" };
            model.SetSource(counter);

            // The conversion failure escapes SetValue as a FormatException. The next call shows
            // the model is still usable afterwards.
            Assert.ThrowsAny<FormatException>(() => model.SetValue("abc"));
            model.SetValue("3");
            Assert.Equal(3, counter.Count);
        }

        [Fact]
        public void CollectionBindingModelWritesAnArrayElement()
        {
            var values = new int[3];
            // Member holds an index as text, so "1" selects values[1], and "3" is converted to the
            // element type int.
            var model = new CollectionBindingModel { Member = "1" };
            model.SetSource(values);

            model.SetValue("3");
            Assert.Equal(3, values[1]);
        }

        [Fact]
        public void CollectionBindingModelStillWritesAfterATextThatDoesNotConvert()
        {
            // The same check as the array test, on a List<int> and index 0.
            var values = new List<int> { 0, 0 };
            var model = new CollectionBindingModel { Member = "0" };
            model.SetSource(values);

            Assert.ThrowsAny<FormatException>(() => model.SetValue("abc"));
            model.SetValue("3");
            Assert.Equal(3, values[0]);
        }

        [Fact]
        public void DemoLayoutPanelWithNoVisibleChildMeasuresEmpty()
        {
            OnUiThread(() =>
            {
                using (var panel = new DemoLayoutPanel())
                {
                    // Even with a 100×100 proposal, a panel with no visible child asks for no
                    // space.
                    Assert.Equal(System.Drawing.Size.Empty, panel.GetPreferredSize(new System.Drawing.Size(100, 100)));
                }
            });
        }

        [Fact]
        public void ParameterFilterTextNamesItsColumn()
        {
            string expr = null;
            OnUiThread(() =>
            {
                using (var form = new MonitorParameterForm())
                {
                    // These are the event args the grid raises when a filter box changes. They
                    // point at the form's private "columnName" column with the typed text "gain".
                    var e = new DevComponents.DotNetBar.SuperGrid.GridFilterEditValueChangedEventArgs { GridColumn = Field<DevComponents.DotNetBar.SuperGrid.GridColumn>(form, "columnName"), FilterPanel = new object(), NewValue = "gain" };
                    // The handler is private, so it is invoked by reflection; it writes the filter
                    // expression it builds into e.NewExpr.
                    form.GetType().GetMethod("SuperGridControl_FilterEditValueChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, e });
                    expr = e.NewExpr;
                }
            });
            // The expected filter is a substring test: the column's text, turned to a string, must
            // contain "gain" at some index.
            Assert.Equal("IndexOf(ToString(columnName),\"gain\") >= 0", expr);
        }

        [Fact]
        public void WaveCsvExportHoldsTheSamplesOfEachChannel()
        {
            var link = Connect();
            // The folder Connect named is created here so the CSV has somewhere to go.
            var csv = Path.Combine(Directory.CreateDirectory(BusinessForm.ConfigDirectory).FullName, "wave.csv");
            OnUiThread(() =>
            {
                using (var host = new Form { Width = 1200, Height = 800 })
                {
                    host.Show();
                    var form = host.Show<WaveForm>();
                    var items = Field<List<NormalGridItem>>(form, "normalGridItem");
                    // Takes the first monitor item under the "speed feedback" and "torque" grid
                    // rows. Enabling both selects them for the capture started below.
                    var speed = items.First(p => p.Name == "speed feedback").WaveMonitorItems[0];
                    var torque = items.First(p => p.Name == "torque").WaveMonitorItems[0];
                    speed.Enabled = torque.Enabled = true;
                    // The test expects these register writes to come back, in order, as the first
                    // captured samples of each channel.
                    foreach (var v in new[] { 10, 20, 30 }) link.Write(speed.PickWaveItem.Address, v);
                    foreach (var v in new[] { -1, 65535 }) link.Write(torque.PickWaveItem.Address, v);

                    Call(form, "btnBegin_Click");
                    var chart = (BaseChartXy)Field<BaseChartControl>(form, "chartControl1").ChartPanel.ChartContainers[0];
                    // Waits up to 5 s until every WaveFormChartSeries holds at least two raw
                    // samples, then stops the capture.
                    Assert.True(Pump(() => chart.GetSerieses<WaveFormChartSeries>().All(p => p.RawDatas.Count >= 2)));
                    Call(form, "btnEnd_Click");

                    // As the export button writes a .csv file.
                    File.WriteAllText(csv, new WaveCSVFileContext(chart).ToString(), Encoding.GetEncoding("GB2312"));
                    form.Tag = FormCloseReason.None;     // closed by the program: no save prompt
                    form.Close();
                }
            });
            // Parsing the file gives the header items and one Y-value array per channel, in the
            // header's order.
            var read = new WaveCSVFileContext(csv);
            var names = read.Head.Items.Select(p => p.Name).ToList();
            // Channel columns are found by their header names, which carry the "(A)" suffix as
            // written.
            var speedData = read.Data.YValues[names.IndexOf("speed feedback(A)")];
            var torqueData = read.Data.YValues[names.IndexOf("torque(A)")];
            Assert.Equal(new double[] { 10, 20, 30 }, speedData.Take(3));
            // The torque word is 16 bits, signed: 65535 is -1.
            Assert.Equal(new double[] { -1, -1 }, torqueData.Take(2));
            // The header also keeps each channel's pick rate; 0.1 is expected for torque.
            Assert.Equal(0.1m, read.Head.Items[names.IndexOf("torque(A)")].PickRate);
        }

        [Fact]
        public void GridItemGivesItsClassificationToItsMonitorItems()
        {
            // The classification given to the grid item, "speed", is expected on each monitor item
            // built from its config list.
            var item = new NormalGridItem("speed", 32, "speed", new[] { new WaveConfigItem(0, new WaveItemConfig { Name = "speed feedback" }) });
            Assert.Equal("speed", item.WaveMonitorItems[0].Classification);
        }

        // Mono posts await continuations to the thread of the process's first window; this sends them to the form's own.
        sealed class FormContext : SynchronizationContext
        {
            readonly Control control;
            public FormContext(Control control) { this.control = control; }
            /// <summary>
            /// Only Post is overridden; Send keeps the base behaviour. BeginInvoke needs the form's
            /// window handle, which is why the context is installed only after form.Show().
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);
        }

        [Fact]
        public void PolePositionRoutineThatFinishesIsReportedAsASuccess()
        {
            var link = Connect();
            // The routine uses command code 7 and one Execute step whose parameter is axis 0's
            // parameter (0, 1, 3).
            var func = new MotorPolarPosFunc("pole position", AppService.Driver, 7, new[] { (MotorFuncStep.Execute, (byte)0, new MotorFunc.FuncParamItem(AppService.Driver.GetParameter(0, 1, 3))) });
            var shown = new List<string>();
            OnUiThread(() =>
            {
                // With AutoInstall off, WinForms does not replace the context set below when
                // controls are created. The finally restores it for later tests on other threads.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                try
                {
                    using (var form = new MotorPolarPosForm(func, 0, null))
                    using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // The drive finishes the routine once started; each dialog is read and answered OK.
                        timer.Tick += (s, e) =>
                        {
                            // When axis 0's command register holds 7, the code given to the
                            // routine above, the tick writes 1 into the status register.
                            if (link.Read(Registers.Axis(0, Registers.MotorFuncCmd), out var cmd) && cmd == 7) link.Write(Registers.Axis(0, Registers.MotorFuncStatus), 1);
                            // The list is copied first because setting DialogResult closes a modal
                            // form and changes OpenForms while it is being walked.
                            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                            {
                                // The message text is read from the box's private field
                                // msgbox_text.
                                shown.Add(Field<string>(box, "msgbox_text"));
                                box.DialogResult = DialogResult.OK;
                            }
                        };
                        form.Show();
                        SynchronizationContext.SetSynchronizationContext(new FormContext(form));
                        timer.Start();
                        Call(form, "btnStart_Click");
                        // Two dialogs are expected within 10 s; the second carries the result text
                        // checked below.
                        Assert.True(Pump(() => shown.Count == 2, 10000));
                    }
                }
                finally { WindowsFormsSynchronizationContext.AutoInstall = true; }
            });
            Assert.Equal("pole position success", shown[1]);
        }

        [Fact]
        public void WaveFileWithSeriesOfUnequalLengthReadsBack()
        {
            // This test needs no drive, so it builds its own GUID-named temp folder rather than
            // calling Connect.
            var csv = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "imotion-" + Guid.NewGuid().ToString("N"))).FullName, "wave.csv");
            // The writer pads the shorter series with empty cells.
            var data = new DataNode(new[] { new double[] { 1, 2, 3 }, new double[] { 4 } }, 0.5);
            // The header is written by hand as a "*Head*" line and an Interval row, followed by
            // the data block's text.
            File.WriteAllText(csv, "*Head*\nInterval,0.5\n" + data, Encoding.GetEncoding("GB2312"));

            var read = new WaveCSVFileContext(csv);
            Assert.Equal(new double[] { 1, 2, 3 }, read.Data.YValues[0]);
            // The one-sample series reads back with its single value first.
            Assert.Equal(4, read.Data.YValues[1][0]);
        }

        [Fact]
        public void ProgressDialogWhoseWorkThrowsEndsAsAFailure()
        {
            var status = ExecuteStatus.None;
            OnUiThread(() =>
            {
                // The work throws at once, so the form should reach its end state without doing
                // any drive I/O.
                using (var form = new ProgressBarForm { WorkHandler = () => throw new InvalidOperationException("no drive") })
                {
                    form.Show();
                    var close = Field<Button>(form, "btnClose");
                    // The close button becoming visible marks the end of the work; only then does
                    // clicking it fix the final Status.
                    Assert.True(Pump(() => close.Visible));
                    Call(form, "buttonClose_Click");
                    status = form.Status;
                }
            });
            Assert.Equal(ExecuteStatus.失败, status);
        }

        [Fact]
        public void TrialRunStartAndStopChangeTheTrialRunStatus()
        {
            Connect();
            OnUiThread(() =>
            {
                using (var host = new Form { Width = 1000, Height = 700 })
                {
                    host.Show();
                    var form = host.Show<MotionForm>();
                    // The form keeps one TrialRunStatus per axis, keyed by byte axis number; entry
                    // 0 is axis 0.
                    var status = Field<Dictionary<byte, TrialRunStatus>>(form, "trialRunStatus")[0];
                    // The helper handlers take the axis from the sender's Tag as a byte, so a bare
                    // Control tagged (byte)0 addresses axis 0.
                    var axis0 = new Control { Tag = (byte)0 };

                    // Without the servo on, a jog sends nothing.
                    TrialRunControlHelper.JogPositive(axis0, EventArgs.Empty);
                    // Only 600 ms are waited here, since a false result is the expected outcome.
                    Assert.False(Pump(() => status.IsRunning, 600));

                    TrialRunControlHelper.TurnOnServo(axis0, EventArgs.Empty);
                    Assert.True(Pump(() => status.IsServoOn));
                    TrialRunControlHelper.JogPositive(axis0, EventArgs.Empty);
                    Assert.True(Pump(() => status.IsRunning));
                    Assert.Equal(TrialDirection.Positive, status.Direction);
                    TrialRunControlHelper.StopTrialRun(axis0, EventArgs.Empty);
                    Assert.True(Pump(() => !status.IsRunning));
                    // Stopping the jog leaves the servo on.
                    Assert.True(status.IsServoOn);

                    // Leaving the last trial run window turns the servos off.
                    form.Hide();
                    // AnyServoOn is checked right after Hide, with no pumping in between.
                    Assert.False(AppService.TrialRunTarget.AnyServoOn());
                    form.Close();
                }
            });
        }

        [Fact]
        public void ChartSettingsDialogSavesAChangedValue()
        {
            // Only VerticalMode is changed in the dialog; PaletteGroup is checked afterwards to
            // stay Default.
            var setting = new WaveForm.WaveSettingConfig { VerticalMode = VerticalMode.Alone, PaletteGroup = PaletteGroup.Default };
            OnUiThread(() =>
            {
                // As WaveForm's settings button opens it.
                using (var form = new WaveSettingForm(setting))
                {
                    form.Show();
                    Application.DoEvents();
                    var vertical = Field<ComboBox>(form, "cmbVerticalMode");
                    // The combo opens preset to the setting's current mode.
                    Assert.Equal(VerticalMode.Alone, vertical.SelectedValue);
                    vertical.SelectedValue = VerticalMode.Classified;
                    // Saving writes back into the same WaveSettingConfig instance passed to the
                    // constructor, which the asserts read after the thread ends.
                    Call(form, "btnSave_Click");
                }
            });
            Assert.Equal(VerticalMode.Classified, setting.VerticalMode);
            Assert.Equal(PaletteGroup.Default, setting.PaletteGroup);
        }
    }
}
