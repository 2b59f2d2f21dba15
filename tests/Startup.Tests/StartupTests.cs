using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using Bravevia.Phoenix;
using Bravevia.Phoenix.ClientLib;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Framework;
using CommonServiceLocator;
using AddInTree = ICSharpCode.Core.AddInTree;
using PadDescriptor = ICSharpCode.SharpDevelop.PadDescriptor;
using Xunit;

namespace Startup.Tests
{
    /// <summary>
    /// The UI thread of the tests: work posted to it is kept (the WPF frames cannot run under Mono),
    /// work sent to it runs at once.
    /// </summary>
    public class HeldContext : SynchronizationContext
    {
        public readonly ConcurrentQueue<SendOrPostCallback> Posted = new ConcurrentQueue<SendOrPostCallback>();
        public override void Post(SendOrPostCallback d, object state) { Posted.Enqueue(d); }
        public override void Send(SendOrPostCallback d, object state) { d(state); }
    }

    /// <summary>
    /// The program started once per test process (as App.OnStartup does, with NcTune.exe's "-n -prompt") with the
    /// data files and the program folder's parts in the output folder.
    /// </summary>
    public class StartedProgram : IDisposable
    {
        public const string Collection = "Started program";
        public readonly HeldContext UiThread = new HeldContext();
        public readonly Bootstrapper Bootstrapper = new Bootstrapper();
        public int Shutdowns;

        public StartedProgram()
        {
            Bootstrapper.Start(new[] { "-n", "-prompt" }, new HostApplication(UiThread, () => Shutdowns++));
        }

        public void Dispose()
        {
            Bootstrapper.Stop();
        }
    }

    /// <summary>The test classes that share the one started program.</summary>
    [CollectionDefinition(StartedProgram.Collection)]
    public class StartedProgramCollection : ICollectionFixture<StartedProgram> { }

    [Collection(StartedProgram.Collection)]
    public partial class StartupTests
    {
        readonly StartedProgram program;

        public StartupTests(StartedProgram program)
        {
            this.program = program;
        }

        [Fact]
        public void Start_ReadsTheConfiguration_BootsTheRuntime_AndRunsTheTocScript()
        {
            var runtime = Runtime.Instance;
            var setting = runtime.Setting;
            var boot = AppDomain.CurrentDomain.BaseDirectory;

            // Bootstrapper.cfg: folders relative to the program's folder; Config.cfg and Setting.lua read.
            Assert.Equal(Path.GetFullPath(Path.Combine(boot, "Config", "Active")) + Path.DirectorySeparatorChar, setting.ActiveConfigDir);
            Assert.Equal(Path.GetFullPath(Path.Combine(boot, "UI")), setting.UIDir);
            Assert.Equal("Default", setting.ConfigName);
            Assert.Equal(10, setting.GetInt("period"));
            Assert.Equal("Main.xaml", setting.GetString("UIMainFilePath"));

            Assert.True(runtime.IsCreated && runtime.IsInitialized && runtime.IsLaunched);
            Assert.Same(setting, runtime.MainLua.RuntimeEnv);
            // The toc's script ran in the main Lua state, and the target engine called its Target.__Initialize.
            Assert.Equal(true, runtime.MainLua["Plugin.Loaded"]);
            Assert.Equal(true, runtime.MainLua["Plugin.Initialized"]);
            Assert.NotNull(setting["file_set"]);
            // The UI engine's frames wait for the UI thread's message loop; no second loop ran them.
            Assert.Single(program.UiThread.Posted, d => d.Method.DeclaringType.FullName.StartsWith("App.UIEngine"));
        }

