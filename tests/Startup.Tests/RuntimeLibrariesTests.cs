using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Messaging;
using Xunit;

namespace Startup.Tests
{
    /// <summary>
    /// The started program's PLC toc, the Lua timer and callback libraries, and the messaging diagnostics viewer. The UI thread's work (the major
    /// timer's ticks, work invoked there) is run here by RunUiWork, the WPF frames and the workbench stay held.
    /// </summary>
    [Collection(StartedProgram.Collection)]
    public class RuntimeLibrariesTests
    {
        readonly StartedProgram program;

        public RuntimeLibrariesTests(StartedProgram program)
        {
            this.program = program;
            // DatumAdjust (SystemFunction) names WPF's Application in its tick handler, which Mono cannot load:
            // there the handler throws and stops the tick's later handlers, so it is taken off the timer.
            var timer = Runtime.Instance.Application.MajorTimer;
            var tick = (Delegate)typeof(AbstractMajorTimer).GetField("tick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(timer);
            foreach (var handler in tick.GetInvocationList())
            {
                if (handler.Method.DeclaringType.FullName == "SystemFunction.DatumAdjust")
                    timer.Tick -= (EventHandler)handler;
            }
        }

        /// <summary>Runs the work posted to the UI thread until done holds (false after 5 s).</summary>
        bool RunUiWork(Func<bool> done)
        {
            var deadline = DateTime.UtcNow.AddSeconds(5);
            while (!done())
            {
                if (DateTime.UtcNow > deadline)
                    return false;
                var held = new List<SendOrPostCallback>();
                while (program.UiThread.Posted.TryDequeue(out var work))
                {
                    var type = work.Method.DeclaringType.FullName;
                    if (type.StartsWith("App.UIEngine") || type.StartsWith("Startup.Bootstrapper"))
                        held.Add(work);
                    else
                        work(null);
                }
                held.ForEach(program.UiThread.Posted.Enqueue);
                Thread.Sleep(10);
            }
            return true;
        }

        [Fact]
        public void ThePlcTocsProgram_IsScanned_ItsOutputFollowsItsInput()
        {
            // Tocs/PLC: output Y00 of controller 0 follows its input X00 (the stand-in board keeps what is written).
            const string controller = "G.DeviceManager.AxesCtrls[0].";
            Assert.False((bool)Phoenix.GetObject(controller + "Y00"));
            Phoenix.SetObject(controller + "X00_Obj.Value", true);
            Assert.True(RunUiWork(() => (bool)Phoenix.GetObject(controller + "Y00")), "the PLC did not set Y00");
            Phoenix.SetObject(controller + "X00_Obj.Value", false);
            Assert.True(RunUiWork(() => !(bool)Phoenix.GetObject(controller + "Y00")), "the PLC did not reset Y00");
        }

        [Fact]
        public void AMajorTimerCallback_RunsOnTheProgramsMajorTimer_UntilRemoved()
        {
            var lua = Runtime.Instance.MainLua;
            lua.DoString("majorTicks = 0 function OnMajorTick() majorTicks = majorTicks + 1 end " +
                         "CLR.MajorTimer.AddMajorTimer('OnMajorTick', OnMajorTick, 100)");
            Assert.True(RunUiWork(() => Convert.ToInt64(lua["majorTicks"]) >= 2));

            lua.DoString("CLR.MajorTimer.RemoveMajorTimer('OnMajorTick')");
            var ticks = lua["majorTicks"];
            var until = DateTime.UtcNow.AddMilliseconds(400);
            RunUiWork(() => DateTime.UtcNow > until);
            Assert.Equal(ticks, lua["majorTicks"]);
        }

        [Fact]
        public void LuaFunctionsPostedToTheUiThreadAndToATask_AreCalledWithTheirArgument()
        {
            var lua = Runtime.Instance.MainLua;
            lua.DoString("CLR.Callback.PostMajor(function(p) posted = p end, 42) " +
                         "CLR.Callback.PostTask(function(p) tasked = p .. '!' end, 'task')");
            Assert.True(RunUiWork(() => Equals(42.0, Convert.ToDouble(lua["posted"])) && Equals("task!", lua["tasked"])));
        }

        [Fact]
        public void TheDiagnosticsViewersLoopbackClient_ReceivesTheProgramServersDiagnostics()
        {
            // As 107's window connects: {Loopback, no identity} is the program's server on this machine.
            var received = new ManualResetEventSlim();
            using (var client = new MQDiagnosticFactory(new EndPoint { Type = ConnectionType.Loopback, Identity = string.Empty }).CreateMQDiagnosticClient())
            {
                client.DataReceived += (sender, message) => received.Set();
                client.Connect();
                Assert.True(received.Wait(15000), "no diagnostics from the program's server");
            }
        }
    }
}
