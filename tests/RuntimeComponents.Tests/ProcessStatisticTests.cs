/*
 * Runs short G-code programs through an MC channel's Auto motion over the test host's axes and
 * checks the rows the statistics classes write to a database in a temporary folder. The channel is
 * static and is built on the first call to Auto(), so every test shares it and its motion. The
 * constructor points RunDateModel.DbFolder at the same folder before each test. Other tests drive
 * ProcessDataService's insert, query and purge directly, and check that RunDateModel persists its
 * durations.
 */
using System;
using System.Collections.Concurrent;
using System.Dynamic;
using System.IO;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using ProcessStatistic;
using ProcessStatistic.DataService;
using Xunit;

namespace RuntimeComponents.Tests
{
    public class ProcessStatisticTests
    {
        /// <summary>
        /// Built only once, in Auto(); later calls return the same channel's Auto motion.
        /// </summary>
        private static MCChannel channel;
        /// <summary>The record folder: one for the run, as the statistics objects keep their database once made.</summary>
        private static readonly string dir = Path.Combine(Path.GetTempPath(), "ps" + Guid.NewGuid().ToString("N"));

        public ProcessStatisticTests()
        {
            Directory.CreateDirectory(dir);
            RunDateModel.DbFolder = dir;
        }

        /// <summary>An MC channel (index 0) over the test host's axes, with its auto motion.</summary>
        private static Auto Auto()
        {
            if (channel == null)
            {
                TestHost.Start();
                var lua = new LuaNet.NLua();
                // The channel's Lua table names its type, index 0, the axis map "0,1" and one
                // motion "Auto". The constructor and Initialization must use the same global name
                // "PsCh".
                lua.DoString("PsCh = { Type = 'MC', Index = 0, Map = '0,1', Motions = { 'Auto' } }");
                channel = new MCChannel("PsCh");
                channel.Initialization(lua, "PsCh");
            }
            return (Auto)channel["Auto"];
        }

        /// <summary>
        /// Subscribes to TaskEnded before setting Start so that an early end is not missed. It then
        /// waits up to 10 s for the end. The program is a linear move, a 0.1 s dwell and M30.
        /// </summary>
        private void Run(Auto auto, string name, bool simulation = false)
        {
            var ended = new BlockingCollection<bool>();
            Action<bool> handler = s => ended.Add(s);
            auto.TaskEnded += handler;
            string file = Path.Combine(dir, name);
            File.WriteAllText(file, "G01 X1 F1000\nG04 P0.1\nM30\n");
            auto.IsSimulation = simulation;
            auto.LoadFile = file;
            auto.Start = true;
            Assert.True(ended.TryTake(out _, 10000), "the run did not end");
            // The motion is shared across tests, so the handler and the simulation flag are reset
            // for the next run.
            auto.TaskEnded -= handler;
            auto.IsSimulation = false;
        }

        [Fact]
        public void AFinishedProgramIsRecordedAndASimulationIsNot()
        {
            var auto = Auto();
            // The object is not kept. Its work shows only in the rows queried below.
            new ProcessStatisticEx(channel);

            Run(auto, "door.nc");
            Run(auto, "sim.nc", simulation: true);

            // Only the real run of door.nc may appear, with status "1" on channel 0. The simulated
            // run must leave no row.
            var rows = new ProcessDataService(0).Query("", ".nc", DateTime.Today, DateTime.Today, " and filepath = ''");
            var row = Assert.Single(rows);
            Assert.Equal(("door.nc", "1", 0), (row.Name, row.Status, row.ChannelIndex));
            Assert.True(row.EndTime >= row.StartTime);
        }

