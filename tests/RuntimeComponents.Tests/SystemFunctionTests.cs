/*
 * Tests the runtime's system-function helpers one at a time. NC text becomes parser calls, a
 * private track-command handler is fed unmanaged anchor blocks, tool codes are split into a temp
 * file, and the log store hands on entries. Switch bits are read through the monitor, parameters
 * are backed up and recovered, nameplate and IO description files are read per language, and
 * folder and zip queries are made. Each test gets its own temp folder, made in the constructor and
 * deleted with its contents in Dispose. Tests that need host objects start TestHost and register
 * them in G before creating the component under test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.UI.Controls.TrackControl;
using ControllerApp;
using ICSharpCode.SharpZipLib.Zip;
using SystemFunction;
using Xunit;

namespace RuntimeComponents.Tests
{
    public class SystemFunctionTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the random suffix gives every test a folder
        /// of its own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sf" + Guid.NewGuid().ToString("N"));

        public SystemFunctionTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Recursive, so any files and subfolders a test wrote go with the folder.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TheModalStateOfANestingProgramBecomesParserCallsInTheOrderLastSet()
        {
            string calls = NcexFileHelper.GenerateParserModalCommands("G54 T3 M3 S12000 F3000\nG1 X10\nG17 F2500 M5\n");

            Assert.Equal("Parser.SelectWorkCoor(G54)\nParser.ToolChange(3)\nParser.S(12000)\nParser.PlaneSelect(17)\nParser.F(2500)\nParser.SpindleOff()\n", calls);
            // A program with motion words only gives an empty string, not null.
            Assert.Equal("", NcexFileHelper.GenerateParserModalCommands("G1 X10 Y20\n"));
        }

        [Fact]
        public void AnotherTrackCommandLeavesTheLastAnchorAsItWas()
        {
            var machining = new AnchorMachining();
            // The handler is private, so it is called through reflection with the arguments the
            // track control would pass.
            var handler = typeof(AnchorMachining).GetMethod("TrackControl_ExtCommand", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // The track control's anchors (packed, a one-byte flag first): line 7, then another at line 9.
            IntPtr first = Marshal.AllocHGlobal(64), other = Marshal.AllocHGlobal(64);
            Marshal.WriteInt32(first, 5, 7);
            Marshal.WriteInt32(other, 5, 9);

            handler.Invoke(machining, new object[] { null, new TrackControl.ExtCommandArgs("TC_MOVE_TO_ANCHOR", 0, first) });
            handler.Invoke(machining, new object[] { null, new TrackControl.ExtCommandArgs("TC_LOCATING", 0, other) });

            Assert.True(machining.IsAnchorVaild);
            // One tuple compares the command and the anchor's line together.
            Assert.Equal((AnchorMachining.AnchorCommand.TC_MOVE_TO_ANCHOR, 7), (machining.Command, machining.Anchor.LineNO));
            // The blocks are freed only after both handler calls and the assertions have read the
            // results.
            Marshal.FreeHGlobal(first);
            Marshal.FreeHGlobal(other);
        }

        [Fact]
        public void AFeedOrSpeedWrittenRightBeforeAnotherCodeIsPassedOnAsItsNumber()
        {
            // In "F3000X10" the number ends at the next letter, giving F(3000). M3 on its own
            // yields no call in the expected text.
            Assert.Equal("Parser.F(3000)\nParser.S(12000)\n", NcexFileHelper.GenerateParserModalCommands("G1 F3000X10\nS12000M3\n"));
        }

        [Fact]
        public void CombinedToolCodesAreSplitIntoOneToolChangePerBit()
        {
            // Both paths lie in the per-test folder.
            var helper = new MelriNorFileHelper { SourcePath = Path.Combine(dir, "a.nc"), DestPath = Path.Combine(dir, "a.npc") };
            // Expected output: T100005 becomes T11T13, because 5 is 0b101 and bits 0 and 2 give
            // tools 11 and 13. T100008 (bit 3) becomes T14. T100000 has no bit set and stays, as
            // does plain T3.
            File.WriteAllText(helper.SourcePath, "T100005 X1\nT3\nT100008\nT100000\n");

            // Setting Start runs the conversion, and Result holds a ConvertResult as an int.
            helper.Start = true;
            Assert.Equal((int)ConvertResult.Success, helper.Result);
            Assert.Equal("T11T13 X1\nT3\nT14\nT100000\n", File.ReadAllText(helper.DestPath));

            // A .ncex source reports Exception, not SourceFileNotExist, although no such file was
            // written.
            helper.SourcePath = Path.Combine(dir, "a.ncex");
            helper.Start = true;
            Assert.Equal((int)ConvertResult.Exception, helper.Result);
            helper.SourcePath = Path.Combine(dir, "none.nc");
            helper.Start = true;
            Assert.Equal((int)ConvertResult.SourceFileNotExist, helper.Result);
            helper.SourcePath = Path.Combine(dir, "a.nc");
            // Missing folders in the destination path are not created, so the result is
            // DestFileCreatFailed.
            helper.DestPath = Path.Combine(dir, "no", "such", "a.npc");
            helper.Start = true;
            Assert.Equal((int)ConvertResult.DestFileCreatFailed, helper.Result);
        }

        [Fact]
        public void TheLogStoreHandsOnTheShownKindsOfEachCycle()
        {
            // A short cycle lets the poll below see the hand-off soon.
            var store = new StoreLog { CommunicationCycle = 50 };
            Log.Inner("sf-inner");
            Log.Warning("sf-disk full");
            var clock = Stopwatch.StartNew();
            // The store fills LogContent on its own cycle, so the test polls for any "sf-" text
            // for up to 5 seconds before asserting.
            while (!store.LogContent.Contains("sf-") && clock.ElapsedMilliseconds < 5000)
                Thread.Sleep(20);

            // Entries are handed on as kind, ":_:", the text and "|_|".
            Assert.Contains("Warning:_:sf-disk full|_|", store.LogContent);
            // Inner entries are not handed on.
            Assert.DoesNotContain("sf-inner", store.LogContent);
        }

        [Fact]
        public void TheIoTestReadsLimitAndHomeSwitchesFromTheAxisMonitorUnlessATestValueIsSet()
        {
            // The first controller on the first bus of the test host.
            var controller = TestHost.Start().Adapter.Buses[0].Controllers[0];
            ControllerApp.Monitor.Instance.Initialization(MotionControlCore.Axes, new List<Controller> { controller });
            var monitor = new LoadFactorMonitor.LoadFactorMonitor();
            monitor.Initialize(ControllerApp.Monitor.Instance);
            // The monitor is registered in G before UserParm is created.
            G.AddObject("LoadFactorMonitor", monitor);
            var io = new UserParm(1, 0, 1, 2);

            // Slot 2 of axis 1 holds the inputs: bit 0 the positive limit, bit 2 the home switch.
            LoadFactorMonitorTests.BoardRows(controller)[(int)MONITOR_SLOT.OPTION2][1] = 0b101;
            // The monitor updates on its own, so the test waits until the set bit shows up.
            LoadFactorMonitorTests.WaitFor(() => io.LimitP);
            // 0b101 reads as positive limit on (bit 0), negative limit off (bit 1) and home on
            // (bit 2).
            Assert.Equal((true, false, true), (io.LimitP, io.LimitN, io.Origin));
            // Once set, the test values take over from the switches. False hides the active
            // positive limit, and true reports a negative limit the bits do not show.
            io.LimitPTest = false;
            io.LimitNTest = true;
            Assert.Equal((false, true), (io.LimitP, io.LimitN));
        }

        /// <summary>
        /// Two parameters of different Param kinds. Recovering the backup shows that Speed accepts
        /// 250 and refuses 5000 under its Check.
        /// </summary>
        public class BackedUp
        {
            [Param("Control")]
            [Attr(Check = "{ LE = 0, GE = 1000 }")]
            public double Speed { get; set; } = 100;

            [Param("Machine")]
            public double Pitch { get; set; } = 5;
        }

        [Fact]
        public void ParametersOfTheViewsAreBackedUpAndRecoveredWithinTheirChecks()
        {
            // The backup manager needs the host, the UI Lua state and the AppInfo setup name ready
            // first.
            BackupHost();
            var values = new BackedUp();
            G.AddObject("PbParams", values);
            string view = Path.Combine(dir, "view.xml"), backup = Path.Combine(dir, "backup.xml");
            File.WriteAllText(view, "<ParameterView><Group><Item Path=\"Phoenix.G.PbParams.Speed\"/><Item Path=\"Phoenix.G.PbParams.Pitch\"/></Group></ParameterView>");
            var manager = new ParameterBackupManager(view, "");

            // Assigning a path to Backup writes the backup file there, and Result tells whether it
            // succeeded.
            manager.Backup = backup;
            Assert.True(manager.Result);
            // Items are keyed by their Path attribute so each parameter can be looked up directly.
            var items = XElement.Load(backup).Elements("Item").ToDictionary(i => (string)i.Attribute("Path"));
            // Values are stored as text, and each item carries its Param kind.
            Assert.Equal(("100", "5", "Machine"), ((string)items["Phoenix.G.PbParams.Speed"].Attribute("Value"), (string)items["Phoenix.G.PbParams.Pitch"].Attribute("Value"), (string)items["Phoenix.G.PbParams.Pitch"].Attribute("Param")));

            // Machine parameters come back only when asked for.
            values.Speed = values.Pitch = 1;
            // A plain recover brings back the Control-kind Speed (100) but leaves the Machine-kind
            // Pitch at 1.
            manager.Recover = backup;
            Assert.True(manager.Result);
            Assert.Equal((100.0, 1.0), (values.Speed, values.Pitch));
            // With RecoverMachineParam set, Pitch returns to 5 as well.
            manager.RecoverMachineParam = true;
            manager.Recover = backup;
            Assert.Equal(5.0, values.Pitch);

            // A value outside its check is refused; a path of the backup reaches the same parameter under another form.
            File.WriteAllText(backup, "<ParameterBackup AppName=\"RtcSetup\"><Item Path=\"#PbParams.Speed\" Value=\"5000\"/></ParameterBackup>");
            // 5000 is outside Speed's check, so the recover fails and Speed keeps 100.
            manager.Recover = backup;
            Assert.False(manager.Result);
            Assert.Equal(100.0, values.Speed);
            // "#PbParams.Speed" is the short form of "Phoenix.G.PbParams.Speed"; 250 passes the
            // check and is set.
            File.WriteAllText(backup, "<ParameterBackup AppName=\"RtcSetup\"><Item Path=\"#PbParams.Speed\" Value=\"250\"/></ParameterBackup>");
            manager.Recover = backup;
            Assert.True(manager.Result);
            Assert.Equal(250.0, values.Speed);

            // A backup of another setup is refused as a whole.
            File.WriteAllText(backup, "<ParameterBackup AppName=\"Other\"><Item Path=\"Phoenix.G.PbParams.Speed\" Value=\"300\"/></ParameterBackup>");
            // AppName "Other" does not match the "RtcSetup" that BackupHost registers, so nothing
            // is recovered.
            manager.Recover = backup;
            Assert.False(manager.Result);
            Assert.Equal(250.0, values.Speed);
        }

        /// <summary>The host, the UI's Lua state (117 Scripts.Lua) without its dialog functions (registering those reflects
        /// over WPF types, not in Mono) and the setup name a backup carries.</summary>
        private static void BackupHost()
        {
            // Several tests call this, so the Lua state is created only if none is set yet.
            TestHost.Start();
            var uiLua = typeof(Bravevia.Phoenix.UI.Interactions.Scripts).GetField("lua", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            if (uiLua.GetValue(null) == null)
                uiLua.SetValue(null, new LuaNet.NLua());
            // An ExpandoObject gives the dynamic SetupName member.
            dynamic app = new ExpandoObject();
            app.SetupName = "RtcSetup";
            G.AddObject("AppInfo", app);
        }

        /// <summary>
        /// An int parameter, so recovery must turn the stored text back into an int.
        /// </summary>
        public class Counted
        {
            [Param("Control")]
            public int Count { get; set; } = 5;
        }

        [Fact]
        public void AnIntParameterIsRecoveredBackToTheValueItHadBefore()
        {
            BackupHost();
            var values = new Counted();
            G.AddObject("PbCounts", values);
            string view = Path.Combine(dir, "view.xml"), backup = Path.Combine(dir, "backup.xml"), other = Path.Combine(dir, "other.xml");
            File.WriteAllText(view, "<ParameterView><Group><Item Path=\"Phoenix.G.PbCounts.Count\"/></Group></ParameterView>");
            File.WriteAllText(other, "<ParameterBackup AppName=\"RtcSetup\"><Item Path=\"Phoenix.G.PbCounts.Count\" Value=\"6\"/></ParameterBackup>");
            var manager = new ParameterBackupManager(view, "");

            // Backup stores 5, the other file sets 6, and recovering the backup must bring 5 back.
            manager.Backup = backup;
            manager.Recover = other;
            Assert.Equal(6, values.Count);
            manager.Recover = backup;
            Assert.True(manager.Result);
            Assert.Equal(5, values.Count);
        }

        /// <summary>
        /// Shared by all tests; each HostObjects call overwrites Lang, so the last language set is
        /// the one in effect.
        /// </summary>
        private static readonly dynamic localizer = new ExpandoObject();

        /// <summary>G.Setting and G.Localizer as the host puts them (the language given).</summary>
        private static void HostObjects(string lang)
        {
            TestHost.Start();
            // The runtime's own Setting object is registered under "Setting".
            G.AddObject("Setting", Runtime.Instance.Setting);
            localizer.Lang = lang;
            G.AddObject("Localizer", localizer);
        }

        [Fact]
        public void TheNameplateIsReadInTheLanguageShownAndSavedForTheMachine()
        {
            // de-DE has no section of its own in the file below.
            HostObjects("de-DE");
            string defaults = Path.Combine(Runtime.Instance.Setting.DefaultConfigDir, "DeviceInfo.cfg"), machine = Path.Combine(Runtime.Instance.Setting.MachineDir, "DeviceInfo.cfg");
            // Without a machine copy, the defaults file is what gets read.
            File.Delete(machine);
            // The Lanuage sections are keyed by language. Item 3 has no Name and is expected to be
            // dropped.
            File.WriteAllText(defaults, "<Root><Lanuage Value=\"zh-CN\"><Item ID=\"1\" Name=\"型号\" Value=\"A\"/></Lanuage>" +
                "<Lanuage Value=\"en-US\"><Item ID=\"1\" Name=\"Model\" Value=\"A\"/><Item ID=\"2\" Name=\"Serial\" Value=\"S1\"/><Item ID=\"3\"/></Lanuage></Root>");
            var info = new DeviceInformation { Reload = true };

            // A language without its own section reads en-US; items without a name are left out.
            Assert.Equal(new[] { "Model=A", "Serial=S1" }, info.DeviceInfoS.Select(i => i.Name + "=" + i.Value));
            info.DeviceInfoS[0].Value = "B";
            // Save writes the machine copy. Deleting the defaults afterwards proves later reads
            // use that copy.
            info.Save = true;
            File.Delete(defaults);

            // The machine's own copy holds the edit in every language and is read from then on.
            Assert.Equal(new[] { "B", "B" }, XElement.Load(machine).Descendants("Item").Where(i => (string)i.Attribute("ID") == "1").Select(i => (string)i.Attribute("Value")));
            Assert.Equal("B", new DeviceInformation { Reload = true }.DeviceInfoS[0].Value);
            File.Delete(machine);
        }

        [Fact]
        public void IoAddressesAreDescribedInTheLanguageShown()
        {
            HostObjects("en-US");
            // The description file sits in the _DAC folder under the active config folder.
            string file = Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, "_DAC", "IODesc.cfg");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // X1 appears twice. The expected "E-stop" shows the first entry wins, and X3 is
            // absent.
            File.WriteAllText(file, "<IO><Item L=\"Phoenix.G.Bits.X1\" Desc=\"急停\" enDesc=\"E-stop\"/><Item L=\"Phoenix.G.Bits.X2\" Desc=\"门\" enDesc=\"Door\"/>" +
                "<Item L=\"Phoenix.G.Bits.X1\" Desc=\"重复\" enDesc=\"Again\"/></IO>");

            var english = new SystemFunction.IODescReader.IODescReader();
            // Both the "#" short form and the full "Phoenix.G." path find an item. An unknown
            // address gives null.
            Assert.Equal(("E-stop", "Door", null), (english["#Bits.X1"], english["Phoenix.G.Bits.X2"], english["#Bits.X3"]));
            // The reader is rebuilt after switching to zh-CN, which reads Desc instead of enDesc.
            HostObjects("zh-CN");
            Assert.Equal("急停", new SystemFunction.IODescReader.IODescReader()["#Bits.X1"]);
            File.Delete(file);
        }

        [Fact]
        public void AnIoItemWithoutAnEnglishDescriptionShowsItsChineseOne()
        {
            HostObjects("en-US");
            string file = Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, "_DAC", "IODesc.cfg");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<IO><Item L=\"Phoenix.G.Bits.X1\" Desc=\"急停\" enDesc=\"E-stop\"/><Item L=\"Phoenix.G.Bits.X2\" Desc=\"门\"/></IO>");

            var reader = new SystemFunction.IODescReader.IODescReader();
            // X2 has no enDesc, so English falls back to its Desc.
            Assert.Equal(("E-stop", "门"), (reader["#Bits.X1"], reader["#Bits.X2"]));
            File.Delete(file);
        }

        [Fact]
        public void TheFileHelperCreatesFoldersAndLooksIntoZipFiles()
        {
            string zip = Path.Combine(dir, "backup.zip");
            // The archive holds only a "Config" directory entry.
            using (var archive = ZipFile.Create(zip))
            {
                archive.BeginUpdate();
                archive.AddDirectory("Config");
                archive.CommitUpdate();
            }
            var helper = new FileHelper { FileName = zip, NewDirectory = Path.Combine(dir, "x", "y") };

            // Setting CreateDirectory creates the nested x/y folders in one step.
            helper.CreateDirectory = true;
            Assert.True(Directory.Exists(helper.NewDirectory));
            // The query is given with spaces around it and still matches "Config/". The answer
            // comes back as the string "true" or "false".
            helper.IsZipContainsFile = " Config/ ";
            Assert.Equal("true", helper.IsZipContainsFile);
            helper.IsZipContainsFile = "Other/";
            Assert.Equal("false", helper.IsZipContainsFile);
            // A zip file that does not exist gives "false" rather than an error.
            helper.FileName = Path.Combine(dir, "none.zip");
            Assert.Equal("false", helper.IsZipContainsFile);
            // IsReadOnly reports false for a path that does not exist.
            Assert.False(helper.IsReadOnly);
        }
    }
}
