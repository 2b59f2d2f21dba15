/*
 * Checks the jobs that NcTune's pads, menus and diagnosis scans perform on the machine the program
 * started: a second motion device opened from a substituted bus list, the track view's load and
 * unload hooks, the gear and compensation pads, the port manager's output test, the firmware list,
 * the bus-drive menus with a tap broken by a stopped run, the toc scans and the work coordinate
 * pad. Live objects are reached through Phoenix addresses and shared with the other tests, so
 * every test that changes global state restores it in finally.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using MotionDevice = Bravevia.MotionControl.Device;
using NativeDriver = Bravevia.MotionControl.NativeDriver;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using ControllerType = Bravevia.Phoenix.MotionControl.Core.ControllerType;
using MCC = Bravevia.Phoenix.MotionControl.Core.MCC;
using Xunit;

namespace Startup.Tests
{
    /// <summary>The jobs of the NcTune pads, menus and the diagnosis window on the machine the shipped Machine toc makes.</summary>
    public partial class StartupTests
    {
        [Fact]
        public void ModelsBesideDeviceDll_OpenAMachineWithPanelCutBoxAndOspriControllers()
        {
            // Both the current device and NativeDriver.Buses are saved, because opening a new
            // device replaces the Instance and the bus list decides which controllers it gets.
            var started = MotionDevice.Instance;
            var buses = NativeDriver.Buses;
            // Two buses: the first has two controllers and the second has one.
            NativeDriver.Buses = new[] { new[] { "WH108A", "CutBox" }, new[] { "OspriEXIOV1" } };
            try
            {
                var device = new MotionDevice("Device1");
                device.Open();

                var controllers = device.Adapter.Buses.SelectMany(b => b.Controllers).ToList();
                // Flattening the buses in order gives the three type names in the order they were
                // listed.
                Assert.Equal(new[] { "WH108A", "CutBox", "OspriEXIOV1" }, controllers.Select(c => c.TypeName));
                controllers[0].GetBitPort("Out2").Value = true;
                // Writing Out2 and reading it back true shows that the opened controller's ports
                // work.
                Assert.True(controllers[0].GetBitPort("Out2").Value);
            }
            finally
            {
                // MotionDevice.Instance is the device created last: the started program's device is put back.
                typeof(MotionDevice).GetProperty("Instance").SetValue(null, started);
                NativeDriver.Buses = buses;
            }
        }

        [Fact]
        public void Ch0sTrack_EnablesTheProgramMenu_AndTheTrackViewsDefinitionTakesTheUnload()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            // The track definition is a dictionary of delegates keyed by name; RegisterUnloadFile
            // takes the callback through which the view is told of an unload.
            var definition = (Dictionary<string, object>)Phoenix.GetObject("#TrackControlAdapter.TrackDefinition");
            // A BlockingCollection lets the test wait, with a timeout, for a callback raised on
            // another thread.
            var unloaded = new BlockingCollection<bool>();
            ((Action<Action>)definition["RegisterUnloadFile"])(() => unloaded.Add(true));
            string file = Path.Combine(Path.GetTempPath(), "track-" + Guid.NewGuid().ToString("N") + ".nc");
            File.WriteAllText(file, "G01 X1 F1000\nM30\n");
            try
            {
                // Loading is offered before any program is loaded, and unloading once LoadFile has
                // been set.
                Assert.True(new NcTune.LoadFileMenuItem().IsEnabled);
                channel.Auto.LoadFile = file;
                var unload = new NcTune.UnloadFileMenuItem();
                Assert.True(unload.IsEnabled);
                unload.Run();
                Assert.True(unloaded.TryTake(out _, 10000), "the view was not told of the unload");
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Ch0sAuto_RefusesAMissingProgram_AndAnUnloadedProgramIsNoLongerLoaded()
        {
            var auto = ((Channel)Phoenix.GetObject("#Ch0")).Auto;
            // GetIsLoadFile is the track definition's delegate that reports whether a program is
            // loaded.
            var isLoaded = (Func<bool>)((Dictionary<string, object>)Phoenix.GetObject("#TrackControlAdapter.TrackDefinition"))["GetIsLoadFile"];
            var unloaded = new BlockingCollection<bool>();
            auto.FileUnloaded += (s, e) => unloaded.Add(true);
            string file = Path.Combine(Path.GetTempPath(), "unload-" + Guid.NewGuid().ToString("N") + ".nc");
            File.WriteAllText(file, "G01 X1 F1000\nM30\n");
            try
            {
                auto.LoadFile = file;
                auto.Unload = true;
                // Unload completes asynchronously, so the test waits for FileUnloaded before
                // asking whether a program is still loaded.
                Assert.True(unloaded.TryTake(out _, 10000), "the program was not unloaded");
                Assert.False(isLoaded());
                // The LoadFile setter throws for a path that does not exist and leaves nothing
                // loaded.
                Assert.Throws<FileNotFoundException>(() => auto.LoadFile = file + ".missing");
                Assert.False(isLoaded());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TheControlAndToolCompensationPads_FindCh0sGear_TheRedistribution_AndTheCompensations()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            // An empty DistributeMap means no redistribution is set up.
            Assert.Empty(((Distribute.Distribute)Phoenix.GetObject("Phoenix.G.Distribute")).DistributeMap);
            var gear = Assert.IsType<HandwheelGear>(channel["Gear"]);
            // The gear drives the channel's own Auto, and its Enter and Leave flags change
            // IsEntered at once.
            Assert.Same(channel.Auto, gear.Auto);
            Assert.False(gear.IsEntered);
            gear.Enter = true;
            Assert.True(gear.IsEntered);
            gear.Leave = true;
            Assert.False(gear.IsEntered);

            // The tool compensation pad lists entries 1.. of the channel's compensations.
            var pad = new NcTune.InnerToolCompensationsViewModel(channel);
            Assert.Equal(9, pad.Source.Count);
            // Setting the value by its Phoenix path reaches the same compensation object as the
            // channel's indexer.
            Phoenix.SetObject("Phoenix.G.Ch0.CutterCompensations.Compensations[2].Diameter", 6.0);
            Assert.Equal(6.0, ((CutterCompensations)channel["CutterCompensations"])[2].Diameter);
        }

        [Fact]
        public void ThePortsPadsManager_ListsTheControllersPorts_AndTestsAnOutput()
        {
            var manager = (BitPortManager)Phoenix.GetObject("Phoenix.G.BitPortManager");
            // Single requires exactly one controller in the topology; ports are keyed by the
            // controller's FnapName, a dot, and the port name.
            var controller = ((DeviceManager)Phoenix.GetObject("#DeviceManager")).Topology.Values.Single();
            Assert.Contains(controller.FnapName + ".X00", manager.InBitPorts.Keys);
            var y00 = new NcTune.PortEntity(manager.OutBitPorts[controller.FnapName + ".Y00"]);

            // Setting Test on the port entity puts an emulated value on Y00; setting it to null
            // clears the emulation, as the assert after finally checks.
            y00.Test = true;
            try
            {
                Assert.True(controller.GetBitPort("Y00").Emulate.HasValue);
            }
            finally
            {
                y00.Test = null;
            }
            Assert.Null(controller.GetBitPort("Y00").Emulate);
        }

        [Fact]
        public void TheFirmwareUpdateList_HoldsTheDevicesController()
        {
            var update = ControllerApp.FirmwareUpdate.Instance;
            Assert.Equal(1, update.Count);
            // The one firmware entry belongs to the LD5S controller.
            Assert.Equal("LD5S", update[0].OwnerCtrl.TypeName);
        }

        [Fact]
        public void TheBusDriveMenusAreOffered_AndARunStoppedWhileTappingBreaksTheTap()
        {
            // The rigid-tapping menu and pad take a bus controller; the drive parameter menu any but Normal.
            Assert.Equal(ControllerType.BusMII, MCC.Instance.ControllerType);
            Assert.True(new NcTune.DriverParameterMenuItem().IsEnabled);

            var channel = (Channel)Phoenix.GetObject("#Ch0");
            Assert.Equal(2, channel.DrillTap.Map[3]);
            var ended = new BlockingCollection<bool>();
            // Adding to the collection is the TaskEnded handler, so TryTake below waits for the
            // run's end.
            Action<bool> onEnded = ended.Add;
            channel.Auto.TaskEnded += onEnded;
            string file = Path.Combine(Path.GetTempPath(), "tap-" + Guid.NewGuid().ToString("N") + ".nc");
            // A program that only dwells keeps the channel Running long enough to stop it.
            File.WriteAllText(file, "G04 P20\nM30\n");
            try
            {
                channel.Auto.LoadFile = file;
                channel.Auto.Start = true;
                var clock = System.Diagnostics.Stopwatch.StartNew();
                // The loop waits up to 10 s for Running, then Stop is sent whatever the state is.
                while (channel.State != ChannelState.Running && clock.ElapsedMilliseconds < 10000)
                    System.Threading.Thread.Sleep(10);
                channel.Stop = true;
                Assert.True(ended.TryTake(out _, 10000), "the run did not end");
            }
            finally
            {
                channel.Auto.TaskEnded -= onEnded;
                File.Delete(file);
            }
            // The stopped run leaves the tap marked broken until Reset clears it.
            Assert.True(channel.DrillTap.IsBreaked);
            channel.DrillTap.Reset = true;
            Assert.False(channel.DrillTap.IsBreaked);
        }

        [Fact]
        public void TheSystemExaminationsAddressAndFileScans_Complete()
        {
            // Both read the tocs through Tocs.__TocFiles; their folders hold no NcConfig toc file, so no toc file is scanned.
            var address = new Diagnosis.Address();
            address.Scan();
            // A progress of 100 means the address scan ran to completion.
            Assert.Equal(100, address.Progress());
            var files = new Diagnosis.FileEncodingCheck();
            files.Scan();
            Assert.Equal("检测到 0 个待处理项", files.GetResult());
            // Each row of Tocs.__TocFiles holds a toc's name at index 1 and its folder at index 2;
            // the Machine toc's folder must exist.
            var tocs = Runtime.Instance.MainLua.GetTableItemsByPath("Tocs.__TocFiles").Values.Cast<NLua.LuaTable>();
            Assert.Contains(tocs, t => (string)t[1] == "Machine" && Directory.Exists((string)t[2]));
        }

        [Fact]
        public void TheWorkCoordinatePad_ListsCh0sActivatedAxes()
        {
            var channel = (Channel)Phoenix.GetObject("#Ch0");
            var x = channel.Axes[0];
            bool was = x.Activated;
            try
            {
                x.Activated = false;
                // A new data context is built after each change, so its list reflects the
                // Activated flag at that moment.
                Assert.DoesNotContain("X", new NcTune.WorkCoorDataContext(channel).WorkCoorOffsetList[0].OffsetDics.Keys);
                x.Activated = true;
                Assert.Contains("X", new NcTune.WorkCoorDataContext(channel).WorkCoorOffsetList[0].OffsetDics.Keys);
            }
            finally
            {
                // X's Activated flag is put back to its saved value for the other tests.
                x.Activated = was;
            }
        }
    }
}