        [Fact]
        public void ATaskListFileIsRecordedWhenItStartsAndAgainWhenTheRunEnds()
        {
            dynamic file = new ExpandoObject();
            file.CurMachine = "Label";
            file.CurStateStr = "Processing";
            file.SourcePath = Path.Combine(dir, "P1_L.nc");
            file.Color = "oak";
            file.PlateType = "18mm";
            dynamic task = new ExpandoObject();
            task.CurrentTask = new ExpandoObject();
            task.CurrentTask.Files = new System.Collections.Generic.List<object> { file };
            // The task list is registered under "PsTaskList" and the statistics object refers to
            // it as "#PsTaskList". Ch0.Auto gives it the channel's Auto motion.
            G.AddObject("PsTaskList", task);
            dynamic ch0 = new ExpandoObject();
            ch0.Auto = Auto();
            G.AddObject("Ch0", ch0);
            var statistic = new ProcessStatisticExByTask("#PsTaskList");

            // The list holds only the file at index 0, yet three index settings are made. The test
            // expects only one start row plus the row written when the run ends.
            statistic.InsertDataByTaskIndex = 2;
            statistic.InsertDataByTaskIndex = 0;
            statistic.InsertDataByTaskIndex = 1;
            Run(ch0.Auto, "P1_L.nc");

            var rows = new ProcessDataService(0).Query("", "P1_L", DateTime.Today, DateTime.Today, " and color = 'oak'");
            // The start row's status is CurMachine followed by CurStateStr, "Label" +
            // "Processing". The end-of-run row carries its own status string.
            Assert.Equal(new[] { "LabelProcessing", "完成加工" }, rows.Select(r => r.Status));
            Assert.All(rows, r => Assert.Equal(("oak", "18mm"), (r.Color, r.PlateType)));
        }

        [Fact]
        public void QueriesKeepToTheirDaysNamesAndConditionsAndOldRowsArePurged()
        {
            var service = new ProcessDataService(3);
            var today = DateTime.Today;
            // Three rows: a.nc started three days ago, and b.nc (22:00) and ab.nc (01:00) started
            // today. Inserting ab.nc last checks that results are sorted by start time, not by
            // insertion.
            service.Insert(new ProcessPara { Name = "a.nc", BarCode = "B1", Status = "1", StartTime = today.AddDays(-3), EndTime = today.AddDays(-3).AddHours(1) });
            service.Insert(new ProcessPara { Name = "b.nc", BarCode = "B2", Status = "0", StartTime = today.AddHours(22), EndTime = today.AddHours(23) });
            service.Insert(new ProcessPara { Name = "ab.nc", BarCode = "B3", Status = "1", StartTime = today.AddHours(1), EndTime = today.AddHours(2) });

            // The end day counts whole; the rows come in start order.
            Assert.Equal(new[] { "ab.nc", "b.nc" }, service.Query("", "", today, today, "").Select(r => r.Name));
            // The name filter "a" matches by substring, so it finds a.nc and ab.nc but not b.nc.
            Assert.Equal(new[] { "a.nc", "ab.nc" }, service.Query("", "a", today.AddDays(-5), today, "").Select(r => r.Name));
            Assert.Equal(new[] { "B2" }, service.Query("B2", "", today.AddDays(-5), today, "").Select(r => r.BarCode));
            Assert.Equal(2, service.getData(today.AddDays(-5), today, true).Count);
            Assert.Equal(today.AddDays(-3).Year, service.GetDbFirstYear());

            // Clearing before yesterday removes only a.nc, which leaves today's two rows.
            Assert.Equal(1, service.Clear(today.AddDays(-1)));
            Assert.Equal(2, service.Query("", "", today.AddDays(-5), today, "").Length);
        }

        [Fact]
        public void TheDailyRunTimesAreKeptAcrossARestart()
        {
            // Saving and then building a new model with the same name reads the values back.
            // ResetData sets the power and complete durations to zero.
            var model = new RunDateModel("RunDate0") { PowerDuration = 2.5, ProcesDuration = 1.25, ComplateDuration = 3 };
            model.Save();

            var again = new RunDateModel("RunDate0");
            Assert.Equal((2.5, 1.25, 3.0, model.CurDate), (again.PowerDuration, again.ProcesDuration, again.ComplateDuration, again.CurDate));
            again.ResetData();
            Assert.Equal((0.0, 0.0), (again.PowerDuration, again.ComplateDuration));
        }
    }
}
