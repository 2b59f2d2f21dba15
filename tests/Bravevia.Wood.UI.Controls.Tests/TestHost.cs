/*
 * Provides one host for the whole test run. The first Start creates GUID-named temp directories,
 * writes the boot Setting.lua, registers the host as IRunTimeEnv, builds and initializes a Runtime
 * whose application is the host, and publishes G.Setting and G.Channels; later calls return the
 * same host. Because that state is static, the assembly disables parallel test runs. PostMajor and
 * SendMajor run callbacks inline, and the major timer ticks only when Tick fires it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Framework;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bravevia.Wood.UI.Controls.Tests
{
    /// <summary>
    /// What the host program hands the framework: directories (boot's Setting.lua selects imperial units), the runtime,
    /// an application shell whose major timer the tests tick, and the G objects the start path publishes.
    /// </summary>
    internal class TestHost : IRunTimeEnv, IApplication
    {
        class HostRuntime : Runtime { }

        /// <summary>
        /// A major timer ticked by hand: Start and Stop do nothing, and Fire raises the tick on the
        /// calling thread.
        /// </summary>
        internal class HostTimer : AbstractMajorTimer
        {
            public HostTimer() { IsDiagnostic = false; }
            public override void Start() { }
            public override void Stop() { }
            public void Fire() { RaiseTick(); }
        }

        /// <summary>
        /// Set by the first Start and never cleared, so the directories and runtime last for the
        /// whole run.
        /// </summary>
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
        /// <summary>
        /// Both run the callback at once on the caller's thread, so framework work meant for the
        /// major thread is done before the call returns.
        /// </summary>
        public void PostMajor(SendOrPostCallback d, object state) { d(state); }
        public void SendMajor(SendOrPostCallback d, object state) { d(state); }
        public void Run() { }
        public void Shutdown() { }

        public static TestHost Start()
        {
            if (host != null)
                return host;
            string root = Path.Combine(Path.GetTempPath(), "wood-" + Guid.NewGuid().ToString("N"));
            host = new TestHost
            {
                BootDir = Path.Combine(root, "boot") + Path.DirectorySeparatorChar,
                DefaultConfigDir = Path.Combine(root, "default") + Path.DirectorySeparatorChar,
                OEMConfigDir = Path.Combine(root, "oem") + Path.DirectorySeparatorChar,
                ActiveConfigDir = Path.Combine(root, "active") + Path.DirectorySeparatorChar,
            };
            foreach (var dir in new[] { host.BootDir, host.DefaultConfigDir, host.OEMConfigDir, host.ActiveConfigDir })
                Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(host.BootDir, "Setting.lua"), "__Setting.UnitSystem = 1");
            // Registered before the runtime is created, so anything resolving IRunTimeEnv while it
            // starts gets this host and its directories.
            ServiceProducer.Instance.Service = new ServiceCollection().AddSingleton<IRunTimeEnv>(host).BuildServiceProvider();
            var runtime = new HostRuntime { Setting = new Setting(), Application = host };
            runtime.Create();
            runtime.Initialize();
            Phoenix.Framework.Phoenix.SetObject("G.Setting", runtime.Setting);
            Phoenix.Framework.Phoenix.SetObject("G.Channels", new List<object>());
            return host;
        }

        /// <summary>
        /// Goes through Start, so a test can tick without starting the host first; the cast holds
        /// because MajorTimer is always the HostTimer created with the host.
        /// </summary>
        public static void Tick()
        {
            ((HostTimer)Start().MajorTimer).Fire();
        }
    }
}
