/*
 * Checks the library LuaRuntime.SetLuaLibrary installs into a new NLua state. The CLR.Phoenix
 * functions get, set, call and resolve objects stored with Phoenix.SetObject under "G." paths, and
 * the tests also cover unit and text helpers, ASyncBoot's named scripts, major-timer callbacks and
 * logging. TickingApp is an IApplication whose timer ticks only on Raise and whose Post and Send
 * run callbacks at once, so a timer test stays on one thread. The static application and the log
 * callback are set per test and undone in finally.
 */
using Bravevia.Phoenix.Framework;
using LuaNet;
using Xunit;

namespace Bravevia.Phoenix.Framework.Tests
{
    public class Counter
    {
        public int Value { get; set; }

        /// <summary>
        /// Returns the new total, so Lua sees the sum as the call's result.
        /// </summary>
        public int Add(int step)
        {
            return Value += step;
        }
    }

    public class LuaLibraryTests
    {
        /// <summary>A host whose major timer ticks when the test says so.</summary>
        private class TickingApp : IApplication
        {
            /// <summary>
            /// Start and Stop do nothing, so ticks happen only when Raise is called.
            /// </summary>
            public class Timer : AbstractMajorTimer
            {
                public Timer() { IsDiagnostic = false; }
                public override void Start() { }
                public override void Stop() { }
                /// <summary>
                /// Exposes the protected RaiseTick so a test can fire one tick at will.
                /// </summary>
                public void Raise() { RaiseTick(); }
            }

            public readonly Timer Ticks = new Timer();
            public System.Windows.Forms.Form MainForm => null;
            public AbstractMajorTimer MajorTimer => Ticks;
            /// <summary>
            /// Both run the callback at once on the calling thread, so timer work finishes inside
            /// Raise.
            /// </summary>
            public void PostMajor(System.Threading.SendOrPostCallback d, object state) { d(state); }
            public void SendMajor(System.Threading.SendOrPostCallback d, object state) { d(state); }
            public void Run() { }
            public void Shutdown() { }
        }

        /// <summary>
        /// Each test gets a fresh Lua state with the library registered.
        /// </summary>
        private static NLua NewLua()
        {
            var lua = new NLua();
            LuaRuntime.SetLuaLibrary(lua);
            return lua;
        }

        [Fact]
        public void LuaPhoenixFunctionsReachTheGStore()
        {
            using (var lua = NewLua())
            {
                var counter = new Counter();
                Phoenix.SetObject("G.LuaCounter", counter);

                // 40 is set by path, then Add(2) below turns it into 42.
                lua.DoString("CLR.Phoenix.SetPhoenix('G.LuaCounter.Value', 40)");
                // "#LuaCounter.Value" resolves to the same object as "G.LuaCounter.Value", since
                // it reads the 42. Lua numbers come back as long or double, hence Convert.ToInt64.
                var result = lua.DoString("return CLR.Phoenix.CallPhoenix('G.LuaCounter', 'Add', 2), CLR.Phoenix.GetPhoenix('#LuaCounter.Value')");

                Assert.Equal(42, counter.Value);
                Assert.Equal(42L, System.Convert.ToInt64(result[0]));
                Assert.Equal(42L, System.Convert.ToInt64(result[1]));
            }
        }

        [Fact]
        public void CheckTranslateTellsResolvablePathsApartAndOtherLibrariesAreThere()
        {
            using (var lua = NewLua())
            {
                Phoenix.SetObject("G.LuaChecked", new Counter());

                // The first path resolves and the second names a member that does not exist.
                // MetricToSLU and LS are checked to show the other libraries are installed.
                var result = lua.DoString("return CLR.Phoenix.CheckTranslate('G.LuaChecked.Value'), CLR.Phoenix.CheckTranslate('G.LuaChecked.Missing'),"
                    + " MetricToSLU(2.5, 'mm'), LS('Test.NoSuchKey', 'fallback')");

                // CheckTranslate answers 1 for a path that resolves and 0 for one that does not.
                Assert.Equal(1L, System.Convert.ToInt64(result[0]));
                Assert.Equal(0L, System.Convert.ToInt64(result[1]));
                Assert.Equal(2.5, System.Convert.ToDouble(result[2]));
                Assert.Equal("fallback", result[3]);
            }
        }

        [Fact]
        public void ASyncPushUnderAUsedNameRunsItsNewCodeAndWaitWaitsForIt()
        {
            var boot = new ASyncBoot();
            boot.Push("twice", "x = 1");
            boot.Wait("twice");
            // Pushing again under the same name replaces the code rather than being ignored; Wait
            // then surfaces the Lua error as an exception.
            boot.Push("twice", "error('second run')");
            Assert.ThrowsAny<System.Exception>(() => boot.Wait("twice"));
        }

        [Fact]
        public void DisposingOneASyncBootLeavesTheOthersRunning()
        {
            // Disposing this first instance must not stop the one built after it from running its
            // script.
            new ASyncBoot().Dispose();
            var boot = new ASyncBoot();
            boot.Push("afterDispose", "x = 1");
            boot.Wait("afterDispose");
        }

        [Fact]
        public void AMajorTimerCallsTheFunctionItWasGiven()
        {
            Assert.NotNull(HostRuntime.Root);
            var app = new TickingApp();
            // Application is static, so it is reset to null in the finally below.
            Runtime.Instance.Application = app;
            try
            {
                using (var lua = NewLua())
                {
                    // Registers 'everyTick' with interval 0, and the callback counts calls in a
                    // Lua global.
                    lua.DoString("hits = 0 CLR.MajorTimer.AddMajorTimer('everyTick', function() hits = hits + 1 end, 0)");
                    try
                    {
                        app.Ticks.Raise();
                    }
                    finally
                    {
                        // Removing the timer in finally keeps later ticks from calling into this
                        // Lua state after it is disposed.
                        lua.DoString("CLR.MajorTimer.RemoveMajorTimer('everyTick')");
                    }
                    // One Raise gives exactly one call.
                    Assert.Equal(1L, System.Convert.ToInt64(lua.DoString("return hits")[0]));
                }
            }
            finally
            {
                Runtime.Instance.Application = null;
            }
        }

        [Fact]
        public void LuaLogEntriesReachTheProductLog()
        {
            var texts = new System.Collections.Generic.List<string>();
            // The log callback is global, so only entries from the "LuaTest" source are kept, and
            // the list is locked while adding.
            Bravevia.Phoenix.LogService.Log.LogItemDelegate handler = item => { if (item.Source == "LuaTest") lock (texts) texts.Add(item.Text); };
            Bravevia.Phoenix.LogService.Log.LogItemCallBack += handler;
            try
            {
                using (var lua = NewLua())
                {
                    lua.DoString("CLR.Log.LogWarning('spindle too hot', 'LuaTest')");
                }
                // Exactly one entry is expected, with the text passed from Lua unchanged.
                Assert.Equal(new[] { "spindle too hot" }, texts);
            }
            finally
            {
                Bravevia.Phoenix.LogService.Log.LogItemCallBack -= handler;
            }
        }
    }
}
