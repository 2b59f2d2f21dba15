/*
 * Provides the framework's host interfaces with every configuration directory pointing at one new
 * temporary folder. Start registers that host as the IRunTimeEnv service, creates and initializes
 * the runtime, and sets up the motion core from a Lua table with one controller and two axes. It
 * then opens a device on an "LD5S" bus. The static device makes Start do its work only once per
 * process. Test parallelization is turned off for the assembly because this state is shared.
 */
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

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RuntimeComponents.Tests
{
    /// <summary>
    /// What the host program hands the framework (directories, runtime, application shell), and the motion core with
    /// two axes X, Y on channels 0 and 1 of controller 0 of an opened stand-in board.
    /// </summary>
    internal class TestHost : IRunTimeEnv, IApplication
    {
        class HostRuntime : Runtime { }

        /// <summary>
        /// Start and Stop do nothing, so no major timer ever ticks during the tests.
        /// </summary>
        class HostTimer : AbstractMajorTimer
        {
            public override void Start() { }
            public override void Stop() { }
        }

        static Device device;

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
        /// <summary>
        /// Post and Send both run the callback at once on the calling thread, with no major loop in
        /// between.
        /// </summary>
        public void PostMajor(SendOrPostCallback d, object state) { d(state); }
        public void SendMajor(SendOrPostCallback d, object state) { d(state); }
        public void Run() { }
        public void Shutdown() { }

        /// <summary>Starts the runtime and the motion core, and opens an LD5S board, once per test run.</summary>
        public static Device Start()
        {
            // Later calls return the device that is already open, whatever has changed since.
            if (device != null)
                return device;
            string root = Path.Combine(Path.GetTempPath(), "rtc-" + Guid.NewGuid().ToString("N"));
            var host = new TestHost { BootDir = root, DefaultConfigDir = root, OEMConfigDir = root, ActiveConfigDir = root };
            Directory.CreateDirectory(root);
            // The service provider is set before the runtime is created and initialized.
            ServiceProducer.Instance.Service = new ServiceCollection().AddSingleton<IRunTimeEnv>(host).BuildServiceProvider();
            var runtime = new HostRuntime { Setting = new Setting(), Application = host };
            runtime.Create();
            runtime.Initialize();
            using (var lua = new CLua())
            {
                // GetGlobal pushes the Core table onto the Lua stack, where the initialization
                // calls that take the Lua state read it.
                CLuaDLL.DoString(lua.LuaState, "Core = { Adapter = { NumOfController = 1, [0] = { Map = { [0] = 0, [1] = 1, [2] = -1 } } } }");
                CLuaDLL.GetGlobal(lua.LuaState, "Core");
                // The X and Y axes are placed in slots 0 and 1 before the controller and the axes
                // are initialized.
                MotionControlCore.Axes[0] = new PhysicalAxis("X", 0);
                MotionControlCore.Axes[1] = new PhysicalAxis("Y", 1);
                MotionControlCore.MCC.Initialization(lua.LuaState);
                MotionControlCore.Axes.Initialization(lua);
            }
            // The bus list is set before the Device is constructed and opened.
            NativeDriver.Buses = new[] { new[] { "LD5S" } };
            device = new Device("RtcDev");
            device.Open();
            return device;
        }
    }
}
