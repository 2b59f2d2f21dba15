/*
 * Wraps an NLua interpreter so that most calls run under one per-instance lock. It adds path
 * access to globals, including paths with brackets. It adds table helpers that redirect to an
 * "__original" subtable when present, passing of Lua callbacks as delegates, and reference-count
 * diagnostics. The constructor sets UTF-8, tracks the instance weakly in a static list and
 * registers the CLR, IO, Math and Process function sets. The lock is reentrant, so nested calls
 * such as CallFunction to GetFunction to the indexer do not block. Wrappers fetched inside helpers
 * are disposed after use, and Tick lets NLua release them.
 */
using NLua;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;


namespace LuaNet;

public class NLua : IDisposable
{
    private global::NLua.Lua lua;
    private bool _disposed = false;

    /// <summary>
    /// Maps each path containing brackets to a generated Lua getter, reused on later reads; entries
    /// are never removed.
    /// </summary>
    private Dictionary<string, global::NLua.LuaFunction> getCache = new Dictionary<string, global::NLua.LuaFunction>();
    private Dictionary<string, global::NLua.LuaFunction> setCache = new Dictionary<string, global::NLua.LuaFunction>();

    private object syncObject = new object();

    /// <summary>Every state made, weakly held, for TotalRefCount.</summary>
    private static readonly List<WeakReference> instances = new List<WeakReference>();

    /// <summary>
    /// The host's runtime settings, handed in by the framework for the tocs to fill.
    /// </summary>
    public dynamic RuntimeEnv { get; set; }

    public NLua()
    {
        lua = new global::NLua.Lua();
        // The served KeraLua defaults to ASCII; scripts and host strings are UTF-8.
        lua.State.Encoding = System.Text.Encoding.UTF8;
        lock (instances)
        {
            // Dead entries are pruned on each construction before this instance is added.
            instances.RemoveAll(w => !w.IsAlive);
            instances.Add(new WeakReference(this));
        }
        // Registers LUA_CLR's helpers under CLR, then the three libraries under CLR.IO, CLR.Math
        // and CLR.Process.
        LUA_CLR.RegistFunctions(this);
        LUA_CLR.RegistFunctionsWithTag(this, typeof(Lua_IO), "IO");
        LUA_CLR.RegistFunctionsWithTag(this, typeof(Lua_Math), "Math");
        LUA_CLR.RegistFunctionsWithTag(this, typeof(Lua_Process), "Process");
    }

    public LuaFunction LoadString(string chunk, string name)
    {
        lock (syncObject)
        {
            return lua.LoadString(chunk, name);
        }
    }

    public LuaFunction LoadFile(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            // An empty name is rejected the same way as null.
            throw new ArgumentNullException("fileName");
        }

