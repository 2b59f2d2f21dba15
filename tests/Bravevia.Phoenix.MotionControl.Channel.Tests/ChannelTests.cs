/*
 * Channel tests on one MC channel that ChannelFixture builds once and shares with every test in
 * ChannelTests. The fixture points persistence at a temp directory, opens the device, writes the
 * core's size file, appends axes X, Y and Z and builds channel C1 from a Lua table that lists its
 * motions. Tests drive motions through property writes such as LoadFile, Start, Stop and Pause.
 * They then check channel states gathered from StateChanged, task events, or the moves
 * NativeDriver records. Because the state is shared, tests put back what they change, such as the
 * mode, the tool index and the offsets.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.QEC;
using Bravevia.Phoenix.NcCore.Extension;
using Xunit;

namespace Bravevia.Phoenix.MotionControl.Channel.Tests
{
    /// <summary>
    /// An MC channel of three axes made from its Lua configuration on an opened (stand-in) device, with an
    /// auto task, a jog and a step motion.
    /// </summary>
    public class ChannelFixture : IDisposable
    {
        /// <summary>
        /// Unique per fixture. It holds the NC programs and is the persistence data directory,
        /// which the work-offset test reads back through fresh objects.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "chan-" + Guid.NewGuid().ToString("N"));

        public ChannelFixture()
        {
            Directory.CreateDirectory(Dir);
            Framework.PresistenceService.DataDir = Dir;
            // No buses are configured before the device opens.
            NativeDriver.Buses = new string[0][];
            new Device("ChanDev").Open();
            // The motion-control core of a V6 controller reads its size from Core.toc.init beside it.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(typeof(MCC).Assembly.Location), "Core.toc.init"), "Mcc = { NumOfController = 1, NumOfAxis = 3 }");
            foreach (var name in new[] { "X", "Y", "Z" })
                MotionControlCore.Axes[MotionControlCore.Axes.Length] = new PhysicalAxis(name, MotionControlCore.Axes.Length);
            Lua = new LuaNet.NLua();
            // Map ties the channel to axes 0 to 2, and Motions names the parts reached later as
            // Channel["Auto"] and so on. DrillTap's Map gives tap.Map[0] == 2 in the tap test.
            Lua.DoString("C1 = { Type = 'MC', Index = 0, Map = '0,1,2', Motions = { 'Auto', 'Jog', 'Increase', 'DrillTap', 'WorkCoor', 'Tools' }, DrillTap = { Map = '0:2' } }");
            Channel = new MCChannel("C1");
            // Initialization reads the C1 table just defined.
            Channel.Initialization(Lua, "C1");
        }

        public LuaNet.NLua Lua { get; }

        public MCChannel Channel { get; }

        /// <summary>
        /// Writes the program into Dir and returns its full path for LoadFile.
        /// </summary>
        public string Program(string name, string code)
        {
            string file = Path.Combine(Dir, name);
            File.WriteAllText(file, code);
            return file;
        }

        public void Dispose()
        {
            Channel.Dispose();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    public partial class ChannelTests : IClassFixture<ChannelFixture>
    {
        private readonly ChannelFixture fixture;

        public ChannelTests(ChannelFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Collects every new state. The handler is never removed, so it keeps filling this
        /// collection for the rest of the fixture's life.
        /// </summary>
        private BlockingCollection<ChannelState> Watch()
        {
            var states = new BlockingCollection<ChannelState>();
            fixture.Channel.StateChanged += (s, e) => states.Add(e.NewValue);
            return states;
        }

        private static ChannelState Next(BlockingCollection<ChannelState> states)
        {
            ChannelState state;
            // Waits up to 10 s for each state change and fails with a message rather than hanging.
            Assert.True(states.TryTake(out state, 10000), "no state change");
            return state;
        }

        [Fact]
        public void AProgramRunsFromReadyToRunningAndBackWhenTheCoreReportsTheEnd()
        {
            var states = Watch();
            var auto = (MCAuto)fixture.Channel["Auto"];
            Assert.Equal(ChannelState.Idle, fixture.Channel.State);

            // M30 ends this run, so Running is followed by Idle and IsStoppedNormal is true.
            auto.LoadFile = fixture.Program("part.nc", "G01 X10 F1000\nG04 P0.3\nM30\nG01 X20\n");
            auto.Start = true;

            Assert.Equal(ChannelState.Running, Next(states));
            Assert.Equal(ChannelState.Running, fixture.Channel.State);
            Assert.Equal(ChannelState.Idle, Next(states));
            Assert.True(auto.IsStoppedNormal);
            Assert.EndsWith("part.nc", auto.TaskInfo.FileName);
        }

        [Fact]
        public void AnAutoRunRaisesStartingAndEndedAndItsStatisticsFollowTheLines()
        {
            var auto = (Auto)fixture.Channel["Auto"];
            var events = new BlockingCollection<string>();
            auto.TaskStarting += simulation => events.Add("starting " + simulation);
            auto.TaskEnded += simulation => events.Add("ended " + simulation);
            auto.TaskEndedEx += type => events.Add("endedEx " + type);
            // Read first, because earlier runs in the shared fixture have already been counted.
            int completed = auto.Statistics.CompletedCount;

            auto.LoadFile = fixture.Program("count.nc", "G01 X1\nG01 X2\nG04 P0.2\nM30\nG01 X3\n");
            auto.Start = true;

            string next;
            // The events must arrive in this order, each with simulation false, and TaskEndedEx
            // must carry type 0.
            foreach (var expected in new[] { "starting False", "ended False", "endedEx 0" })
            {
                Assert.True(events.TryTake(out next, 10000), "no event " + expected);
                Assert.Equal(expected, next);
            }
            Assert.Equal("count.nc", auto.Statistics.Name);
            Assert.Equal(completed + 1, auto.Statistics.CompletedCount);
            Assert.Equal(4u, auto.Statistics.CurrentLineNo);
            Assert.Equal(5u, auto.TotalLineCount);
            Assert.Equal(80, auto.Statistics.Percent);
            Assert.True(auto.Statistics.ProcessTime >= 0.2);
            Assert.True(auto.Statistics.EndTime >= auto.Statistics.StartTime);
        }

        [Fact]
        public void AStopDuringARunEndsItThroughTheChannelsIssuer()
        {
            var states = Watch();
            var auto = (MCAuto)fixture.Channel["Auto"];

            // The 20 s dwell keeps the run going long enough for Stop to land during it.
            auto.LoadFile = fixture.Program("long.nc", "G04 P20\nM30\n");
            auto.Start = true;
            Assert.Equal(ChannelState.Running, Next(states));
            fixture.Channel.Stop = true;

            Assert.Equal(ChannelState.Idle, Next(states));
            Assert.False(auto.IsStoppedNormal);
            // A stopped run is not normal, and the issuer records StopCommand.
            Assert.Equal(Protocol.IssuerState.StopCommand, auto.IssuerState);
        }

        [Fact]
        public void AJogAndAStepReachTheBoardAsMovesOfTheAskedAxisAndDistance()
        {
            var jog = (Jog)fixture.Channel["Jog"];
            var step = (Increase)fixture.Channel["Increase"];
            int before;
            // Moves is read under its own lock. The count taken before lets the test compare only
            // the moves it made.
            lock (NativeDriver.Moves)
                before = NativeDriver.Moves.Count;

            // Pressing and releasing P on axis 1 yields one jog move with direction +1.
            jog[1].P = true;
            jog[1].P = false;
            step[2].Distance = 2.5;
            // N with a 2.5 distance on axis 2 yields one step move with direction -1 and distance
            // 2.5.
            step[2].N = true;

            IssuerMove[] moves;
            lock (NativeDriver.Moves)
                moves = NativeDriver.Moves.Skip(before).ToArray();
            Assert.Equal(2, moves.Length);
            Assert.Contains(".JogIssuer0", moves[0].Issuer);
            Assert.Equal(1, moves[0].Axis);
            Assert.Equal(1, moves[0].Direction);
            Assert.Contains(".IncreaseIssuer0", moves[1].Issuer);
            Assert.Equal(2, moves[1].Axis);
            Assert.Equal(-1, moves[1].Direction);
            Assert.Equal(2.5, moves[1].Distance);
        }

        [Fact]
        public void AnEstopOutranksALockAndBothOutrankTheTasks()
        {
            var channel = fixture.Channel;
            // Setting the Door interlock locks the channel, and the estop then takes over the
            // state.
            channel.Interlock["Door"] = true;
            channel.EnterEstop();
            Assert.Equal(ChannelState.Estopped, channel.State);

            // Leaving estop falls back to Lock because the interlock is still set, and mode
            // changes are refused while locked.
            channel.LeaveEstop();
            Assert.Equal(ChannelState.Lock, channel.State);
            Assert.Equal("Auto", channel.Mode);
            channel.Mode = "Jog";
            Assert.Equal("Auto", channel.Mode);

            // After the interlock reset, Jog is taken and an unknown mode is ignored. Auto is put
            // back for the other tests.
            channel.Interlock.Reset = true;
            channel.Mode = "Jog";
            Assert.Equal("Jog", channel.Mode);
            channel.Mode = "Nowhere";
            Assert.Equal("Jog", channel.Mode);
            channel.Mode = "Auto";
        }

        /// <summary>
        /// Runs a 20 s dwell, stops it and waits for the Idle state. The TaskEnded handler is
        /// removed afterwards, so repeated calls do not pile up handlers.
        /// </summary>
        private void RunAndStop(string name)
        {
            var states = Watch();
            var ended = new ManualResetEventSlim();
            Action<bool> onEnded = simulation => ended.Set();
            fixture.Channel.Auto.TaskEnded += onEnded;
            fixture.Channel.Auto.LoadFile = fixture.Program(name, "G04 P20\nM30\n");
            fixture.Channel.Auto.Start = true;
            Assert.Equal(ChannelState.Running, Next(states));
            fixture.Channel.Stop = true;
            Assert.Equal(ChannelState.Idle, Next(states));
            // The channel's state and the task's end come on their own events: the tap rule runs on the latter.
            Assert.True(ended.Wait(5000));
            fixture.Channel.Auto.TaskEnded -= onEnded;
        }

        [Fact]
        public void ARunStoppedWhileTappingBreaksTheTapUntilItIsResetOrBackedOut()
        {
            DrillTap tap = fixture.Channel.DrillTap;
            Assert.Equal(2, tap.Map[0]);
            // Clears any break left by earlier runs.
            tap.Reset = true;

            RunAndStop("tap1.nc");
            // With follow on, the stopped run leaves the tap broken until Reset.
            Assert.True(tap.IsBreaked);
            tap.Reset = true;
            Assert.False(tap.IsBreaked);

            // Not following: a broken-off run leaves no tap in the hole.
            tap.IsFollowTap = false;
            RunAndStop("tap2.nc");
            Assert.False(tap.IsBreaked);
            tap.TapBack = true;
            Assert.False(tap.IsFollowTap);

            // The test expects TapBack after this broken run to clear the break and leave
            // IsFollowTap true, even though it was set false in between.
            tap.IsFollowTap = true;
            RunAndStop("tap3.nc");
            tap.IsFollowTap = false;
            tap.TapBack = true;
            Assert.False(tap.IsBreaked);
            Assert.True(tap.IsFollowTap);
        }

        [Fact]
        public void OnlyAResumeOfAPausedRunRaisesTaskResuming()
        {
            var auto = fixture.Channel.Auto;
            var states = Watch();
            int resuming = 0;
            auto.TaskResuming += () => resuming++;
            auto.LoadFile = fixture.Program("pause.nc", "G04 P20\nM30\n");
            auto.Start = true;
            Assert.Equal(ChannelState.Running, Next(states));

            auto.Pause = true;
            Assert.Equal(ChannelState.Paused, Next(states));
            // Continue takes a paused run back to Running without raising TaskResuming; Resume
            // does raise it.
            auto.Continue = true;
            Assert.Equal(ChannelState.Running, Next(states));
            Assert.Equal(0, resuming);

            auto.Pause = true;
            Assert.Equal(ChannelState.Paused, Next(states));
            auto.Resume = true;
            Assert.Equal(ChannelState.Running, Next(states));
            Assert.Equal(1, resuming);
            fixture.Channel.Stop = true;
            Assert.Equal(ChannelState.Idle, Next(states));
        }

        [Fact]
        public unsafe void AWorkOffsetSetThroughTheWorkCoorMovesTheWorkPositionAndIsKept()
        {
            WorkCoor coor = fixture.Channel.WorkCoor;
            var tools = (Tools)fixture.Channel["Tools"];
            // Writes the raw position of axis 0 directly through the native pointer.
            Device.Instance.RTCNC.RTMCC.SWAxes[0].Pointer->RawPosition = 120.5;
            Assert.Equal(new[] { "G54", "G55", "G56", "G57", "G58", "G59" }, coor.Coors.Keys);
            Assert.Equal("G54", coor.WorkCoorType);
            tools.Index = 1;
            Assert.Same(tools[1], tools.Current);
            // An index with no tool gives null rather than throwing.
            Assert.Null(tools[10]);
            // Axis 0 now carries tool 1's offset of 20, a public offset of 0.5 and, below, a G55
            // offset of 100.
            tools[1].Offset[0] = 20;
            coor.PublicOffsetEx[0] = 0.5;
            ((Coor)coor["G55"]).CoorOffset = new[] { 100.0 };
            string changed = null;
            coor.WorkCoorTypeChanged += (s, e) => changed = e.OldValue + ">" + e.NewValue;

            coor.WorkCoorType = "G55";
            Assert.Equal("G54>G55", changed);
            // The asserts fit position less the system, public and tool offsets. G55 gives 120.5 -
            // 100 - 0.5 - 20 = 0, and G54 gives 120.5 - 0 - 0.5 - 20 = 100.
            Assert.Equal(0, coor.Current.WorkCoor[0], 6);
            Assert.Equal(100, coor.Coors["G54"].WorkCoor[0], 6);

            // Clearing the axis (the controller reports 130.5) moves G55 onto it (the public offset cleared) and saves the systems.
            Device.Instance.RTCNC.RTMCC.SWAxes[0].Pointer->RawPosition = 130.5;
            coor.ClearWorkCoor = 0;
            Assert.Equal(0, coor.Current.WorkCoor[0], 6);
            tools[1].Save = true;
            // Fresh objects initialized from the same Lua keys must see the saved systems and
            // tool.
            var kept = new WorkCoor("WorkCoor");
            kept.Initialization(fixture.Lua, "C1.WorkCoor");
            var keptTools = new Tools();
            keptTools.Initialization(fixture.Lua, "C1.Tools");
            // 110.5 is 130.5 less the tool's 20. With the public offset cleared, that brings G55's
            // work position to 130.5 - 110.5 - 0 - 20 = 0.
            Assert.Equal(110.5, kept.Coors["G55"].Offset[0], 6);
            Assert.Equal(0, kept.PublicOffsetEx[0]);
            Assert.Equal(20, keptTools[1].Offset[0]);
            // Restores the tool index for the other tests.
            tools.Index = 0;
        }

        [Fact]
        public unsafe void GetWorkCoorReadsTheAxisPositionLessTheOffsetOfItsSystem()
        {
            var coor = (Coor)fixture.Channel.WorkCoor.Coors["G56"];
            Device.Instance.RTCNC.RTMCC.SWAxes[1].Pointer->RawPosition = 50;
            coor.CoorOffset = new[] { 0.0, 20.0 };

            // Axis 1 at 50 less G56's axis 1 offset of 20 gives 30. The offset is then zeroed.
            Assert.Equal(30, coor.GetWorkCoor(1), 6);
            coor.CoorOffset = new[] { 0.0, 0.0 };
        }

        [Fact]
        public void AnMCManagerTaskInAChannelStopsItsMCChannelsAndTakesTheirState()
        {
            // Owner holds axes 0 to 2 and no motions. M1 is a second MC channel on axis 2 with an
            // Auto motion.
            fixture.Lua.DoString("Owner = { Type = 'MC', Index = 0, Map = '0,1,2', Motions = {} } M1 = { Type = 'MC', Index = 1, Map = '2', Motions = { 'Auto' } }");
            var owner = new Channel("Owner");
            owner.Initialization(fixture.Lua, "Owner");
            var mc = new MCChannel("M1");
            mc.Initialization(fixture.Lua, "M1");
            var manager = new MCManagerTask("MCManager");
            owner.Add(manager, "MCManager");
            manager[0] = mc;
            // Passes because M1's axis 2 lies inside Owner's map.
            Assert.True(manager.Initialization());
            var states = new BlockingCollection<TaskState>();
            manager.StateChanged += (s, e) => states.Add(e.NewValue);
            var auto = (Auto)mc["Auto"];
            TaskState state;

            auto.LoadFile = fixture.Program("mc.nc", "G04 P20\nM30\n");
            mc.Start = true;
            // Loops past the intermediate task states until Running.
            do Assert.True(states.TryTake(out state, 10000), "no task state");
            while (state != TaskState.Running);
            Assert.Equal(ChannelState.Running, owner.State);

            // Stopping the owner stops its MC channel. This ends the run abnormally and brings the
            // owner back to Idle.
            owner.Stop = true;
            do Assert.True(states.TryTake(out state, 10000), "no task state");
            while (state != TaskState.Idle);
            Assert.False(auto.IsStoppedNormal);
            Assert.Equal(ChannelState.Idle, owner.State);
            owner.Dispose();
        }

        [Fact]
        public void AnMCManagerTaskRefusesMCChannelsOffItsChannelsAxes()
        {
            // Own2 covers only axes 0 and 1, so M2 on axis 2 is refused with an exception naming
            // Own2.
            fixture.Lua.DoString("Own2 = { Type = 'MC', Index = 0, Map = '0,1', Motions = {} } M2 = { Type = 'MC', Index = 1, Map = '2', Motions = { 'Auto' } }");
            var owner = new Channel("Own2");
            owner.Initialization(fixture.Lua, "Own2");
            var mc = new MCChannel("M2");
            mc.Initialization(fixture.Lua, "M2");
            var manager = new MCManagerTask("MCManager");
            owner.Add(manager, "MCManager");
            manager[0] = mc;

            Assert.Contains("Own2", Assert.Throws<Exception>(() => manager.Initialization()).Message);
            owner.Dispose();
        }

        [Fact]
        public void AnEngineScriptReadsASettingHeldAsALong()
        {
            Framework.Phoenix.AddObject("G.ChanLong", 7L);
            using (var lua = new ParseEngine.EngineLua(true))
            {
                lua.DoString("function read() return Phoenix['G.ChanLong'] end");

                // A long in the store reaches Lua as the number 7.0, and CallLuaFunction asks for
                // one result.
                Assert.Equal(7.0, lua.CallLuaFunction("read", null, 1)[0]);
            }
        }

        [Fact]
        public void AnEngineScriptReadsAnUnknownSettingAsNil()
        {
            using (var lua = new ParseEngine.EngineLua(true))
            {
                lua.DoString("function read() return Phoenix['G.ChanNoSuchSetting'] == nil end");

                // An unknown key yields nil rather than an error.
                Assert.Equal(true, lua.CallLuaFunction("read", null, 1)[0]);
            }
        }
    }
}
