/*
 * Plays a Lua debuggee against LuaDebuggerService over TCP. The test connects to the service's
 * endpoint, sends JSON events, and reads the service's replies one line each. UiCallback takes the
 * editor's side: it supplies one breakpoint and records the attach and the stop. The exchange runs
 * hello, then breakpoints and run; a stop, then a variable request and the hit callback; and step
 * over, then a next request. The singleton service is attached before the exchange and detached in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;
using ZuaEditor;

namespace NcConfig.AddIns.Tests
{
    [Collection("AddInTree")]
    public class ZuaEditorTests
    {
        /// <summary>Stands for the debugger UI: the breakpoints of the editor, and the stop it shows.</summary>
        sealed class UiCallback : IDebugCallback
        {
            /// <summary>
            /// The hit callback sets this event, so the test waits on it with a timeout rather than
            /// reading CurrentBreakPoint at once.
            /// </summary>
            public readonly ManualResetEventSlim Hit = new ManualResetEventSlim();
            public ThreadInfo Thread;

            public void OnClientAttach(ThreadInfo threadInfo) => Thread = threadInfo;
            public void OnClientDetach(Guid sid) { }
            public void OnClientSendMsg(Guid sid, int type, string msg) { }
            public void OnClientError(Guid sid, string error, string detail) { }
            public void OnUpdateVars(int type, Dictionary<string, ResponseVariableInfo> varDict) { }

            public BreakPointInfo OnGetBreakPointInfo(out bool modified)
            {
                modified = true;
                return new BreakPointInfo { new BreakPointInFile { fileName = "Main.lua", breakDatas = { new BreakPointInLine { line = 3 } } } };
            }

            public void OnHitBreakPoint(HitBreakPointInfo hitBpInfo)
            {
                // The hit is stored in the static CurrentBreakPoint, which StepOver later clears.
                LuaDebuggerService.CurrentBreakPoint = hitBpInfo;
                Hit.Set();
            }
        }

        static void Send(Stream stream, string json)
        {
            // The fixed suffix is appended after every JSON message sent, while replies are read
            // back as single lines.
            var bytes = Encoding.UTF8.GetBytes(json + "__debugger_k0204__");
            stream.Write(bytes, 0, bytes.Length);
        }

        static JObject Read(StreamReader reader) => JObject.Parse(reader.ReadLine());

        [Fact]
        public void DebuggerSendsBreakpointsAndStepsTheStoppedDebuggee()
        {
            var service = LuaDebuggerService.Instance;
            var ui = new UiCallback();
            service.Callback = ui;
            // Attach provides the Endpoint that the debuggee connects to below.
            service.Attach(null, 0);
            try
            {
                using (var debuggee = new TcpClient())
                {
                    debuggee.Connect(service.Endpoint);
                    var stream = debuggee.GetStream();
                    // A ten-second read timeout makes a missing reply fail the read instead of
                    // blocking the test.
                    stream.ReadTimeout = 10000;
                    var reader = new StreamReader(stream, Encoding.UTF8);

                    // The Lua state introduces itself; it gets the editor's breakpoints, then runs.
                    Send(stream, "{\"event\":1,\"data\":{\"version\":\"1.0\",\"desc\":\"Main\",\"addr\":\"127.0.0.1:50000\"}}");
                    // The hello (event 1) must be answered first with the breakpoints and then
                    // with the run command.
                    var breakpoints = Read(reader);
                    Assert.Equal((int)DebugEventType.S2C_SetBreakPoints, (int)breakpoints["event"]);
                    Assert.Equal("Main.lua", (string)breakpoints["data"][0]["fileName"]);
                    Assert.Equal(3, (int)breakpoints["data"][0]["breakDatas"][0]["line"]);
                    Assert.Equal((int)DebugEventType.S2C_RUN, (int)Read(reader)["event"]);
                    // The desc and the port part of addr reach the callback's ThreadInfo.
                    Assert.Equal(("Main", "50000"), (ui.Thread.desc, ui.Thread.addr));

                    // It stops at the breakpoint: the debugger asks for the frame's variables.
                    Send(stream, "{\"event\":2,\"data\":{\"stack\":[{\"currentline\":3,\"src\":\"Main.lua\"}],\"elasped\":0.5}}");
                    // The stop (event 2) makes the service ask for variables of type 1.
                    var reqVar = Read(reader);
                    Assert.Equal((int)DebugEventType.S2C_ReqVar, (int)reqVar["event"]);
                    Assert.Equal(1, (int)reqVar["data"]["type"]);
                    // Wait returns false on timeout, which fails the assert instead of blocking.
                    Assert.True(ui.Hit.Wait(10000));
                    Assert.Equal(3, LuaDebuggerService.CurrentBreakPoint.stacks[0].currentline);

                    // Step over goes to the stopped state's session and clears the stop shown.
                    service.StepOver();
                    // The step-over request goes out on the same connection that reported the
                    // stop.
                    Assert.Equal((int)DebugEventType.S2C_NextRequest, (int)Read(reader)["event"]);
                    Assert.Null(LuaDebuggerService.CurrentBreakPoint);
                }
            }
            finally
            {
                // Detach runs in finally so the singleton service is released for later tests even
                // when an assert fails.
                service.Detach();
            }
        }
    }
}
