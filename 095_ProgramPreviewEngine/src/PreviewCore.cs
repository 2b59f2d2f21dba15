// Stand-in for the native program preview library (the PE pipeline that PE/PreviewEngine.lua loads as the
// Lua module "PreviewCore"; a device-side library, not rebuilt here). A worker takes a G-code program
// (file or memory) and, once started, yields its path as segment records: Begin, then MoveTo (G0),
// LineTo (G1), CwArcTo (G2) and CcwArcTo (G3, centre from I/J/K) in X/Y/Z, G90/G91 modal, then End
// (at the program's end or M30/M02). Comments ( ) and ; are skipped; other words are ignored.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using LuaNet;

namespace ProgramPreviewEngine
{
    /// <summary>
    /// Lua module that parses a G-code program into a queue of segment records for each worker and
    /// hands them out one at a time through a native function pointer. Lua calls create for a
    /// handle, load or loadmemory to set the program, then start to fill the queue; ReadNcCode then
    /// drains the queue, writing each record into the worker's own unmanaged block.
    /// </summary>
    internal static unsafe class PreviewCore
    {
        /// <summary>
        /// The shape Lua expects of a C function: it receives the state and returns how many
        /// results it pushed.
        /// </summary>
        private delegate int LuaCFunction(IntPtr luaState);

        /// <summary>
        /// Keyed by each worker's unmanaged block, which is also the handle given to Lua.
        /// </summary>
        private static readonly ConcurrentDictionary<IntPtr, Worker> workers = new ConcurrentDictionary<IntPtr, Worker>();
        /// <summary>
        /// Every delegate whose function pointer is handed out is held here, so the garbage
        /// collector cannot collect it while native code keeps the pointer. Entries are only added:
        /// each Open adds one per module function.
        /// </summary>
        private static readonly List<Delegate> keep = new List<Delegate>();
        private static readonly ReadUpNcCodeDele readNcCode = Read;
        private static readonly LuaCFunction open = Open;
        /// <summary>
        /// Every entry except create and pointers takes the worker handle as argument 1 through
        /// Call and returns one boolean. load reads the file named by argument 2; a missing file
        /// loads null, so load returns false.
        /// </summary>
        private static readonly Dictionary<string, LuaCFunction> module = new Dictionary<string, LuaCFunction>
        {
            { "create", Create },
            { "delete", L => Call(L, w => { workers.TryRemove(w.Handle, out _); return true; }) },
            { "pointers", Pointers },
            { "load", L => Call(L, w => w.Load(File.Exists(CLuaDLL.ToLString(L, 2)) ? File.ReadAllText(CLuaDLL.ToLString(L, 2)) : null)) },
            { "loadmemory", L => Call(L, w => w.Load(CLuaDLL.ToLString(L, 2))) },
            { "unload", L => Call(L, w => { w.Load(null); return true; }) },
            { "start", L => Call(L, w => w.Start()) },
            { "abort", L => Call(L, w => { while (w.Records.TryDequeue(out _)) { } return true; }) },
            { "isidle", L => Call(L, w => w.Records.IsEmpty) },
        };

