// Stand-in for the native NC parse core: the pipeline/worker library that TaskEngine.lua and
// TrackEngine.lua load as the Lua module "ParseCore" (a device-side library, not rebuilt here).
// A worker takes a program (file or memory) and, once started, goes through its blocks one by one
// (BlockTime each; G04 P/X dwells; M30/M02 ends it), reporting Start, Paused/Resumed and Stopped
// in its up-buffer as NcCode.Notify entries, and each block it executes as an entry of code None with
// the block's size at byte 8 and its line number at byte 16 (the executed-line record MCAuto reads). On a V6 controller it follows the channel's NC command
// issuer, whose switch area the task script hands over in __setting.CmdBroker.NccmdIssuerSW: a STOP
// there ends the run (reason 4), an ABORT aborts it (reason 3), a PAUSE pauses it until RUN. A track
// worker puts one TrackNode per block (first, step ..., last) in its output instead.
// It parses no G-code beyond that and plans no motion.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Protocol;
using LuaNet;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    public static unsafe class NativeParseCore
    {
        /// <summary>Time one block takes.</summary>
        public static TimeSpan BlockTime { get; set; } = TimeSpan.FromMilliseconds(10);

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
            { "start", L => Call(L, w => w.Start((int)CLuaDLL.ToNumber(L, 2))) },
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
                    blocks = code?.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
                    return code != null;
                }
            }

            public bool Start(int type)
            {
                lock (sync)
                {
                    if (Running || blocks == null)
                    {
                        return false;
                    }
                    Running = true;
                    endReason = -1;
                    int* issuerState = IssuerState();
                    thread = new Thread(() => Run(issuerState)) { IsBackground = true, Name = "ParseCore" };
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
                NccmdIssuer_SW* sw = (NccmdIssuer_SW*)(long)address;
                return sw == null ? null : sw->NccmdIssuerState;
            }

            private void Notify(Notify message, int reason = 0)
            {
                Up.Enqueue(new KeyValuePair<NcNotify, int>(new NcNotify { Code = (int)NcCode.Notify, MsgId = (int)message, Reason = reason }, 0));
            }

            private void Run(int* issuerState)
            {
                int reason = 0;
                if (!track)
                {
                    Notify(Protocol.Notify.Start);
                }
                for (Block = 0; Block < blocks.Length; Block++)
                {
                    string block = Regex.Replace(blocks[Block], @"\(.*?\)|;.*$", string.Empty).Trim().ToUpperInvariant();
                    if (block.Length == 0)
                    {
                        continue;
                    }
                    if (track)
                    {
                        Nodes.Enqueue(new TrackNode { Gtype = GType.step | (Block == 0 ? GType.first : GType.none), LineNumber = Block + 1 });
                        continue;
                    }
                    Up.Enqueue(new KeyValuePair<NcNotify, int>(new NcNotify { Code = (int)NcCode.None, Reason = block.Length }, Block + 1));
                    Match dwell = Regex.Match(block, @"\bG0?4\b.*?[PX]\s*([\d.]+)");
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

            /// <summary>Waits until the block is done; the Stopped reason when the run must end first, else -1.</summary>
            private int Wait(DateTime until, int* issuerState)
            {
                bool paused = false;
                while (paused || DateTime.UtcNow < until)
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
                }
                return -1;
            }
        }
    }
}