        lock (syncObject)
        {
            return lua.LoadFile(fileName);
        }
    }

    public object[] DoString(string chunk)
    {
        lock (syncObject)
        {
            // "chunk" is the name Lua uses for this code in error messages.
            return lua.DoString(chunk, "chunk");
        }
    }

    public object[] DoString(string chunk, string chunkName)
    {
        lock (syncObject)
        {
            return lua.DoString(chunk, chunkName);
        }
    }

    public object[] DoFile(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            throw new ArgumentNullException("fileName");
        }
        lock (syncObject)
        {
            return lua.DoFile(fileName);
        }
    }

    public object this[string fullPath]
    {
        get
        {
            lock (syncObject)
            {
                // GetObject and SetObject take the same lock again, which Monitor allows on the
                // same thread.
                return GetObject(fullPath);
            }
        }
        set
        {
            lock (syncObject)
            {
                SetObject(fullPath, value);
            }
        }
    }

    object GetObject(string fullPath)
    {
        // Paths without brackets go through NLua's own dotted lookup.
        if (fullPath.IndexOf('[') == -1 && fullPath.IndexOf(']') == -1)
        {
            // A missing table on the way gives null, as a missing last name does (NLua itself
            // raises "attempt to index a nil value" there).
            int dot = fullPath.LastIndexOf('.');
            // For "CLR.Math.Abs" this checks "CLR.Math", which in turn checks "CLR". A dot at
            // position 0 skips the check.
            if (dot > 0)
            {
                // The parent wrapper is needed only for the null test and is disposed right after
                // it.
                var parent = GetObject(fullPath.Substring(0, dot));
                if (parent == null)
                {
                    return null;
                }
                (parent as LuaBase)?.Dispose();
            }
            return lua[fullPath];
        }

        lock (syncObject)
        {
            if (!getCache.ContainsKey(fullPath))
            {
                // The first read of "t[1].x" defines a global nlua_get<count> as function() return
                // t[1].x end and caches it. Later reads only call the cached function.
                var getMethodName = "nlua_get" + this.getCache.Count;
                lua.DoString(string.Format("{0}= function() return {1} end", getMethodName, fullPath), "chunk");
                getCache.Add(fullPath, lua[getMethodName] as LuaFunction);
            }

            // Only the first result of the getter is returned.
            return (getCache[fullPath].Call())[0];
        }
    }

    void SetObject(string fullPath, object value)
    {
        if (fullPath.IndexOf('[') == -1 && fullPath.IndexOf(']') == -1)
        {
            lua[fullPath] = value;
            return;
        }

        lock (syncObject)
        {
            if (!setCache.ContainsKey(fullPath))
            {
                var setMethodName = "nlua_set" + getCache.Count;
                // Defines a global setter of the form function(o) <path>=o end and caches it for
                // this path.
                lua.DoString(string.Format("{0}= function(o) {1}=o end", setMethodName, fullPath), "chunk");
                setCache.Add(fullPath, lua[setMethodName] as LuaFunction);
            }

            // The value goes in as the setter's only argument.
            setCache[fullPath].Call(new object[] { value });
        }
    }

    public object Pop()
    {
        lock (syncObject)
        {
            return lua.Pop();
        }
    }

    public void Push(object value)
    {
        lock (syncObject)
        {
            lua.Push(value);
        }
    }

    public object RegisterFunction(string path, object target, MethodBase function)
    {
        if (string.IsNullOrEmpty(path) || function == null)
        {
            // Empty paths are rejected like null ones.
            throw new ArgumentNullException("path, function");
        }

        lock (syncObject)
        {
            return lua.RegisterFunction(path, target, function);
        }
    }

    public object RegisterFunction(string path, MethodBase function)
    {
        return RegisterFunction(path, null, function);
    }

    /// <summary>
    /// Wraps the function at path so that a Lua function in one of the given argument places (from
    /// 1) is handed on as a Func&lt;object, object&gt;, which calls it with one argument under this
    /// state's lock and gives back its first result.
    /// </summary>
    public void PassFunctionsAsDelegates(string path, IEnumerable<int> places)
    {
        // For places [1, 3], args is "a1, a2, a3" and checks converts a1 and a3 when they are
        // functions. The wrapper then calls f(a1, a2, a3, ...). places must not be empty, because
        // Max needs at least one value.
        var args = string.Join(", ", Enumerable.Range(1, places.Max()).Select(i => "a" + i));
        var checks = string.Concat(places.Select(i => $"if type(a{i}) == 'function' then a{i} = conv(a{i}) end "));
        lock (syncObject)
        {
            // The chunk receives the current function and the converter through ... and returns
            // the wrapping closure.
            var wrap = lua.LoadString($"local f, conv = ... return function({args}, ...) {checks}return f({args}, ...) end", path);
            // The closure replaces the function at path, so calling this twice on one path wraps
            // it twice.
            lua[path] = wrap.Call(lua[path], (Func<LuaFunction, Func<object, object>>)ToDelegate)[0];
            // Only the loader is disposed; the closure it returned stays stored at path.
            wrap.Dispose();
        }
    }

    private Func<object, object> ToDelegate(LuaFunction function)
    {
        // The delegate calls the function with para as its single argument and returns the first
        // result, or null when there are none.
        return para =>
        {
            var results = CallFunction(function, para);
            return results != null && results.Length > 0 ? results[0] : null;
        };
    }

    /// <summary>
    /// Lets scripts import CLR namespaces and types through import.
    /// </summary>
    public void LoadCLRPackage()
    {
        lock (syncObject)
        {
            // Runs NLua's own CLR package loader under the lock.
            lua.LoadCLRPackage();
        }
    }

    /// <summary>
    /// Registered as Lua's tostring: nil and booleans read as Lua writes them, numbers without
    /// culture, and host objects through their own ToString.
    /// </summary>
    public static string GetActString(object obj)
    {
        // For example 1.5 gives "1.5" in every culture; strings are not IFormattable and come back
        // unchanged.
        if (obj == null) return "nil";
        if (obj is bool b) return b ? "true" : "false";
        if (obj is IFormattable f) return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
        return obj.ToString();
    }

    public T GetValue<T>(string fullPath)
    {
        // Unboxing null into a value type T throws.
        return (T)this[fullPath];
    }

    public object GetFunction(string fullPath)
    {
        lock (syncObject)
        {
            // Values that are not Lua functions give null.
            return this[fullPath] as global::NLua.LuaFunction;
        }
    }

    public void NewTable(string fullPath)
    {
        lock (syncObject)
        {
            lua.NewTable(fullPath);
        }
    }

    public object[] CallFunction(string fullPath, params object[] args)
    {
        lock (syncObject)
        {
            // The wrapper fetched by path is disposed after the call; only the results are
            // returned.
            var luaFunc = GetFunction(fullPath);
            if (luaFunc == null)
            {
                throw new Exception("cannt find function:" + fullPath);
            }

            var objArray = CallFunction(luaFunc, args);
            (luaFunc as global::NLua.LuaBase).Dispose();
            return objArray;
        }
    }

    public object[] ExecuteFunction(string fullPath, params object[] args)
    {
        return CallFunction(fullPath, args);
    }

    public object[] Call(string fullPath, params object[] args)
    {
        return CallFunction(fullPath, args);
    }

    public Dictionary<object, object> GetTableItemsByPath(string luaTableName)
    {
        lock (syncObject)
        {
            var tbl = this[luaTableName] as global::NLua.LuaTable;
            if (tbl == null)
            {
                // null when the path is missing or does not hold a table.
                return null;
            }
            var ret = GetTableItems(tbl);
            (tbl as global::NLua.LuaBase).Dispose();
            return ret;
        }
    }

    public Dictionary<object, object> GetTableItems(object luaTable)
    {
        if (luaTable == null)
        {
            return null;
        }

        lock (syncObject)
        {
            var tbl = luaTable as global::NLua.LuaTable;
            if (tbl == null)
            {
                return null;
            }
            // When the table holds a table under "__original", the pairs of that inner table are
            // returned instead. The inner wrapper is disposed and the outer one is left to the
            // caller. Only the top level is checked.
            var origNewIndex = tbl["__original"];
            if (origNewIndex == null || !(origNewIndex is LuaTable))
            {
                return tbl.GetTableDict();
            }
            else
            {
                var origDict = (origNewIndex as LuaTable).GetTableDict();
                (origNewIndex as LuaTable).Dispose();
                return origDict;
            }
        }
    }

    public void SetTableItemsByPath(string luaTablePath, Dictionary<object, object> source)
    {
        lock (syncObject)
        {
            var tbl = this[luaTablePath] as global::NLua.LuaTable;
            if (tbl == null)
            {
                return;
            }
            // The wrapper fetched by path is disposed here after the writes.
            SetTableItems(tbl, source);
            tbl.Dispose();
        }
    }

    public void SetTableItems(object luaTable, Dictionary<object, object> source)
    {
        lock (syncObject)
        {
            // A null source makes no change.
            if (source == null)
            {
                return;
            }

            var tbl = luaTable as global::NLua.LuaTable;
            if (tbl == null)
            {
                return;
            }

            // Writes go into "__original" when it is a table, otherwise into the table itself.
            var origNewIndex = tbl["__original"];
            if (origNewIndex != null && origNewIndex is LuaTable)
            {
                var origTbl = origNewIndex as LuaTable;
                foreach (var item in source)
                {
                    origTbl[item.Key] = item.Value;
                }

                (origTbl as global::NLua.LuaBase).Dispose();
                return;
            }

            foreach (var item in source)
            {
                tbl[item.Key] = item.Value;
            }
        }
    }

    public object FindTable(object luaTable, object key)
    {
        lock (syncObject)
        {
            var tbl = luaTable as global::NLua.LuaTable;
            if (tbl == null)
            {
                return null;
            }

            // Reads follow the same "__original" redirection as GetTableItems.
            var origNewIndex = tbl["__original"];
            if (origNewIndex != null && origNewIndex is LuaTable)
            {
                var origValue = (origNewIndex as LuaTable)[key];
                (origNewIndex as LuaTable).Dispose();
                return origValue;
            }
            else
            {
                return tbl[key];
            }
        }
    }

    public void SetTable(object luaTable, object key, object value)
    {
        lock (syncObject)
        {
            var tbl = luaTable as global::NLua.LuaTable;
            if (tbl == null)
            {
                return;
            }

            // Same redirection for a single key.
            var origNewIndex = tbl["__original"];
            if (origNewIndex != null && origNewIndex is LuaTable)
            {
                (origNewIndex as LuaTable)[key] = value;
                (origNewIndex as LuaTable).Dispose();
            }
            else
            {
                tbl[key] = value;
            }
        }
    }

    public object[] CallFunction(object function, params object[] args)
    {
        lock (syncObject)
        {
            var luaFunc = function as global::NLua.LuaFunction;
            if (luaFunc == null)
            {
                throw new Exception("cannt find function:" + function);
            }
            // A null argument array becomes an empty one.
            return luaFunc.Call(args ?? new object[] { });
        }
    }

    public void Tick()
    {
        // NLua releases the references of collected wrappers on its next table fetch.
        lock (syncObject)
        {
            // The fetched globals table wrapper is disposed at once; only the fetch itself
            // matters.
            lua.GetTable("_G")?.Dispose();
        }
    }

    public void GcCollect()
    {
        // Runs a full collection cycle; unlike most members, this takes no lock.
        lua.State.GarbageCollector(KeraLua.LuaGC.Collect, 0);
    }

    /// <summary>Kilobytes in use by the state.</summary>
    public int Memory
    {
        get
        {
            // The Count option of the collector, read without the lock.
            return lua.State.GarbageCollector(KeraLua.LuaGC.Count, 0);
        }
    }

    /// <summary>References held in every live state.</summary>
    public long TotalRefCount
    {
        get
        {
            lock (instances)
            {
                // Disposed and collected instances are skipped. Each RefCount takes that
                // instance's own lock.
                return instances.Select(w => w.Target as NLua).Where(l => l != null && !l._disposed).Sum(l => l.RefCount);
            }
        }
    }

    public long RefCount
    {
        get
        {
            return CountRefs(null);
        }
    }

    public long FuncRefCount
    {
        get
        {
            return CountRefs(KeraLua.LuaType.Function);
        }
    }

    public long TableRefCount
    {
        get
        {
            return CountRefs(KeraLua.LuaType.Table);
        }
    }

    public long UserDataRefCount
    {
        get
        {
            return CountRefs(KeraLua.LuaType.UserData);
        }
    }

    /// <summary>References of collected wrappers that wait for Tick.</summary>
    public long RefQueueLength
    {
        get
        {
            // The served NLua keeps this queue private.
            var translator = typeof(global::NLua.Lua).GetField("_translator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lua);
            // Reads NLua's private translator and its finalizedReferences collection by reflection
            // and returns that collection's count.
            return ((System.Collections.ICollection)translator.GetType().GetField("finalizedReferences", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(translator)).Count;
        }
    }

    /// <summary>
    /// Counts the registry references, of one type or all. Slots 1 and 2 are Lua's own, and free
    /// slots hold numbers, so neither is counted.
    /// </summary>
    private long CountRefs(KeraLua.LuaType? type)
    {
        lock (syncObject)
        {
            var state = lua.State;
            long count = 0;
            // The walk starts from a nil key. Each pass pops the value and keeps the key for the
            // next Next. The loop ends when Next pushes nothing, so the stack is left balanced.
            state.PushNil();
            while (state.Next((int)KeraLua.LuaRegistry.Index))
            {
                var valueType = state.Type(-1);
                // For example, key 3 holding a function is counted for null and Function, while
                // key 4 holding a number is skipped as a free slot.
                if (state.IsInteger(-2) && state.ToInteger(-2) > 2 && valueType != KeraLua.LuaType.Number && (type == null || valueType == type))
                {
                    count++;
                }
                state.Pop(1);
            }
            return count;
        }
    }

    public static bool IsLuaTable(object table)
    {
        if (table == null)
        {
            return false;
        }

        // The null test is covered by the type test as well; both give false for null.
        return table is global::NLua.LuaTable;
    }

    public static bool IsLuaFunction(object function)
    {
        if (function == null)
        {
            return false;
        }
        return function is global::NLua.LuaFunction;
    }

    public static void CopyTable(NLua targetLua, string targetPath, NLua sourceLua, string sourcePath)
    {
        // Only the top-level pairs are copied. A missing source table yields null, and
        // SetTableItems then makes no change.
        targetLua.SetTableItemsByPath(targetPath, sourceLua.GetTableItemsByPath(sourcePath));
    }

    public static object[] InvokeFunction(object function, params object[] args)
    {
        var luaFunc = function as global::NLua.LuaFunction;
        if (luaFunc == null)
        {
            throw new Exception("cannt find function:" + function);
        }
        // Static and therefore without any instance's lock.
        return luaFunc.Call(args ?? new object[] { });
    }

    public static void SetLuaTable(object table, object key, object value)
    {
        if (table == null)
        {
            return;
        }

        if (!IsLuaTable(table))
        {
            return;
        }

        var tbl = table as global::NLua.LuaTable;

        // GetFiles writes through here, so file names also land in "__original" when the table has
        // one.
        var origNewIndex = tbl["__original"];
        if (origNewIndex != null && origNewIndex is LuaTable)
        {
            (origNewIndex as LuaTable)[key] = value;
            (origNewIndex as LuaTable).Dispose();
        }
        else
        {
            tbl[key] = value;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            // The interpreter is disposed only on the explicit path; calling Dispose again does
            // nothing once _disposed is set.
            if (disposing)
            {
                lua.Dispose();
            }
            _disposed = true;
        }
    }
}

/// <summary>
/// The table helper of the older NLua that the parts call.
/// </summary>
public static class LuaTableExtensions
{
    /// <summary>
    /// Walks the table with its enumerator and copies every key-value pair into a new dictionary.
    /// </summary>
    public static Dictionary<object, object> GetTableDict(this LuaTable table)
    {
        var dict = new Dictionary<object, object>();
        var entry = table.GetEnumerator();
        while (entry.MoveNext())
        {
            dict.Add(entry.Key, entry.Value);
        }
        return dict;
    }
}

/// <summary>
/// Post starts the callback through BeginInvoke without waiting. Send runs it inline on the
/// caller's thread. CreateCopy hands back the same instance, and Dispose does nothing.
/// </summary>
internal class NonSynchronizationContext : SynchronizationContext, IDisposable
{
    public override void Post(SendOrPostCallback d, object state)
    {
        d.BeginInvoke(state, null, null);
    }

    public override void Send(SendOrPostCallback d, object state)
    {
        d.Invoke(state);
    }

    public override SynchronizationContext CreateCopy()
    {
        return this;
    }

    public void Dispose()
    {
    }
}