        [Fact]
        public void TheTocsScripts_CreateTheRuntimeComponents_InG()
        {
            Assert.Equal("ProgramPreviewEngine.Preview", Phoenix.GetObject("#Preview").GetType().FullName);
            Assert.Equal("PrintEngine.PrintEngine", Phoenix.GetObject("#PrintEngine").GetType().FullName);
            Assert.Equal("LBLigature.LigatureInterface", Phoenix.GetObject("#LBLigatureInterface").GetType().FullName);
            Assert.Equal("MultiFilesBasic.Task", Phoenix.GetObject("Phoenix.G.MultiTaskManageViewModel.CurrentTask").GetType().FullName);
            Assert.Equal("SystemFunction.FileHelper", Phoenix.GetObject("#FileHelper").GetType().FullName);
            Assert.Equal("Bravevia.TcpServer.TcpServer", Phoenix.GetObject("#TcpServer").GetType().FullName);
            // Made by the tocs' chained Target.__Initialize, called by the target engine.
            Assert.Equal("SystemFunction.CheckIOTest", Phoenix.GetObject("#CheckIOTest").GetType().FullName);
            Assert.Equal("ProcessStatistic.ProcessStatisticExByTask", Phoenix.GetObject("#ProcessStatisticExByTask").GetType().FullName);
            Assert.Equal("LoadFactorMonitor.LoadFactorMonitor", Phoenix.GetObject("#LoadFactorMonitor").GetType().FullName);
        }

        [Fact]
        public void TheMachineToc_PutsTheMachineInG_AndChannel0sAutoRunsAProgramToItsEnd()
        {
            var manager = (Bravevia.Phoenix.DeviceManager.DeviceManager)Phoenix.GetObject("#DeviceManager");
            Assert.Same(manager.Device, Phoenix.GetObject("#Device0"));
            Assert.NotNull(Phoenix.GetObject("#Device.RegInfo"));
            Assert.Equal("LD5S", Assert.Single(manager.AxesCtrls).TypeName);
            Assert.Same(ControllerApp.Monitor.Instance, Phoenix.GetObject("#Monitor"));
            // The other tocs' initializers took them: the load-factor monitor has the axes, the nameplate the device manager.
            Assert.NotNull(((LoadFactorMonitor.LoadFactorMonitor)Phoenix.GetObject("#LoadFactorMonitor"))[2]);
            Assert.Same(manager, SystemFunction.DeviceInfoManager.Instance.DeviceManager);
            Assert.Equal("Z", ((Bravevia.Phoenix.MotionControl.Core.Axes)Phoenix.GetObject("#Axes"))[2].Name);
            Assert.Equal(Runtime.Instance.Setting.ActiveConfigDir, Phoenix.GetObject("Phoenix.G.Setting.ActiveConfigDir"));
            Assert.Equal("zh-CN", Phoenix.GetObject("Phoenix.G.Localizer.Lang"));
            var channel = (Bravevia.Phoenix.MotionControl.Channel.Channel)Phoenix.GetObject("#Ch0");
            Assert.Same(channel, Phoenix.GetObject("Phoenix.G.Channels[0]"));
            Assert.Equal(new[] { "X", "Y", "Z", "S" }, channel.Axes.Select(a => a.Name));
            // The bus drive of Z reads its parameter from the shipped library; the core's compensation, the absolute
            // encoders, the servo monitor (MonitorEx), the load monitoring rows and the channel's QEC are made.
            Assert.Equal("400", ((Bravevia.Phoenix.MotionControl.BusServo.ServoManager)Phoenix.GetObject("#Servos"))[2].Param[256]);
            Assert.NotEmpty(((Bravevia.Phoenix.MotionControl.Core.MCC)Phoenix.GetObject("#Mcc")).CompensatorALECDatas.ALECDatas);
            Assert.NotNull(Phoenix.GetObject("#Absolute.ReadGroup"));
            Assert.Equal(ControllerApp.ErrorCode.None, ControllerApp.MonitorEx.Instance.SetOption(channel.Axes[0], ControllerApp.MonitorSlot.Slot0, ControllerApp.MonitorOption.MON_FEED));
            Assert.NotNull(((Bravevia.Wood.UI.Controls.MonitorinDiagnosisAddress)Phoenix.GetObject("#MonitorinDiagnosisAddress"))[2]);
            Assert.IsType<Bravevia.Phoenix.MotionControl.QEC.QEC>(channel.QEC);

            var auto = channel.Auto;
            var ended = new BlockingCollection<bool>();
            auto.TaskEnded += ended.Add;
            string file = Path.Combine(Path.GetTempPath(), "startup-" + Guid.NewGuid().ToString("N") + ".nc");
            File.WriteAllText(file, "G01 X10 F1000\nG04 P0.1\nM30\n");
            try
            {
                auto.LoadFile = file;
                auto.Start = true;
                Assert.True(ended.TryTake(out _, 10000), "the run did not end");
            }
            finally
            {
                File.Delete(file);
            }
            Assert.True(auto.IsStoppedNormal);
            Assert.Equal(3u, auto.Statistics.CurrentLineNo);
            // ProcessStatistic's toc follows #Ch0.Auto: the run is recorded in the active configuration.
            Assert.True(File.Exists(Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, "ProcessData0.db")));
        }

