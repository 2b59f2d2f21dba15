using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Editor;
using ICSharpCode.SharpDevelop.Editor.Bookmarks;
using NetCoreServer;

namespace ZuaEditor
{
    /// <summary>
    /// The debug server: every Lua state started with the debug string (MelroRix -z) connects to it and gets a
    /// DebugSession that reports to the callback.
    /// </summary>
    public class DebugServer : TcpServer
    {
        private readonly IDebugCallback callback;

        public DebugServer(IPAddress address, int port, IDebugCallback callback) : base(address, port)
        {
            this.callback = callback;
        }

        protected override TcpSession CreateSession()
        {
            return new DebugSession(this, callback);
        }

        protected override void OnDisconnected(TcpSession session)
        {
            callback?.OnClientDetach(session.Id);
        }
    }

    /// <summary>
    /// The Lua debugger of the Zua editor: listens for the debugged program's Lua states on this machine, keeps the
    /// stop (breakpoint or step) being shown, and sends continue/step/variable requests to its session.
    /// </summary>
    public class LuaDebuggerService
    {
        /// <summary>Property of the debug port (default 8818) that the debugged program's Debugger.Start connects to.</summary>
        public const string DebugPortProperty = "ZuaEditor.DebugPort";

        private static LuaDebuggerService instance;
        private DebugServer server;
        private CurrentLineBookmark currentLineMarker;

        public static LuaDebuggerService Instance => instance ?? (instance = new LuaDebuggerService());

        /// <summary>The stop being shown and its top frame (set by the callback on a hit).</summary>
        public static HitBreakPointInfo CurrentBreakPoint { get; set; }
        public static StackInfo CurrentStack { get; set; }

        /// <summary>Raised before and after the editor moves to a new stop.</summary>
        public static event Action OnStepping;
        public static event Action OnStepped;
        /// <summary>Raised when threads, variables or watches changed (the debugger pads re-read them).</summary>
        public static event Action PadsRefreshing;

        public static void Stepping() => OnStepping?.Invoke();
        public static void Stepped() => OnStepped?.Invoke();
        public static void RefreshPads() => PadsRefreshing?.Invoke();

        /// <summary>The UI callback the sessions report to.</summary>
        internal IDebugCallback Callback { get; set; } = new DebugCallback();

        /// <summary>The debugged program, if the debugger was attached to one.</summary>
        public Process process { get; private set; }

        public bool IsAttached => server != null;

        /// <summary>The endpoint listened on (port 0 gives a free one).</summary>
        public IPEndPoint Endpoint => server?.Endpoint;

        /// <summary>Listens on this machine's port for the debugged program's Lua states.</summary>
        public void Attach(Process debuggedProcess, int port)
        {
            Detach();
            process = debuggedProcess;
            server = new DebugServer(IPAddress.Loopback, port, Callback);
            server.Start();
        }

        public void Detach()
        {
            var s = server;
            server = null;
            process = null;
            s?.Stop();
            CurrentBreakPoint = null;
            CurrentStack = null;
            RemoveCurrentLineMarker();
        }

        private DebugSession CurrentSession =>
            CurrentBreakPoint == null ? null : server?.FindSession(CurrentBreakPoint.sId) as DebugSession;

        /// <summary>Lets the stopped Lua state run on; the next queued stop, if any, becomes the current one.</summary>
        public void Continue() => Resume(s => s.Send_S2C_Continue());
        public void StepOver() => Resume(s => s.Send_S2C_NextRequest());
        public void StepInto() => Resume(s => s.Send_S2C_StepInRequest());
        public void StepOut() => Resume(s => s.Send_S2C_StepOutRequest());

        private void Resume(Action<DebugSession> send)
        {
            var session = CurrentSession;
            if (session == null)
                return;
            RemoveCurrentLineMarker();
            CurrentBreakPoint = null;
            CurrentStack = null;
            var callback = Callback as DebugCallback;
            if (callback != null)
            {
                callback.curInfo = null;
                if (callback.hitQueue.Count > 0)
                    callback.OnHitBreakPoint(callback.hitQueue.Dequeue());
            }
            send(session);
            RefreshPads();
        }

        /// <summary>Asks the stopped state for a watch (value null) or sets it (value given).</summary>
        public void SetWatchVar(string key, string value)
        {
            var session = CurrentSession;
            if (session == null)
                return;
            if (value == null)
                session.Send_S2C_ReqVer(0, key);
            else
                session.Send_S2C_ReqVer(0, key, value);
        }

        /// <summary>Opens the file at the line and marks it as the line where the debugger stopped.</summary>
        public void JumpToCurrentLine(string fileName, int line)
        {
            var view = FileService.OpenFile(fileName);
            (view?.GetService(typeof(ITextEditor)) as ITextEditor)?.JumpTo(line, 1);
            currentLineMarker = new CurrentLineBookmark(fileName, line);
            SD.BookmarkManager.AddMark(currentLineMarker);
        }

        public void RemoveCurrentLineMarker()
        {
            if (currentLineMarker != null)
            {
                SD.BookmarkManager.RemoveMark(currentLineMarker);
                currentLineMarker = null;
            }
        }
    }

    /// <summary>Debug menu: listen for the debugged program on the port of the property ZuaEditor.DebugPort.</summary>
    public class AttachDebuggerCommand : AbstractMenuCommand
    {
        public override void Run() => LuaDebuggerService.Instance.Attach(null, PropertyService.Get(LuaDebuggerService.DebugPortProperty, 8818));
    }

    public class DetachDebuggerCommand : AbstractMenuCommand
    {
        public override void Run() => LuaDebuggerService.Instance.Detach();
    }

    public class ContinueDebugCommand : AbstractMenuCommand
    {
        public override void Run() => LuaDebuggerService.Instance.Continue();
    }

    public class StepOverDebugCommand : AbstractMenuCommand
    {
        public override void Run() => LuaDebuggerService.Instance.StepOver();
    }

    public class StepIntoDebugCommand : AbstractMenuCommand
    {
        public override void Run() => LuaDebuggerService.Instance.StepInto();
    }

    public class StepOutDebugCommand : AbstractMenuCommand
    {
        public override void Run() => LuaDebuggerService.Instance.StepOut();
    }
}