        /// <summary>Makes the module loadable with require "PreviewCore" in the given state.</summary>
        public static void Register(IntPtr luaState)
        {
            // Puts the opener into package.preload so that require "PreviewCore" calls Open. The
            // stack then holds package and preload; SetField pops the closure, and Pop removes the
            // two tables.
            CLuaDLL.GetGlobal(luaState, "package");
            CLuaDLL.GetField(luaState, -1, "preload");
            CLuaDLL.LuaPushCClosure(luaState, Pointer(open), 0);
            CLuaDLL.SetField(luaState, -2, "PreviewCore");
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

        /// <summary>
        /// Builds a new table with one native closure per module entry and returns it as the single
        /// result of require.
        /// </summary>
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

        private static int Call(IntPtr L, Func<Worker, bool> function)
        {
            Worker worker;
            // An unknown handle skips the function and gives false, so each Call-based entry
            // answers with exactly one boolean.
            bool result = workers.TryGetValue(CLuaDLL.ToPointer(L, 1), out worker) && function(worker);
            CLuaDLL.PushBoolean(L, result);
            return 1;
        }

        /// <summary>create(): a pipeline and its worker.</summary>
        private static int Create(IntPtr L)
        {
            var worker = new Worker();
            workers[worker.Handle] = worker;
            // The same handle is pushed twice, as two results.
            CLuaDLL.LuaPushLightUserData(L, worker.Handle);
            CLuaDLL.LuaPushLightUserData(L, worker.Handle);
            return 2;
        }

        /// <summary>
        /// Gives Lua a table holding ReadNcCode's raw address as light userdata, for native code to
        /// call directly.
        /// </summary>
        private static int Pointers(IntPtr L)
        {
            CLuaDLL.NewTable(L);
            CLuaDLL.LuaPushLightUserData(L, Pointer(readNcCode));
            CLuaDLL.SetField(L, -2, "ReadNcCode");
            return 1;
        }

        /// <summary>ReadNcCode(worker): the next segment record (valid until the next call), or IntPtr.Zero.</summary>
        private static IntPtr Read(IntPtr handle)
        {
            Worker worker;
            Segment segment;
            // An unknown handle or an empty queue gives IntPtr.Zero.
            if (!workers.TryGetValue(handle, out worker) || !worker.Records.TryDequeue(out segment))
            {
                return IntPtr.Zero;
            }
            // Each record is written over the same worker block and that block is returned, so a
            // record is valid only until the next call. Clearing it first keeps arc fields from a
            // previous segment off a line or move.
            NcArcTo* record = (NcArcTo*)worker.Handle;
            *record = default(NcArcTo);
            record->nTag = (int)segment.Tag;
            SetPoint(&record->End, segment.End);
            // Only arcs have a centre. The radii use X and Y only, and SpiralPitch is the change
            // in Z. For example, start (10,0,0), end (0,10,2) and centre (0,0,0) give radii 10 and
            // 10 and pitch 2.
            if (segment.Center != null)
            {
                SetPoint(&record->Center, segment.Center);
                record->StartRadius = Distance(segment.Start, segment.Center);
                record->EndRadius = Distance(segment.End, segment.Center);
                record->SpiralPitch = segment.End[2] - segment.Start[2];
            }
            return worker.Handle;
        }

        private static void SetPoint(FixedDoubles* point, double[] values)
        {
            point->NumofAxis = 3;
            point->Type = AxisType.ThreeAxis;
            // Value's address is found from the struct's start with Marshal.OffsetOf. Three axes
            // are written, matching NumofAxis 3.
            double* value = (double*)((byte*)point + (int)Marshal.OffsetOf(typeof(FixedDoubles), "Value"));
            for (int i = 0; i < 3; i++)
            {
                value[i] = values[i];
            }
        }

        private static double Distance(double[] a, double[] b)
        {
            // Distance in the X-Y plane; for example, (3,4,z) to (0,0,z') gives 5.
            return Math.Sqrt((a[0] - b[0]) * (a[0] - b[0]) + (a[1] - b[1]) * (a[1] - b[1]));
        }

        private sealed class Segment
        {
            public PreviewNcCode Tag;
            public double[] Start = new double[3];
            public double[] End = new double[3];
            /// <summary>
            /// Set only for G2 and G3 segments.
            /// </summary>
            public double[] Center;
        }

        private sealed class Worker
        {
            private string program;

            /// <summary>
            /// Unmanaged block of one NcArcTo. It is both the dictionary key and the buffer that
            /// Read writes records into.
            /// </summary>
            public IntPtr Handle { get; } = Marshal.AllocHGlobal(sizeof(NcArcTo));
            public ConcurrentQueue<Segment> Records { get; } = new ConcurrentQueue<Segment>();

            /// <summary>
            /// Replaces the program; null unloads it and returns false.
            /// </summary>
            public bool Load(string code)
            {
                program = code;
                return code != null;
            }

            public bool Start()
            {
                // Refuses when nothing is loaded or when records of an earlier run are still
                // queued. abort empties the queue so that start can run again.
                if (program == null || !Records.IsEmpty)
                {
                    return false;
                }
                // Modal state for the whole program starts at the origin, in absolute mode, with
                // motion G0.
                var position = new double[3];
                bool incremental = false;
                int motion = 0;
                Records.Enqueue(new Segment { Tag = PreviewNcCode.Begin });
                foreach (string line in program.Split('\n'))
                {
                    // Removes parenthesised comments and everything after ";", then upper-cases
                    // the rest so lower-case words match. For example, "g1 x10 (cut) ; note"
                    // becomes "G1 X10  ".
                    string block = Regex.Replace(line, @"\(.*?\)|;.*$", string.Empty).ToUpperInvariant();
                    var end = (double[])position.Clone();
                    var offset = new double[3];
                    bool moved = false, finished = false;
                    // A word is a letter followed by a number, so "X-1.5" gives X and -1.5 and
                    // ".5" is accepted. A letter without a number is passed over.
                    foreach (Match word in Regex.Matches(block, @"([A-Z])\s*([-+]?\d*\.?\d+)"))
                    {
                        double value = double.Parse(word.Groups[2].Value, CultureInfo.InvariantCulture);
                        int axis = "XYZ".IndexOf(word.Groups[1].Value[0]);
                        int centre = "IJK".IndexOf(word.Groups[1].Value[0]);
                        switch (word.Groups[1].Value[0])
                        {
                            case 'G':
                                // A G value up to 3 is truncated to the motion mode, which stays
                                // for later lines that give only coordinates. Of the other G
                                // words, only 90 and 91 are used.
                                if (value <= 3) motion = (int)value;
                                else if (value == 90 || value == 91) incremental = value == 91;
                                break;
                            case 'M':
                                // M30 or M2 ends the run after this line's move is queued.
                                finished |= value == 30 || value == 2;
                                break;
                            default:
                                if (axis >= 0)
                                {
                                    // In G91 the value is added to the position at the start of
                                    // the line; otherwise it replaces it. Axes not named keep
                                    // their value. For example, at X5 in G91, X2 gives 7.
                                    end[axis] = incremental ? position[axis] + value : value;
                                    moved = true;
                                }
                                else if (centre >= 0)
                                {
                                    // I, J and K are offsets from the start point. If a line gives
                                    // none, they stay 0.
                                    offset[centre] = value;
                                }
                                break;
                        }
                    }
                    if (moved)
                    {
                        // The tag is MoveTo plus the mode, so MoveTo, LineTo, CwArcTo and CcwArcTo
                        // must follow one another in PreviewNcCode in that order.
                        var segment = new Segment { Tag = PreviewNcCode.MoveTo + motion, Start = position, End = end };
                        if (motion >= 2)
                        {
                            // For example, start (10,0,0) with I-10 J0 gives centre (0,0,0).
                            segment.Center = new[] { position[0] + offset[0], position[1] + offset[1], position[2] + offset[2] };
                        }
                        Records.Enqueue(segment);
                        // end is cloned fresh for each line, so a queued segment's arrays are
                        // never changed by later lines.
                        position = end;
                    }
                    if (finished)
                    {
                        break;
                    }
                }
                // End is queued even when no line moved, so each run yields Begin and End.
                Records.Enqueue(new Segment { Tag = PreviewNcCode.End, Start = position, End = position });
                return true;
            }
        }
    }
}
