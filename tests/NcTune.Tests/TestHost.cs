using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Framework;
using Microsoft.Extensions.DependencyInjection;

namespace NcTune.Tests
{
    /// <summary>What the host program hands the framework: its directories, its runtime and its application shell.</summary>
    internal class TestHost : IRunTimeEnv, IApplication
    {
        class HostRuntime : Runtime { }

        class HostTimer : AbstractMajorTimer
        {
            public override void Start() { }
            public override void Stop() { }
            public void Idle() { RaiseIdleTick(); }
        }

        /// <summary>One idle tick of the host's major timer (the pads refresh and poll on it).</summary>
        public static void IdleTick() { ((HostTimer)Runtime.Instance.Application.MajorTimer).Idle(); }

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

        /// <summary>Creates and initializes the framework's runtime once, over fresh directories under the temp folder, with axes X and Y.</summary>
        static bool started;

        public static void Start()
        {
            if (started)
                return;
            started = true;
            string root = Path.Combine(Path.GetTempPath(), "nctune-host-" + Guid.NewGuid().ToString("N"));
            var host = new TestHost();
            host.BootDir = Path.Combine(root, "boot");
            host.DefaultConfigDir = Path.Combine(root, "default");
            host.OEMConfigDir = Path.Combine(root, "oem");
            host.ActiveConfigDir = Path.Combine(root, "active");
            foreach (var dir in new[] { host.BootDir, host.DefaultConfigDir, host.OEMConfigDir, host.ActiveConfigDir })
                Directory.CreateDirectory(dir);
            ServiceProducer.Instance.Service = new ServiceCollection().AddSingleton<IRunTimeEnv>(host).BuildServiceProvider();
            var runtime = new HostRuntime { Setting = new Bravevia.Phoenix.Framework.Setting(), Application = host };
            runtime.Create();
            runtime.Initialize();
            Bravevia.Phoenix.MotionControl.Core.Axes.Instance[0] = new Bravevia.Phoenix.MotionControl.Core.PhysicalAxis("X", 0);
            Bravevia.Phoenix.MotionControl.Core.Axes.Instance[1] = new Bravevia.Phoenix.MotionControl.Core.PhysicalAxis("Y", 1);
            // The motion core first (with a device open it would start as the device's core), then the stand-in
            // board with one LD5S controller and the host's device manager on it (Phoenix.G.DeviceManager).
            using (var lua = new LuaNet.CLua())
            {
                LuaNet.CLuaDLL.DoString(lua.LuaState, "Core = { Adapter = { NumOfController = 1, [0] = { Map = { [0] = 0, [1] = 1 } } } }");
                LuaNet.CLuaDLL.GetGlobal(lua.LuaState, "Core");
                Bravevia.Phoenix.MotionControl.Core.MotionControlCore.MCC.Initialization(lua.LuaState);
                Bravevia.Phoenix.MotionControl.Core.MotionControlCore.Axes.Initialization(lua);
            }
            Bravevia.MotionControl.NativeDriver.Buses = new[] { new[] { "LD5S" } };
            Device = new Bravevia.MotionControl.Device("NcTuneDev");
            Device.Open();
            var manager = Manager = new Bravevia.Phoenix.DeviceManager.DeviceManager("DeviceManager");
            manager.Initialization(Device, false);
            Phoenix.SetObject("G.DeviceManager", manager);
        }

        public static Bravevia.MotionControl.Device Device { get; private set; }

        public static Bravevia.Phoenix.DeviceManager.DeviceManager Manager { get; private set; }

        /// <summary>An MC channel over axes X, Y made from its configuration (the motions listed), the current one of #Channels.</summary>
        public static Bravevia.Phoenix.MotionControl.Channel.MCChannel Channel(string name, string config)
        {
            Start();
            var lua = new LuaNet.NLua();
            lua.DoString(name + " = { Type = 'MC', Index = 0, Map = '0,1', " + config + " }");
            var channel = new Bravevia.Phoenix.MotionControl.Channel.MCChannel(name);
            channel.Initialization(lua, name);
            var channels = new Bravevia.Phoenix.MotionControl.Channel.Channels();
            channels[0] = channel;
            Phoenix.SetObject("G.Channels", channels);
            NcTune.Delegate.ChannelManager.CurrentChannel = channel;
            return channel;
        }
    }
}
