/*
 * Holds one lazily made host for the whole test run. On creation it makes a temporary boot
 * directory, registers itself as the service, creates the runtime with itself as the application,
 * and loads the CLR library into the main Lua state. Every configuration directory points at that
 * one boot directory. Posted and sent callbacks run inline on the caller, and the major timer
 * ticks only when Fire is called.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Framework;

namespace Communication.Tests
{
    /// <summary>The runtime the program hands its components (main Lua state with the CLR library, major timer), made once per test run.</summary>
    internal class TestHost : IApplication, IRunTimeEnv, IServiceProvider
    {
        class HostRuntime : Runtime { }

        public class HostTimer : AbstractMajorTimer
        {
            /// <summary>
            /// Start and Stop do nothing, so ticks come only from Fire and the tests decide when
            /// time advances.
            /// </summary>
            public override void Start() { }
            public override void Stop() { }
            public HostTimer() { IsDiagnostic = false; }
            public void Fire() { RaiseTick(); }
        }

        private static readonly Lazy<TestHost> host = new Lazy<TestHost>(() =>
        {
            var h = new TestHost();
            Directory.CreateDirectory(h.BootDir);
            // The host becomes the service before the runtime is created.
            ServiceProducer.Instance.Service = h;
            var runtime = new HostRuntime { Setting = new Setting(), Application = h };
            runtime.Create();
            LuaRuntime.SetLuaLibrary(runtime.MainLua);
            return h;
        });

        public static TestHost Instance => host.Value;

        public HostTimer Timer { get; } = new HostTimer();
        public LuaNet.NLua Lua => Runtime.Instance.MainLua;

        public string BootDir { get; } = Path.Combine(Path.GetTempPath(), "tcphost-" + Guid.NewGuid().ToString("N"));
        public string DefaultConfigDir => BootDir;
        public string OEMConfigDir => BootDir;
        public string ActiveConfigDir => BootDir;
        public string AddInsDir => BootDir;
        public string TocsDir => BootDir;
        public string UIDir => BootDir;
        public string MachineDir => BootDir;
        public string DAC => BootDir;
        /// <summary>
        /// Only IRunTimeEnv is answered; any other type gets null.
        /// </summary>
        public object GetService(Type type) => type == typeof(IRunTimeEnv) ? this : null;

        public Form MainForm => null;
        public AbstractMajorTimer MajorTimer => Timer;
        /// <summary>
        /// Both calls run the callback at once on the calling thread, so posting and sending behave
        /// alike.
        /// </summary>
        public void PostMajor(SendOrPostCallback d, object state) { d(state); }
        public void SendMajor(SendOrPostCallback d, object state) { d(state); }
        public void Run() { }
        public void Shutdown() { }
    }
}
