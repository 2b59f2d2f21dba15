// Stand-in for the native DistributeImp.dll (the maker's redistribution hook, not shipped), in managed code.
// Initiate reads the Lua table Distribute ([source axis] = {[0] = destination, ...}, sources 0..8, up to
// nine destinations each); the adjust hook handed to MCC copies, for every group switched on, the
// source axis's displacement of each command to its destination axes.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.MotionControl.Core;
using LuaNet;

namespace Distribute
{
    static partial class NativeMethods
    {
        /// <summary>
        /// Bounds both the source indices read (0..8) and the destination slots read per source
        /// ([0]..[8]).
        /// </summary>
        const int MaxEntries = 9;

        static readonly object sync = new object();
        /// <summary>
        /// Parallel lists: switches[g] belongs to groups[g], and both are cleared and refilled
        /// together so their counts stay equal; the switch setters and Adjust index by position in
        /// the list, not by source axis.
        /// </summary>
        static readonly List<int[]> groups = new List<int[]>();
        static readonly List<bool> switches = new List<bool>();
        static AdjustNccmdDelg adjust;
        static IntPtr adjustPointer;

        /// <summary>Groups in the order of the table's sources: element 0 is the source, the rest its destinations.</summary>
        internal static partial bool Initiate(IntPtr lua)
        {
            lock (sync)
            {
                groups.Clear();
                switches.Clear();
                CLuaDLL.GetGlobal(lua, "Distribute");
                bool found = CLuaDLL.IsTable(lua, -1);
                // If the global is missing, found stays false, so no groups are read and false is
                // returned.
                for (int i = 0; found && i < MaxEntries; i++)
                {
                    CLuaDLL.LuaRawGetI(lua, -1, i);
                    if (CLuaDLL.IsTable(lua, -1))
                    {
                        var group = new List<int> { i };
                        for (int j = 0; j < MaxEntries; j++)
                        {
                            // Destinations are read from slot 0 upward and reading stops at the
                            // first non-number, so {[0]=3,[1]=4,[3]=5} under source i gives the
                            // group {i,3,4}; the value is popped either way to keep the stack
                            // balanced.
                            CLuaDLL.LuaRawGetI(lua, -1, j);
                            bool isNumber = CLuaDLL.IsNumber(lua, -1);
                            if (isNumber)
                                group.Add((int)CLuaDLL.ToNumber(lua, -1));
                            CLuaDLL.Pop(lua, 1);
                            if (!isNumber)
                                break;
                        }
                        groups.Add(group.ToArray());
                        // Every group starts switched off, so Adjust copies nothing until
                        // SetSwitchSingle or SetSwitchAll enables it.
                        switches.Add(false);
                    }
                    CLuaDLL.Pop(lua, 1);
                }
                // Pops the value pushed by GetGlobal, leaving the Lua stack as it was on entry.
                CLuaDLL.Pop(lua, 1);
                return found;
            }
        }

        internal static partial IntPtr GetAdjust()
        {
            lock (sync)
            {
                if (adjustPointer == IntPtr.Zero)
                {
                    // The delegate is kept in a static field so the garbage collector cannot
                    // reclaim it while native code holds its function pointer; the pointer is
                    // created once and then reused.
                    unsafe { adjust = Adjust; }
                    adjustPointer = Marshal.GetFunctionPointerForDelegate(adjust);
                }
                return adjustPointer;
            }
        }

        internal static partial void SetSwitchSingle(bool enable, int group)
        {
            lock (sync)
            {
                // Out-of-range positions are ignored; group is a position in table order, so with
                // only sources 1 and 4 present, group 1 means source 4.
                if (group >= 0 && group < switches.Count)
                    switches[group] = enable;
            }
        }

        internal static partial void SetSwitchAll(bool enable)
        {
            lock (sync)
            {
                for (int i = 0; i < switches.Count; i++)
                    switches[i] = enable;
            }
        }

        static unsafe void Adjust(NCCMD_MCC* cmd, int numofaxis)
        {
            if (cmd == null || cmd->Displacement == null)
                return;
            lock (sync)
            {
                for (int g = 0; g < groups.Count; g++)
                {
                    int[] group = groups[g];
                    // A source at or beyond the command's axis count skips the whole group, while
                    // out-of-range destinations are skipped one by one.
                    if (!switches[g] || group[0] >= numofaxis)
                        continue;
                    for (int k = 1; k < group.Length; k++)
                    {
                        if (group[k] >= 0 && group[k] < numofaxis)
                            cmd->Displacement[group[k]] = cmd->Displacement[group[0]];
                    }
                }
            }
        }
    }
}