        [Fact]
        public void WithMinusN_TheAddInsOfAddInsDir_AreLoaded_AndTheWorkbenchStartIsPosted()
        {
            var names = AddInTree.AddIns.Select(a => a.Name).ToList();
            Assert.Contains("SharpDevelop", names);
            Assert.Contains("NcTune.AxesErrEditor", names);
            // Pads come through the host manifest's Pad doozer; their classes from the add-in folders' assemblies.
            var pad = AddInTree.BuildItems<PadDescriptor>("/SharpDevelop/Workbench/Pads", null).Single(p => p.Class == "NcTune.AxesErrEditorPad");
            Assert.NotNull(pad.Codon.AddIn.FindType(pad.Class));
            Assert.NotNull(AddInTree.GetTreeNode("/SharpDevelop/Workbench/MainMenu/Debug", false));
            Assert.Contains(AddInTree.GetTreeNode("/SharpDevelop/Workbench/AutostartNothingLoaded").Codons, c => c.Properties["class"] == "NcTune.StartPageCommand");
            // The workbench window and the autostart commands wait for the UI thread.
            Assert.Single(program.UiThread.Posted, d => d.Method.DeclaringType.FullName.StartsWith("Startup.Bootstrapper"));
        }

        [Fact]
        public void TheMefCatalogOfTheProgramFolder_YieldsTheUiPlcAndTrackEngines()
        {
            var engines = ServiceLocator.Current.GetAllInstances<ITypeEngine>().ToList();

            Assert.Contains(engines, e => e.Type == "ui" && e.GetType().FullName == "App.UIEngine");
            Assert.Contains(engines, e => e.Type == "plc" && e.GetType().FullName == "Bravevia.Phoenix.Plc.PLCTypeEngine");
            Assert.Contains(engines, e => e.Type == "track" && e.GetType().FullName == "Bravevia.Phoenix.UI.TrackControlAdapter.TrackControlAdapter");
        }

        public class Spindle
        {
            public double Speed { get; set; }
        }

        [Fact]
        public void ClientLibCalls_AreAnsweredByTheRunningCoreServer()
        {
            var spindle = new Spindle { Speed = 1200 };
            Phoenix.SetObject("G.StartupSpindle", spindle);
            var client = ClientLibFactory.Create();
            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (client.State != CommState.Online && DateTime.UtcNow < deadline)
                Thread.Sleep(50);
            Assert.Equal(CommState.Online, client.State);

            var phoenix = client.GetRequiredService<IPhoenix>();
            Assert.Equal(1200.0, phoenix.Get<double>("G.StartupSpindle.Speed"));
            phoenix.Set("G.StartupSpindle.Speed", 800.5);
            Assert.Equal(800.5, spindle.Speed);

            // A path the core does not hold comes back as the server's error.
            var ex = Assert.Throws<InvalidOperationException>(() => phoenix.Get<double>("G.StartupSpindle.None"));
            Assert.Contains("G.StartupSpindle.None", ex.Message);
        }
    }
}
