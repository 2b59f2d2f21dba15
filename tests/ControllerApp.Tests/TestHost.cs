using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Bravevia.MotionControl;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using LuaNet;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace ControllerApp.Tests
{
    /// <summary>
    /// What the host program hands the framework (directories, runtime, application shell with a major timer the
    /// tests tick), and the motion core with two axes X, Y on channels 0 and 1 of controller 0.
    /// </summary>
    internal class TestHost : IRunTimeEnv, IApplication
    {
        class HostRuntime : Runtime { }

        internal class HostTimer : AbstractMajorTimer
        {
            public HostTimer() { IsDiagnostic = false; }
            public override void Start() { }
            public override void Stop() { }
            public void Fire() { RaiseTick(); }
        }

        static TestHost host;

        public string BootDir { get; set; }
        public string DefaultConfigDir { get; set; }
        public string OEMConfigDir { get; set; }
        public string ActiveConfigDir { get; set; }
        public string AddInsDir { get; set; }
        public string TocsDir { get; set; }
        public string UIDir { get; set; }
        public string MachineDir { get; set; }
        public string DAC { get; set; }

        public Form MainForm { get { return null; } }
        public AbstractMajorTimer MajorTimer { get; } = new HostTimer();
        public void PostMajor(SendOrPostCallback d, object state) { d(state); }
        public void SendMajor(SendOrPostCallback d, object state) { d(state); }
        public void Run() { }
        public void Shutdown() { }

        public static string Root { get; } = Path.Combine(Path.GetTempPath(), "ctrlapp-" + Guid.NewGuid().ToString("N"));

        /// <summary>Starts the runtime and the motion core once per test run.</summary>
        public static HostTimer Start()
        {
            if (host != null)
                return (HostTimer)host.MajorTimer;
            host = new TestHost();
            host.BootDir = Path.Combine(Root, "boot");
            host.DefaultConfigDir = Path.Combine(Root, "default");
            host.OEMConfigDir = Path.Combine(Root, "oem");
            host.ActiveConfigDir = Path.Combine(Root, "active");
            foreach (var dir in new[] { host.BootDir, host.DefaultConfigDir, host.OEMConfigDir, host.ActiveConfigDir })
                Directory.CreateDirectory(dir);
            ServiceProducer.Instance.Service = new ServiceCollection().AddSingleton<IRunTimeEnv>(host).BuildServiceProvider();
            var runtime = new HostRuntime { Setting = new Setting(), Application = host };
            runtime.Create();
            runtime.Initialize();
            using (var lua = new CLua())
            {
                CLuaDLL.DoString(lua.LuaState, "Core = { Adapter = { NumOfController = 1, [0] = { Map = { [0] = 0, [1] = 1, [2] = -1 } } } }");
                CLuaDLL.GetGlobal(lua.LuaState, "Core");
                MotionControlCore.Axes[0] = new PhysicalAxis("X", 0);
                MotionControlCore.Axes[1] = new PhysicalAxis("Y", 1);
                MotionControlCore.MCC.Initialization(lua.LuaState);
                MotionControlCore.Axes.Initialization(lua);
            }
            return (HostTimer)host.MajorTimer;
        }

        static Device device;

        /// <summary>
        /// The device of the stand-in board (one bus with an LD5S controller), opened once: each device runs an app
        /// thread with a WinForms timer, and under Mono the timer of a later one may not tick.
        /// </summary>
        public static Device Device
        {
            get
            {
                // The core first: with a device open the motion core would start as the device's (Reg-RT) core.
                Start();
                if (device == null)
                {
                    NativeDriver.Buses = new[] { new[] { "LD5S" } };
                    device = new Device("Dev0");
                    device.Open();
                }
                return device;
            }
        }
    }

    /// <summary>The tests share the host; its directories go when they are done.</summary>
    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<HostCollection>, IDisposable
    {
        public void Dispose()
        {
            try { Directory.Delete(TestHost.Root, true); } catch (IOException) { }
        }
    }
}
