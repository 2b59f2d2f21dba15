/*
 * Runs machine aging in time mode through three very short stages, advancing it with host ticks.
 * The first test checks that the stages run in order and follow on from each other, that they are
 * written to the history database, and that enabling again starts from stage 1 with zero time. The
 * second test publishes two aging axes with matching G.Axes and G.Ch0 entries. It checks that the
 * display rows show a linear axis in inches and a rotary one as stored, and that each row reports
 * changes only from its own axis.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Wood.UI.Controls.MachineAging;
using Xunit;

namespace Bravevia.Wood.UI.Controls.Tests
{
    /// <summary>
    /// Type 0 is given to X, which shows converted like a linear axis, and Type 1 to C, which shows
    /// unconverted.
    /// </summary>
    public class AxisInfo
    {
        public string Name { get; set; }
        public int Type { get; set; }
    }

    public class ChannelInfo
    {
        public object[] Axes { get; set; }
    }

    public class MachineAgingTests
    {
        [Fact]
        public void AgingRunsItsStagesInTurnKeepsTheirHistoryAndStartsAgainFromZero()
        {
            TestHost.Start();
            var aging = new MachineAging.MachineAging("AgingRun");
            aging.Initialize();
            aging.AgingMode = AgingMode.Time;
            // Each stage is 0.4 / 3600, small enough that all three stages finish well within the
            // 10 s loop below.
            aging.Stage1Time = aging.Stage2Time = aging.Stage3Time = 0.4 / 3600;
            var stages = new List<Tuple<DateTime, DateTime, int>>();
            aging.UpdateEvent += (start, end, stage, mode) => stages.Add(Tuple.Create(start, end, stage));

            aging.Enabled = true;
            Assert.False(aging.UIIsEnable);
            var until = DateTime.Now.AddSeconds(10);
            // Aging advances only on host ticks, so the loop sleeps and ticks until aging turns
            // itself off or 10 s pass.
            while (aging.Enabled && DateTime.Now < until)
            {
                Thread.Sleep(100);
                TestHost.Tick();
            }

            Assert.False(aging.Enabled);
            Assert.True(aging.UIIsEnable);
            Assert.Equal(new[] { 1, 2, 3 }, stages.Select(s => s.Item3));
            // Each stage starts exactly when the previous one ended.
            Assert.Equal(stages[0].Item2, stages[1].Item1);
            Assert.Equal(stages[1].Item2, stages[2].Item1);
            Assert.NotEqual("00:00:00", aging.CompletedTimeString);
            using (var con = new SQLiteConnection("Data Source=" + Path.Combine(PresistenceService.DataDir, "MachineAgingHistory.db")))
            {
                con.Open();
                var com = con.CreateCommand();
                // The history holds one row per stage, and group_concat joins their numbers into
                // 1,2,3.
                com.CommandText = "select group_concat(Stage) from AgingHistory";
                Assert.Equal("1,2,3", com.ExecuteScalar());
            }

            // Enabling again resets the stage to 1 and the completed time to zero.
            aging.Enabled = true;
            Assert.Equal(1, aging.CurrentStage);
            Assert.Equal("00:00:00", aging.CompletedTimeString);
            aging.Enabled = false;
        }

        [Fact]
        public void AxisRowsShowLinearSettingsInTheUserUnitsStoreMillimetresAndFollowTheirOwnAxis()
        {
            TestHost.Start();
            var axes = new[] { new MachineAgingAxis("AgingAxisX", 0), new MachineAgingAxis("AgingAxisC", 1) };
            Phoenix.Framework.Phoenix.SetObject("G.MachineAgingAxes", axes);
            Phoenix.Framework.Phoenix.SetObject("G.Axes", new[] { new AxisInfo { Name = "X", Type = 0 }, new AxisInfo { Name = "C", Type = 1 } });
            Phoenix.Framework.Phoenix.SetObject("G.Ch0", new ChannelInfo { Axes = new object[2] });
            foreach (var axis in axes)
            {
                // The stored values are in millimetres: 2540 mm/min, 254 mm and 508 mm.
                axis.Stage1Speed = axis.Stage2Speed = axis.Stage3Speed = 2540;
                axis.StartPosition = 254;
                axis.EndPosition = 508;
            }

            var rows = DisplayConCfg.Instance.AgingDataSource;
            var x = rows[0];
            var c = rows[1];
            // The test host runs in inches: a linear axis shows in/min and in, a rotary one its own values.
            Assert.Equal(new[] { 100.0, 100.0, 100.0, 10.0, 20.0 }, new[] { x.Stage1Speed, x.Stage2Speed, x.Stage3Speed, x.StartPosition, x.EndPosition });
            Assert.Equal(new[] { 2540.0, 2540.0, 2540.0, 254.0, 508.0 }, new[] { c.Stage1Speed, c.Stage2Speed, c.Stage3Speed, c.StartPosition, c.EndPosition });
            x.Stage2Speed = 50;
            c.Stage2Speed = 50;
            // Setting 50 in/min on X stores 50 × 25.4 = 1270 mm/min, while C stores 50 unchanged.
            Assert.Equal(1270.0, axes[0].Stage2Speed);
            Assert.Equal(50.0, axes[1].Stage2Speed);

            x.IsEnabled = true;
            c.IsEnabled = false;
            var changed = new List<string>();
            PropertyChangedEventHandler log = (s, e) => changed.Add(((AxesData)s).Name + "." + e.PropertyName);
            x.PropertyChanged += log;
            c.PropertyChanged += log;
            axes[0].Stage1CurrentCounts = 3;
            axes[1].Stage1CurrentCounts = 4;
            Assert.Contains("X.Stage1CurrentCounts", changed);
            // The count set on axes[1] raises nothing on the C row, which is the row with
            // IsEnabled false.
            Assert.DoesNotContain(changed, n => n.StartsWith("C."));
            Assert.Equal(3, x.Stage1CurrentCounts);
            // The display configuration instance is disposed at the end of the test.
            DisplayConCfg.Instance.Dispose();
        }
    }
}
