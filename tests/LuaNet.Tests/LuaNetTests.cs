/*
 * Tests LuaNet at three levels. NLua, the facade, is checked for CLR function registration, error
 * mapping, the boot functions, table helpers that follow __original proxies and bracket paths, and
 * its reference counting. CLua, over the raw C API, is checked for pushed C functions, dotted path
 * reads and writes that leave the Lua stack as they found it, typed reads, and tables serialized
 * as Lua source. STASynchronizationContext is checked for order and for its dispatch thread.
 */
namespace LuaNet.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using LuaNet;
    using Xunit;

    public class NLuaFacadeTests
    {
        /// <summary>
        /// Add is private and marked LuaFunction; total survives between calls, so Add(2) then
        /// Add(3) returns 5.
        /// </summary>
        class Counter
        {
            int total;
            [LuaFunction]
            int Add(int k) { total += k; return total; }
        }

        [Fact]
        public void ChunkCallsLuaFunctionsAndReturnsValue()
        {
            using (var lua = new NLua())
            {
                // The tag " Test " is reached as CLR.Test, so its spaces are trimmed.
                LUA_CLR.RegistFunctionsWithTag(lua, typeof(Counter), new Counter(), " Test ");
                lua.DoString("CLR.Test.Add(2)");
                // Max(2, 5) + Abs(-1) gives 6; EQ is true for 0.1 + 0.2 and 0.3, which differ as
                // doubles, and Less is false for 1 and 1 + 1e-10, so both compare within a
                // tolerance.
                var r = lua.DoString("return CLR.Test.Add(3), CLR.Math.Max(2, 5) + CLR.Math.Abs(-1), CLR.IO.Combine('a', 'b'), CLR.Math.EQ(0.1 + 0.2, 0.3), CLR.Math.Less(1, 1 + 1e-10)");
                Assert.Equal(5L, Convert.ToInt64(r[0]));
                Assert.Equal(6.0, Convert.ToDouble(r[1]));
                Assert.Equal(Path.Combine("a", "b"), r[2]);
                Assert.Equal(true, r[3]);
                Assert.Equal(false, r[4]);
            }
        }

        [Fact]
        public void LuaErrorsSurfaceAsLuaException()
        {
            using (var lua = new NLua())
            {
                // A syntax error and a raised Lua error both surface as LuaException.
                Assert.ThrowsAny<global::NLua.Exceptions.LuaException>(() => lua.DoString("x = "));
                Assert.ThrowsAny<global::NLua.Exceptions.LuaException>(() => lua.DoString("error('boom')"));
                // The CLR exception is kept as the inner exception, with its message.
                var ex = Assert.ThrowsAny<global::NLua.Exceptions.LuaException>(() => lua.DoString("CLR.ThrowLuaException('bad value')"));
                Assert.Equal("bad value", Assert.IsType<LUA_CLR.LuaException>(ex.InnerException).Message);
                // Calling an undefined function throws a plain Exception naming it.
                Assert.Contains("cannt find function:nosuch", Assert.Throws<Exception>(() => lua.CallFunction("nosuch")).Message);
            }
        }

        [Fact]
        public void BootRegistersToStringAndClrPackage()
        {
            // As Runtime.Create does: tostring replaced by GetActString, then the CLR package.
            using (var lua = new NLua())
            {
                lua.RegisterFunction("tostring", typeof(NLua).GetMethod("GetActString", new[] { typeof(object) }));
                lua.LoadCLRPackage();
                // import comes from the CLR package and exposes Math; the last value checks that
                // non-ASCII text comes back intact.
                var r = lua.DoString("import('System') return tostring(nil), tostring(true), tostring(2.5), Math.Max(3, 4), '主轴'");
                Assert.Equal(new object[] { "nil", "true", "2.5" }, new[] { r[0], r[1], r[2] });
                Assert.Equal(4L, Convert.ToInt64(r[3]));
                Assert.Equal("主轴", r[4]);
                Assert.Equal("x", lua.ExecuteFunction("string.lower", "X")[0]);
            }
        }

        [Fact]
        public void TableHelpersFollowOriginalProxyAndBracketPaths()
        {
            using (var lua = new NLua())
            using (var copy = new NLua())
            {
                lua.DoString("t = { __original = { a = 1 } } arr = {} plain = { k = 'v' }");
                // t holds no a itself; the value is read through its __original table.
                Assert.Equal(1L, Convert.ToInt64(lua.GetTableItemsByPath("t")["a"]));
                // The write goes to t.__original, leaving t itself without b.
                lua.SetTableItemsByPath("t", new Dictionary<object, object> { { "b", 2 } });
                Assert.Equal(2L, Convert.ToInt64(lua.DoString("return t.__original.b")[0]));
                Assert.Null(lua.DoString("return rawget(t, 'b')")[0]);
                Assert.Equal(2L, Convert.ToInt64(lua.FindTable(lua["t"], "b")));
                // A bracketed index in the indexer's path reaches array slot 2.
                lua["arr[2]"] = 5;
                Assert.Equal(5L, Convert.ToInt64(lua["arr[2]"]));
                Assert.Null(lua.GetTableItemsByPath("missing"));
                copy.DoString("plain = { old = 1 }");
                // The destination is copy; its plain keeps old and gains k, so the copy merges
                // keys instead of replacing the table.
                NLua.CopyTable(copy, "plain", lua, "plain");
                Assert.Equal(new object[] { "v", 1L }, copy.DoString("return plain.k, plain.old"));
            }
        }

        /// <summary>
        /// NoInlining keeps the returned wrappers out of the caller's frame, so they are
        /// unreachable once this returns and the collector can finalize them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void DropTables(NLua lua)
        {
            for (int i = 0; i < 20; i++)
            {
                lua.DoString("return {}");
            }
        }

        [Fact]
        public void ReferenceCountsFollowWrappersAndTickReleasesCollectedOnes()
        {
            using (var lua = new NLua())
            {
                // Wrappers the start left behind are released first, so no collection can release them mid-count.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Tick releases references that finalizers queued, so the count below starts from
                // an empty queue.
                lua.Tick();
                long tables = lua.TableRefCount;
                var held = lua.DoString("return {}, function() end");
                // Of the two values only the table adds a table reference; the function is counted
                // apart.
                Assert.Equal(tables + 1, lua.TableRefCount);
                // The counts nest: the total covers all references, which cover at least functions
                // plus tables.
                Assert.True(lua.TotalRefCount >= lua.RefCount && lua.RefCount >= lua.FuncRefCount + lua.TableRefCount);
                ((IDisposable)held[0]).Dispose();
                // Disposing a wrapper releases its reference at once, without waiting for Tick.
                Assert.Equal(tables, lua.TableRefCount);
                DropTables(lua);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Finalized wrappers only queue their references; Tick drains the queue to zero.
                Assert.True(lua.RefQueueLength > 0);
                lua.Tick();
                Assert.Equal(0, lua.RefQueueLength);
                Assert.True(lua.Memory > 0);
            }
        }

        [Fact]
        public void ClrPathHelpersBranches()
        {
            using (var lua = new NLua())
            {
                // AppendPath adds lib/?.lua and lib/?.luac after a separator to x/?.lua, but
                // leaves a path that already lists lib/?.lua unchanged; GetFullPath with an empty
                // directory resolves a.lua against the base directory, and Exists('') is false.
                var r = lua.DoString("return CLR.AppendPath('x/?.lua', 'lib', false), CLR.AppendPath('x;lib/?.lua;', 'lib', false), CLR.GetFullPath('', 'a.lua'), CLR.Exists('')");
                Assert.Equal("x/?.lua;" + Path.Combine("lib", "?.lua;") + Path.Combine("lib", "?.luac;"), r[0]);
                Assert.Equal("x;lib/?.lua;", r[1]);
                Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "a.lua"), r[2]);
                Assert.Equal(false, r[3]);
            }
        }
    }

    public class CLuaTests
    {
        /// <summary>
        /// Cdecl matches how Lua calls a C function through the pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int CFunction(IntPtr luaState);

        [Fact]
        public void ChunkCallsPushedCFunctionAndReturnsValue()
        {
            using (var lua = new CLua())
            {
                // Reads argument 1, pushes double its value, and returns 1, the count of results.
                CFunction twice = l => { CLuaDLL.PushNumber(l, CLuaDLL.ToNumber(l, 1) * 2); return 1; };
                CLuaDLL.LuaPushCClosure(lua.LuaState, Marshal.GetFunctionPointerForDelegate(twice), 0);
                CLuaDLL.SetGlobal(lua.LuaState, "twice");
                // The collection between registering and calling checks that the delegate, kept
                // alive by the local and GC.KeepAlive, still backs the pointer.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Assert.Equal(0, CLuaDLL.DoString(lua.LuaState, "cfg = { result = twice(21) }"));
                double d = 0;
                Assert.True(lua.GetValue("cfg.result", ref d));
                Assert.Equal(42.0, d);
                // On error DoString returns nonzero and leaves the message on top of the stack for
                // ToLString; PopAll then clears it.
                Assert.NotEqual(0, CLuaDLL.DoString(lua.LuaState, "error('boom')"));
                Assert.Contains("boom", CLuaDLL.ToLString(lua.LuaState, -1));
                Assert.True(lua.PopAll());
                GC.KeepAlive(twice);
            }
        }

        [Fact]
        public void PathsWriteModeAndRanges()
        {
            using (var lua = new CLua())
            {
                double d = 0;
                string s = null;
                // Before m_bAllWrite is cleared, SetValue creates the missing tables a, b and b[2]
                // along the path.
                Assert.True(lua.SetValue("a.b[2].c", 1.5));
                Assert.True(lua.SetValue("a.name", "主轴"));
                Assert.True(lua.GetValue("a.b[2].c", ref d));
                Assert.Equal(1.5, d);
                // With -1 the two-character string is read; a limit of 1 makes the same read
                // throw.
                Assert.True(lua.GetValue("a.name", -1, ref s));
                Assert.Equal("主轴", s);
                // Too long a string throws after the entered tables and _G are popped.
                Assert.Throws<Exception>(() => lua.GetValue("a.name", 1, ref s));
                Assert.Equal(0, CLuaDLL.LuaGetTop(lua.LuaState));
                Assert.True(lua.PopAll());
                // Malformed paths give false rather than throwing, and the stack stays empty.
                foreach (var bad in new[] { "a..b", "1a", "a[x]", "a[\"1\"]", "a[]", "a[1" })
                {
                    Assert.False(lua.GetValue(bad, ref d));
                }
                Assert.Equal(0, CLuaDLL.LuaGetTop(lua.LuaState));

                // With m_bAllWrite cleared, SetValue no longer creates a missing table or key, but
                // still updates an existing one.
                lua.m_bAllWrite = false;
                Assert.False(lua.SetValue("missing.x", 1.0));
                Assert.False(lua.SetValue("a.b[2].d", 1.0));
                // NaN can be stored, but GetValue reports false for it.
                Assert.True(lua.SetValue("a.b[2].c", double.NaN));
                Assert.False(lua.GetValue("a.b[2].c", ref d));
                Assert.Equal(0, CLuaDLL.DoString(lua.LuaState, "assert(missing == nil) neg = { v = -1 }"));
                uint u = 0;
                // A negative number does not fit uint, so the read throws.
                Assert.Throws<Exception>(() => lua.GetValue("neg.v", ref u));
            }
        }

        [Fact]
        public void PathThroughANumberThrowsAndLeavesTheStackAsBefore()
        {
            using (var lua = new CLua())
            {
                Assert.Equal(0, CLuaDLL.DoString(lua.LuaState, "a = { b = 1, c = { d = 2 } }"));
                double d = 0;
                // Twenty failures in a row check that none of them leaves a stack slot behind.
                for (int i = 0; i < 20; i++)
                    Assert.Throws<Exception>(() => lua.GetValue("a.b.x", ref d));
                Assert.Equal(0, CLuaDLL.LuaGetTop(lua.LuaState));
                Assert.True(lua.GetValue("a.c.d", ref d));
                Assert.Equal(2.0, d);
            }
        }

        [Fact]
        public void GenericReadAndLuaTypeNames()
        {
            using (var lua = new CLua())
            {
                Assert.Equal(0, CLuaDLL.DoString(lua.LuaState, "Adapter = { NumOfController = 2, Map = { 7, true } }"));
                CLuaDLL.GetGlobal(lua.LuaState, "_G");
                Assert.True(lua.Enter("Adapter"));
                int n = 0, m = -1;
                bool flag = false;
                Assert.True(lua.Read<int>(ref n, "NumOfController"));
                Assert.True(lua.Enter("Map"));
                Assert.True(lua.Read<int>(ref m, 1));
                // Map[2] is true, so the int read fails and leaves n at 2; the bool read then
                // succeeds.
                Assert.False(lua.Read<int>(ref n, 2));
                Assert.True(lua.Read<bool>(ref flag, 2));
                Assert.Equal(CLuaDLL.LuaTypes.LUA_TTABLE, (CLuaDLL.LuaTypes)CLuaDLL.LuaType(lua.LuaState, -1));
                // Each Leave undoes one Enter; the final Pop removes the _G pushed by hand.
                lua.Leave();
                lua.Leave();
                CLuaDLL.Pop(lua.LuaState, 1);
                Assert.Equal(new[] { 2, 7 }, new[] { n, m });
                Assert.True(flag);
            }
        }

        [Fact]
        public void TableStringRunsAgainInAnotherState()
        {
            string text;
            using (var lua = new CLua())
            {
                Assert.Equal(0, CLuaDLL.DoString(lua.LuaState, "cfg = { x = 1, name = 'n', sub = { flag = true } }"));
                // The text is Lua source that rebuilds cfg, nested tables included, in another
                // state; a missing global gives null.
                text = lua.GetTableString("cfg");
                Assert.Null(lua.GetTableString("nothing"));
            }
            using (var other = new CLua())
            {
                Assert.Equal(0, CLuaDLL.DoString(other.LuaState, text));
                bool flag = false;
                Assert.True(other.GetValue("cfg.sub.flag", ref flag) && flag);
                Assert.Equal("n", other["cfg.name", 'S']);
            }
        }
    }

    public class STASynchronizationContextTests
    {
        [Fact]
        public void SendWaitsOnDispatcherThreadAndPostsKeepOrder()
        {
            // Send runs after the five posts and returns only once its callback ran on the
            // dispatch thread, so by then the posts have all run, in order.
            using (var context = new STASynchronizationContext())
            {
                var order = new List<int>();
                for (int i = 0; i < 5; i++)
                {
                    int k = i;
                    context.Post(_ => order.Add(k), null);
                }
                string thread = null;
                context.Send(_ => thread = Thread.CurrentThread.Name + "/" + Thread.CurrentThread.GetApartmentState(), null);
                Assert.Equal("STA Dispatch Thread/STA", thread);
                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, order);
                // An exception thrown in Send's callback is rethrown on the calling thread.
                var ex = Assert.Throws<InvalidOperationException>(() => context.Send(_ => throw new InvalidOperationException("x"), null));
                // Every pushed work item has been pumped, the failed Send included.
                Assert.Equal(context.PushedWorks, context.PumpedWorks);
            }
        }
    }
}
