// Stand-in for the native NC parse core: the pipeline/worker library that TaskEngine.lua and
// TrackEngine.lua load as the Lua module "ParseCore" (a device-side library, not rebuilt here).
// A worker takes a program (file or memory) and, once started, goes through its blocks one by one
// over the lines from-to that start gives (0: from the first / to the last)
// (BlockTime each; G04 P/X dwells; M30/M02 ends it), reporting Start, Paused/Resumed and Stopped
// in its up-buffer as NcCode.Notify entries, and each block it executes as an entry of code None with
// the block's size at byte 8 and its line number at byte 16 (the executed-line record MCAuto reads). On a V6 controller it follows the channel's NC command
// issuer, whose switch area the task script hands over in __setting.CmdBroker.NccmdIssuerSW: a STOP
// there ends the run (reason 4), an ABORT aborts it (reason 3), a PAUSE pauses it until RUN. A track
// worker puts TrackNodes in its output instead, at once, moving nothing: one (first) at the axes' positions,
// one (step) per block at the block's end point (the moves below), and a last one.
// A machining run (not a simulation) moves the channel's axes (channel axis i is core axis i): a block of
// G00-G03 with X/Y/Z (absolute; axes 0-2), I/J (arc centre from the start, XY plane) or R and F (mm/min), or a
// parser call %%Parser.MoveTo/CwTo/CcwTo{[axis] = position, ..., R = r, FF = feed} (the first two axes are the
// arc's plane; blocks also split at a literal "\n"), runs from the axes' positions to its end point, straight
// or on the arc, in the time its feed gives (G00 and MoveTo at RapidFeed) at the rapid (G00, MoveTo) or cutting feed
// override in % (the NC issuer's switch area's G00Frp/GxxFrp on V6, else the worker's own, which the SetG00Frp/SetGXXFrp
// hooks set; 0 holds the move); every 2 ms the step's displacements go
// to the motion core (110 CoreMotion), which passes them through its adjuster. It parses no G-code beyond that.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;
using LuaNet;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    public static unsafe class NativeParseCore
    {
        /// <summary>Time one block takes.</summary>
        public static TimeSpan BlockTime { get; set; } = TimeSpan.FromMilliseconds(10);

        /// <summary>Feed (mm/min) of G00 and MoveTo, and of moves with no feed given.</summary>
        public static double RapidFeed { get; set; } = 10000;

        private delegate int LuaCFunction(IntPtr luaState);

        private static readonly ConcurrentDictionary<IntPtr, Worker> workers = new ConcurrentDictionary<IntPtr, Worker>();
        private static readonly List<Delegate> keep = new List<Delegate>();
        private static readonly Dictionary<string, LuaCFunction> module = new Dictionary<string, LuaCFunction>
        {
            { "create", Create },
            { "delete", L => Call(L, w => { w.End(3); workers.TryRemove(w.Handle, out _); return true; }) },
            { "pointers", Pointers },
            { "load", L => Call(L, w => w.Load(File.Exists(CLuaDLL.ToLString(L, 2)) ? File.ReadAllText(CLuaDLL.ToLString(L, 2)) : null)) },
            { "loadmemory", L => Call(L, w => w.Load(CLuaDLL.ToLString(L, 2))) },
            { "unload", L => Call(L, w => w.Load(null) || true) },
            { "initialize", L => Call(L, w => { w.PeLua = CLuaDLL.ToPointer(L, 2); return true; }) },
            { "start", L => Call(L, w => w.Start((int)CLuaDLL.ToNumber(L, 2), (int)CLuaDLL.ToNumber(L, 3), (int)CLuaDLL.ToNumber(L, 4))) },
            { "abort", L => Call(L, w => { w.End(3); return true; }) },
            { "isidle", L => Call(L, w => !w.Running) },
        };
        private static readonly LuaCFunction open = Open;

        // Hooks handed out through "pointers" (the names ParseEngineProxy binds).
        private static readonly ReadUpNcCodeDele readUpNcCode = Read;
        private static readonly PipeLineIsIdleDele isIdle = p => !Find(p)?.Running ?? true;
        private static readonly PEDiagnosis diagnosis = Diagnose;
        private static readonly NativeFree nativeFree = w => { };
        private static readonly GetState getState = w => Find(w)?.Running == true ? 1 : 0;
        private static readonly ReadUpNcCodeDele readNcCode = ReadNode;
        private static readonly TrackEngine.ClearUp clear = w => { TrackNode node; while (Find(w)?.Nodes.TryDequeue(out node) == true) { } return true; };
        private static readonly GetFrpDele getG00Frp = (IntPtr w, ref double v) => { Worker worker = Find(w); v = worker?.Frp(true) ?? 0; return worker != null; };
        private static readonly GetFrpDele getGXXFrp = (IntPtr w, ref double v) => { Worker worker = Find(w); v = worker?.Frp(false) ?? 0; return worker != null; };
        private static readonly SetFrpDele setG00Frp = (w, v) => { Worker worker = Find(w); if (worker != null) worker.G00Frp = v; return worker != null; };
        private static readonly SetFrpDele setGXXFrp = (w, v) => { Worker worker = Find(w); if (worker != null) worker.GXXFrp = v; return worker != null; };

        /// <summary>Makes the module loadable with require "ParseCore" in the given state.</summary>
        public static void Register(IntPtr luaState)
        {
            CLuaDLL.GetGlobal(luaState, "package");
            CLuaDLL.GetField(luaState, -1, "preload");
            CLuaDLL.LuaPushCClosure(luaState, Pointer(open), 0);
            CLuaDLL.SetField(luaState, -2, "ParseCore");
            CLuaDLL.Pop(luaState, 2);
        }

        private static IntPtr Pointer(Delegate function)
        {
            lock (keep)
            {
                keep.Add(function);
            }
            return Marshal.GetFunctionPointerForDelegate(function);
        }

        private static int Open(IntPtr L)
        {
            CLuaDLL.NewTable(L);
            foreach (var item in module)
            {
                CLuaDLL.LuaPushCClosure(L, Pointer(item.Value), 0);
                CLuaDLL.SetField(L, -2, item.Key);
            }
            return 1;
        }

        private static Worker Find(IntPtr handle)
        {
            Worker worker;
            return workers.TryGetValue(handle, out worker) ? worker : null;
        }

        /// <summary>Runs a worker function (worker in slot 1) and returns its result as a boolean.</summary>
        private static int Call(IntPtr L, Func<Worker, bool> function)
        {
            Worker worker = Find(CLuaDLL.ToPointer(L, 1));
            bool result;
            try
            {
                result = worker != null && function(worker);
            }
            catch (Exception)
            {
                result = false;
            }
            CLuaDLL.PushBoolean(L, result);
            return 1;
        }

        /// <summary>create(kind): a pipeline and its (only) worker; kind "track" makes a track worker.</summary>
        private static int Create(IntPtr L)
        {
            var worker = new Worker(CLuaDLL.ToLString(L, 1) == "track");
            workers[worker.Handle] = worker;
            workers[worker.Pipeline] = worker;
            CLuaDLL.LuaPushLightUserData(L, worker.Pipeline);
            CLuaDLL.LuaPushLightUserData(L, worker.Handle);
            return 2;
        }

        private static int Pointers(IntPtr L)
        {
            var hooks = new Dictionary<string, Delegate>
            {
                { "ReadUpNcCode", readUpNcCode }, { "IsIdle", isIdle }, { "Diagnosis", diagnosis },
                { "NativeFree", nativeFree }, { "GetState", getState }, { "ReadNcCode", readNcCode }, { "Clear", clear },
                { "GetG00Frp", getG00Frp }, { "GetGXXFrp", getGXXFrp }, { "SetG00Frp", setG00Frp }, { "SetGXXFrp", setGXXFrp },
            };
            CLuaDLL.NewTable(L);
            foreach (var hook in hooks)
            {
                CLuaDLL.LuaPushLightUserData(L, Pointer(hook.Value));
                CLuaDLL.SetField(L, -2, hook.Key);
            }
            return 1;
        }

        private static IntPtr Read(IntPtr handle)
        {
            Worker worker = Find(handle);
            KeyValuePair<NcNotify, int> entry;
            if (worker == null || !worker.Up.TryDequeue(out entry))
            {
                return IntPtr.Zero;
            }
            *(NcNotify*)worker.Entry = entry.Key;
            *(int*)(worker.Entry + 16) = entry.Value;
            return worker.Entry;
        }

        private static IntPtr ReadNode(IntPtr handle)
        {
            Worker worker = Find(handle);
            TrackNode node;
            if (worker == null || !worker.Nodes.TryDequeue(out node))
            {
                return IntPtr.Zero;
            }
            *(TrackNode*)worker.Entry = node;
            return worker.Entry;
        }

        private static void Diagnose(IntPtr handle, ref PEDSC dsc)
        {
            Worker worker = Find(handle);
            dsc.NumofWorker = 1;
            dsc.ThreadState = worker?.Running == true ? 1 : 0;
            dsc.CurWorkerIndex = worker?.Block ?? 0;
        }

        private sealed class Worker
        {
            private readonly bool track;
            private readonly object sync = new object();
            private string[] blocks;
            private Thread thread;
            private int endReason = -1;
            private int first, last;
            private bool paused;
            private double[] position;
            private int motion;
            private double feed;
            private NccmdIssuer_SW* sw;

            /// <summary>The rapid and cutting feed overrides (%) of a run with no NC issuer switch area.</summary>
            public double G00Frp = 100, GXXFrp = 100;

            /// <summary>The rapid or cutting feed override (%) in force: the switch area's (V6), else the worker's.</summary>
            public double Frp(bool rapid) => sw != null ? (rapid ? sw->G00Frp : sw->GxxFrp) : rapid ? G00Frp : GXXFrp;

            public Worker(bool track)
            {
                this.track = track;
                Handle = Marshal.AllocHGlobal(Math.Max(20, sizeof(TrackNode)));
                Pipeline = Marshal.AllocHGlobal(1);
                Entry = Handle;
            }

            public IntPtr Handle { get; }
            public IntPtr Pipeline { get; }
            public IntPtr Entry { get; }
            public IntPtr PeLua { get; set; }
            public bool Running { get; private set; }
            public int Block { get; private set; }
            public ConcurrentQueue<KeyValuePair<NcNotify, int>> Up { get; } = new ConcurrentQueue<KeyValuePair<NcNotify, int>>();
            public ConcurrentQueue<TrackNode> Nodes { get; } = new ConcurrentQueue<TrackNode>();

            public bool Load(string code)
            {
                lock (sync)
                {
                    if (Running)
                    {
                        return false;
                    }
                    blocks = code?.Split(new[] { "\r\n", "\n", "\\n" }, StringSplitOptions.None);
                    return code != null;
                }
            }

            /// <summary>Starts a run over the lines from-to (0: the first / the last).</summary>
            public bool Start(int type, int from, int to)
            {
                lock (sync)
                {
                    if (Running || blocks == null)
                    {
                        return false;
                    }
                    Running = true;
                    endReason = -1;
                    first = Math.Max(from, 1) - 1;
                    last = to > 0 ? Math.Min(to, blocks.Length) : blocks.Length;
                    int* issuerState = IssuerState();
                    bool moves = !track && type != (int)TaskType.Simulation;
                    thread = new Thread(() => Run(issuerState, moves)) { IsBackground = true, Name = "ParseCore" };
                    thread.Start();
                    return true;
                }
            }

            /// <summary>Ends a run with the given Stopped reason (no-op when idle).</summary>
            public void End(int reason)
            {
                Thread running;
                lock (sync)
                {
                    if (!Running)
                    {
                        return;
                    }
                    endReason = reason;
                    running = thread;
                }
                if (running != Thread.CurrentThread)
                {
                    running.Join();
                }
            }

            /// <summary>The NC issuer's state word of the V6 switch area the script put in __setting, or null.</summary>
            private int* IssuerState()
            {
                if (track || PeLua == IntPtr.Zero)
                {
                    return null;
                }
                CLuaDLL.GetGlobal(PeLua, "__setting");
                double address = 0;
                if (CLuaDLL.IsTable(PeLua, -1))
                {
                    CLuaDLL.GetField(PeLua, -1, "CmdBroker");
                    if (CLuaDLL.IsTable(PeLua, -1))
                    {
                        CLuaDLL.GetField(PeLua, -1, "NccmdIssuerSW");
                        address = CLuaDLL.ToNumber(PeLua, -1);
                        CLuaDLL.Pop(PeLua, 1);
                    }
                    CLuaDLL.Pop(PeLua, 1);
                }
                CLuaDLL.Pop(PeLua, 1);
                sw = (NccmdIssuer_SW*)(long)address;
                return sw == null ? null : sw->NccmdIssuerState;
            }

            private void Notify(Notify message, int reason = 0)
            {
                Up.Enqueue(new KeyValuePair<NcNotify, int>(new NcNotify { Code = (int)NcCode.Notify, MsgId = (int)message, Reason = reason }, 0));
            }

            private void Run(int* issuerState, bool moves)
            {
                int reason = 0;
                paused = false;
                motion = 0;
                feed = 0;
                try
                {
                    position = moves || track ? CoreMotion.Positions() : new double[0];
                }
                catch (Exception)
                {
                    // No motion core in this process: the run moves nothing.
                    position = new double[0];
                }
                if (!track)
                {
                    Notify(Protocol.Notify.Start);
                }
                else
                {
                    Nodes.Enqueue(Node(GType.first | GType.step, 0));
                }
                for (Block = first; Block < last; Block++)
                {
                    string block = Regex.Replace(blocks[Block], @"\(.*?\)|;.*$", string.Empty).Trim().ToUpperInvariant();
                    if (block.Length == 0)
                    {
                        continue;
                    }
                    if (track)
                    {
                        Move(block, null);
                        Nodes.Enqueue(Node(GType.step, Block + 1));
                        continue;
                    }
                    Up.Enqueue(new KeyValuePair<NcNotify, int>(new NcNotify { Code = (int)NcCode.None, Reason = block.Length }, Block + 1));
                    Match dwell = Regex.Match(block, @"\bG0?4\b.*?[PX]\s*([\d.]+)");
                    reason = dwell.Success ? -1 : Move(block, issuerState);
                    if (reason >= 0)
                    {
                        break;
                    }
                    DateTime until = DateTime.UtcNow + BlockTime + (dwell.Success ? TimeSpan.FromSeconds(double.Parse(dwell.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)) : TimeSpan.Zero);
                    reason = Wait(until, issuerState);
                    if (reason >= 0 || Regex.IsMatch(block, @"\bM0?(30|2)\b"))
                    {
                        break;
                    }
                }
                lock (sync)
                {
                    Running = false;
                }
                if (track)
                {
                    Nodes.Enqueue(new TrackNode { Gtype = GType.last });
                }
                else
                {
                    Notify(Protocol.Notify.Stopped, Math.Max(reason, 0));
                }
            }

            /// <summary>A track node at the current position.</summary>
            private TrackNode Node(GType type, int line)
            {
                var node = new TrackNode { Gtype = type, LineNumber = line };
                node.Position.NumofAxis = Math.Min(position.Length, 16);
                for (int i = 0; i < node.Position.NumofAxis; i++)
                {
                    node.Position[i] = position[i];
                }
                return node;
            }

            /// <summary>Waits until the block is done; the Stopped reason when the run must end first, else -1.</summary>
            private int Wait(DateTime until, int* issuerState)
            {
                int reason = -1;
                while ((paused || DateTime.UtcNow < until) && (reason = Hold(issuerState)) < 0)
                {
                }
                return reason;
            }

            /// <summary>One 2 ms step of a run: follows the issuer's state (pause, resume); the Stopped reason when the run must end, else -1.</summary>
            private int Hold(int* issuerState)
            {
                if (endReason >= 0)
                {
                    return endReason;
                }
                int state = issuerState == null ? (int)STATE.RUN : *issuerState;
                if (state == (int)STATE.STOP || state == (int)STATE.ABORT)
                {
                    return state == (int)STATE.STOP ? 4 : 3;
                }
                if ((state == (int)STATE.PAUSE) != paused)
                {
                    paused = !paused;
                    Notify(paused ? Protocol.Notify.Paused : Protocol.Notify.Resumed);
                }
                Thread.Sleep(2);
                return -1;
            }

            /// <summary>Runs the block's move (if any) to its end; the Stopped reason when the run must end first, else -1.</summary>
            private int Move(string block, int* issuerState)
            {
                var target = new Dictionary<int, double>();
                double i = 0, j = 0, r = 0;
                Match call = Regex.Match(block, @"^%%PARSER\.(MOVETO|CWTO|CCWTO)\s*\{(.*)\}");
                string words = call.Success ? call.Groups[2].Value : block;
                if (call.Success)
                {
                    motion = call.Groups[1].Value == "MOVETO" ? 0 : call.Groups[1].Value == "CWTO" ? 2 : 3;
                }
                foreach (Match word in Regex.Matches(words, call.Success ? @"(\[(\d+)\]|\w+)\s*=\s*(-?[\d.]+(?:E[-+]?\d+)?)" : @"()([GXYZIJRF])\s*(-?[\d.]+)"))
                {
                    double value = double.Parse(word.Groups[3].Value, CultureInfo.InvariantCulture);
                    string key = call.Success ? word.Groups[1].Value : word.Groups[2].Value;
                    if (call.Success && word.Groups[2].Success)
                    {
                        target[int.Parse(word.Groups[2].Value)] = value;
                    }
                    else if (key == "G" && value <= 3 && value == Math.Floor(value))
                    {
                        motion = (int)value;
                    }
                    else if (key.Length == 1 && "XYZ".Contains(key))
                    {
                        target["XYZ".IndexOf(key, StringComparison.Ordinal)] = value;
                    }
                    else if (key == "I" || key == "J" || key == "R")
                    {
                        i = key == "I" ? value : i;
                        j = key == "J" ? value : j;
                        r = key == "R" ? value : r;
                    }
                    else if (key == "F" || key == "FF")
                    {
                        feed = value;
                    }
                }
                if (target.Count == 0 || target.Keys.Any(axis => axis >= position.Length))
                {
                    return -1;
                }
                double[] start = (double[])position.Clone(), end = (double[])position.Clone();
                foreach (var pair in target)
                {
                    end[pair.Key] = pair.Value;
                }
                // The arc's plane: XY, or the first two axes of a parser call.
                int[] plane = call.Success ? target.Keys.Take(2).ToArray() : new[] { 0, 1 };
                double cx = 0, cy = 0, radius = 0, angle = 0, sweep = 0;
                bool arc = motion >= 2 && plane.Length == 2;
                if (arc)
                {
                    double sx = start[plane[0]], sy = start[plane[1]], dx = end[plane[0]] - sx, dy = end[plane[1]] - sy, d = Math.Sqrt(dx * dx + dy * dy);
                    // R: the centre is left of the chord for a counter-clockwise arc (right for clockwise), the other side for R < 0.
                    double h = r == 0 || d == 0 ? 0 : Math.Sqrt(Math.Max(0, r * r - d * d / 4)) / d * Math.Sign(r) * (motion == 3 ? 1 : -1);
                    cx = r == 0 ? sx + i : sx + dx / 2 - dy * h;
                    cy = r == 0 ? sy + j : sy + dy / 2 + dx * h;
                    radius = Math.Sqrt((sx - cx) * (sx - cx) + (sy - cy) * (sy - cy));
                    angle = Math.Atan2(sy - cy, sx - cx);
                    sweep = Math.Atan2(end[plane[1]] - cy, end[plane[0]] - cx) - angle;
                    while (motion == 3 && sweep <= 1e-9)
                    {
                        sweep += 2 * Math.PI;
                    }
                    while (motion == 2 && sweep >= -1e-9)
                    {
                        sweep -= 2 * Math.PI;
                    }
                    arc = r == 0 || d > 0;
                }
                double length = Math.Sqrt(Enumerable.Range(0, end.Length).Where(axis => !arc || !plane.Contains(axis)).Sum(axis => (end[axis] - start[axis]) * (end[axis] - start[axis]))
                    + (arc ? sweep * radius * sweep * radius : 0));
                double time = track ? 0 : length / ((motion == 0 || feed <= 0 ? RapidFeed : feed) / 60), done = 0, last = 0;
                Stopwatch clock = Stopwatch.StartNew();
                while (true)
                {
                    double u = time > 0 ? done / time : 1;
                    double[] point = u >= 1 ? end : start.Select((p, axis) => p + (end[axis] - p) * u).ToArray();
                    if (arc && u < 1)
                    {
                        point[plane[0]] = cx + radius * Math.Cos(angle + sweep * u);
                        point[plane[1]] = cy + radius * Math.Sin(angle + sweep * u);
                    }
                    double[] step = point.Select((p, axis) => p - position[axis]).ToArray();
                    position = point;
                    if (!track && step.Any(d => d != 0))
                    {
                        CoreMotion.Move(step);
                    }
                    if (u >= 1)
                    {
                        return -1;
                    }
                    int reason = Hold(issuerState);
                    if (reason >= 0)
                    {
                        return reason;
                    }
                    double now = clock.Elapsed.TotalSeconds;
                    done = paused ? done : Math.Min(time, done + (now - last) * Frp(motion == 0) / 100);
                    last = now;
                }
            }
        }
    }
}
