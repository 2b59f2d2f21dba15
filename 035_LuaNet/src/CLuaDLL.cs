/*
 * Exposes a flat, static, handle-based Lua C API over KeraLua. Each method takes the raw state
 * pointer, resolves the KeraLua wrapper through Of and forwards the call. KeraLua's bool and enum
 * results are turned back into the ints or type tags the C API returns. NewState stores the
 * wrapper it creates in states, and Close removes and closes it, so every NewState needs a
 * matching Close. Pointers given to LuaPushCClosure are turned into delegates once and kept in
 * closures. Helpers such as DoString, LuaLDoFile, Pop and ToLString are built from the same
 * forwarding calls.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace LuaNet;

public static class CLuaDLL
{
    #region 类型

    /// <summary>
    /// Numbering follows the Lua C API type tags, so values from LuaType cast straight into this
    /// enum and back; None (-1) is the tag for an index with no stack slot.
    /// </summary>
    public enum LuaTypes
    {
        None = -1,
        Nil = 0,
        Boolean = 1,
        LightUserdata = 2,
        Number = 3,
        String = 4,
        Table = 5,
        Function = 6,
        UserData = 7,
        Thread = 8,

        // The C API names, as the motion-control parts spell them.
        LUA_TNIL = Nil,
        LUA_TBOOLEAN = Boolean,
        LUA_TLIGHTUSERDATA = LightUserdata,
        LUA_TNUMBER = Number,
        LUA_TSTRING = String,
        LUA_TTABLE = Table,
    }

    #endregion

    #region API

    /// <summary>
    /// The served KeraLua wraps a state in an object and closes the state when that object is
    /// collected, so states made by NewState stay referenced here until Close. Delegates made for
    /// pushed C functions are kept too, so their thunks stay valid.
    /// </summary>
    private static readonly ConcurrentDictionary<IntPtr, KeraLua.Lua> states = new ConcurrentDictionary<IntPtr, KeraLua.Lua>();
    /// <summary>
    /// Keyed by the function pointer and filled only through GetOrAdd, so entries are never removed
    /// and one pointer always maps to the same delegate.
    /// </summary>
    private static readonly ConcurrentDictionary<IntPtr, KeraLua.LuaFunction> closures = new ConcurrentDictionary<IntPtr, KeraLua.LuaFunction>();

    /// <summary>
    /// Every API method goes through this to reach the KeraLua wrapper for a raw handle.
    /// </summary>
    private static KeraLua.Lua Of(IntPtr luaState) => KeraLua.Lua.FromIntPtr(luaState);

    private static KeraLua.LuaFunction ToLuaFunction(IntPtr func)
    {
        // Mono hands back the original delegate when the pointer came from a managed one.
        var function = Marshal.GetDelegateForFunctionPointer(func, typeof(KeraLua.LuaFunction));
        // When the returned delegate is not already a KeraLua.LuaFunction, a new LuaFunction is
        // bound to the same target and method, so the same code runs under the delegate type
        // PushCClosure takes.
        return function as KeraLua.LuaFunction ?? (KeraLua.LuaFunction)Delegate.CreateDelegate(typeof(KeraLua.LuaFunction), function.Target, function.Method);
    }

    public static int LuaGC(IntPtr luaState, int what, int data)
    {
        // what is cast to KeraLua.LuaGC and data is passed as that option's argument; the return
        // value is whatever the collector gives for that option.
        return Of(luaState).GarbageCollector((KeraLua.LuaGC)what, data);
    }

    public static string LuaTypeName(IntPtr luaState, int type)
    {
        return Of(luaState).TypeName((KeraLua.LuaType)type);
    }

    public static void LuaLError(IntPtr luaState, string message)
    {
        // The message is passed as the argument to "{0}", so braces or percent signs in it are not
        // read as format items; the Lua error is raised here and control does not return normally.
        Of(luaState).Error("{0}", message);
    }

    public static void LuaLWhere(IntPtr luaState, int level)
    {
        Of(luaState).Where(level);
    }

    public static void LuaSetTop(IntPtr luaState, int newTop)
    {
        Of(luaState).SetTop(newTop);
    }

    public static void LuaInsert(IntPtr luaState, int newTop)
    {
        // Moves the top value into the given position and shifts the values above that position
        // up; the parameter name is only a stack index here.
        Of(luaState).Insert(newTop);
    }

    public static int LuaRawLen(IntPtr luaState, int newTop)
    {
        // Length without metamethods; for a string this is its byte count.
        return Of(luaState).RawLen(newTop);
    }

    public static void LuaRemove(IntPtr luaState, int index)
    {
        Of(luaState).Remove(index);
    }

    public static void LuaRawGet(IntPtr luaState, int index)
    {
        // Pops a key and pushes the raw value stored under it in the table at index.
        Of(luaState).RawGet(index);
    }

    public static void LuaRawSet(IntPtr luaState, int index)
    {
        // Expects a key and then a value on top; sets it without metamethods and pops both.
        Of(luaState).RawSet(index);
    }

    public static void LuaSetMetatable(IntPtr luaState, int objIndex)
    {
        Of(luaState).SetMetaTable(objIndex);
    }

    // int lua_getmetatable (lua_State *luaState, int objIndex);
    public static int LuaGetMetatable(IntPtr luaState, int objIndex)
    {
        // GetMetaTable pushes the metatable only when one exists, so 1 means one value was pushed
        // and 0 means the stack is unchanged.
        return Of(luaState).GetMetaTable(objIndex) ? 1 : 0;
    }

    public static void LuaReplace(IntPtr luaState, int index)
    {
        // Pops the top value into the given slot; the stack shrinks by one.
        Of(luaState).Replace(index);
    }

    public static int LuaGetTop(IntPtr luaState)
    {
        return Of(luaState).GetTop();
    }

    // int lua_type (lua_State *luaState, int index);
    public static int LuaType(IntPtr luaState, int index)
    {
        return (int)Of(luaState).Type(index);
    }

    // int luaL_ref (lua_State *L, int t);
    public static int LuaLRef(IntPtr luaState, int registryIndex)
    {
        // Ref pops the top value, stores it in the table given by registryIndex and returns the
        // integer key under which it was stored.
        return Of(luaState).Ref((KeraLua.LuaRegistry)registryIndex);
    }

    public static void LuaRawGetI(IntPtr luaState, int tableIndex, int index)
    {
        // Pushes t[index] from the table at tableIndex, without metamethods.
        Of(luaState).RawGetInteger(tableIndex, index);
    }

    public static void LuaRawSetI(IntPtr luaState, int tableIndex, int index)
    {
        // Pops the top value into t[index] of the table at tableIndex.
        Of(luaState).RawSetInteger(tableIndex, index);
    }

    public static IntPtr LuaNewUserData(IntPtr luaState, uint size)
    {
        // The unsigned size is cast to int for KeraLua; the new block is also pushed onto the
        // stack.
        return Of(luaState).NewUserData((int)size);
    }

    // void *lua_touserdata (lua_State *L, int index);
    public static IntPtr LuaToUserData(IntPtr luaState, int index)
    {
        return Of(luaState).ToUserData(index);
    }
    // void luaL_unref (lua_State *L, int t, int ref);
    public static void LuaLUnref(IntPtr luaState, int registryIndex, int reference)
    {
        // Frees the reference so its slot can be reused by a later LuaLRef.
        Of(luaState).Unref((KeraLua.LuaRegistry)registryIndex, reference);
    }

    // int lua_iscfunction (lua_State *luaState, int index);
    public static bool LuaIsCFunction(IntPtr luaState, int index)
    {
        return Of(luaState).IsCFunction(index);
    }

    // int luaL_newmetatable (lua_State *L, const char *tname);
    public static int LuaLNewMetatable(IntPtr luaState, string meta)
    {
        // 1 when no registry entry named meta existed and a new table was made; in both cases the
        // table for that name is left on the stack.
        return Of(luaState).NewMetaTable(meta) ? 1 : 0;
    }

    // void *luaL_checkudata (lua_State *L, int ud, const char *tname);
    public static IntPtr LuaLCheckUData(IntPtr luaState, int stackPos, string meta)
    {
        return Of(luaState).CheckUserData(stackPos, meta);
    }

    // int luaL_getmetafield (lua_State *L, int obj, const char *e);
    public static int LuaLGetMetafield(IntPtr luaState, int stackPos, string field)
    {
        // Gives the type tag of the pushed field, or Nil (0) when the object has no metatable or
        // no such field, in which case nothing is pushed.
        return (int)Of(luaState).GetMetaField(stackPos, field);
    }

    public static void LuaError(IntPtr luaState)
    {
        Of(luaState).Error();
    }

    // int lua_checkstack (lua_State *L, int extra);
    public static int LuaCheckStack(IntPtr luaState, int extra)
    {
        // 1 when the stack can grow by extra more slots.
        return Of(luaState).CheckStack(extra) ? 1 : 0;
    }

    // int lua_next (lua_State *luaState, int index);
    public static int LuaNext(IntPtr luaState, int index)
    {
        // Next pops a key and pushes the next key-value pair; 0 means the table is exhausted and
        // nothing was pushed. Start a walk by pushing nil.
        return Of(luaState).Next(index) ? 1 : 0;
    }

    // void lua_pushlightuserdata (lua_State *luaState, void *udata);
    public static void LuaPushLightUserData(IntPtr luaState, IntPtr udata)
    {
        Of(luaState).PushLightUserData(udata);
    }

    // int luaL_checkmetatable (lua_State *luaState, int obj);
    public static bool LuaLCheckMetatable(IntPtr luaState, int obj)
    {
        // The served NLua keeps its object tag private, so any metatable counts here.
        if (!Of(luaState).GetMetaTable(obj)) return false;
        // Drops the metatable GetMetaTable pushed, so the stack ends as it started whatever the
        // answer is.
        Pop(luaState, 1);
        return true;
    }

    // int lua_gethookmask (lua_State *luaState);
    public static int LuaGetHookMask(IntPtr luaState)
    {
        return (int)Of(luaState).HookMask;
    }

    // const char *lua_getupvalue (lua_State *luaState, int funcindex, int n);
    public static string LuaGetUpValue(IntPtr luaState, int funcindex, int n)
    {
        // Pushes upvalue n of the function at funcindex and returns its name, or returns null and
        // pushes nothing when there is no such upvalue.
        return Of(luaState).GetUpValue(funcindex, n);
    }
    // const char *lua_setupvalue (lua_State *luaState, int funcindex, int n);
    public static string LuaSetUpValue(IntPtr luaState, int funcindex, int n)
    {
        // Pops the top value into upvalue n and returns its name.
        return Of(luaState).SetUpValue(funcindex, n);
    }

    #endregion

    #region 封装

    //创建lua虚拟机
    public static IntPtr NewState()
    {
        var state = new KeraLua.Lua(false) { Encoding = System.Text.Encoding.Default };
        // The wrapper is stored under its own handle before the handle is returned, keeping it
        // referenced for the life of the state.
        states[state.Handle] = state;
        return state.Handle;
    }
    //关闭虚拟机
    public static void Close(IntPtr luaState)
    {
        (states.TryRemove(luaState, out var state) ? state : Of(luaState)).Close();
    }
    public static void OpenLibs(IntPtr luaState)
    {
        Of(luaState).OpenLibs();
    }
    //加载字符串
    public static int LoadString(IntPtr luaState, string chunk)
    {
        // 0 means the chunk compiled and its function is on the stack; any other status leaves an
        // error message there instead.
        return (int)Of(luaState).LoadString(chunk);
    }

    public static int LoadString(IntPtr luaState, byte[] chunk)
    {
        // The byte array goes through LoadBuffer, so the loader sees the bytes exactly as given.
        return (int)Of(luaState).LoadBuffer(chunk);
    }

    //创建table
    public static void CreateTable(IntPtr luaState,
                                   int narr,
                                   int nrec)
    {
        Of(luaState).CreateTable(narr, nrec);
    }

    //查表函数
    public static void GetTable(IntPtr luaState, int index)
    {
        Of(luaState).GetTable(index);
    }

    public static void GetField(IntPtr luaState,
                                int stackPos,
                                string meta)
    {

        Of(luaState).GetField(stackPos, meta);
    }

    public static void SetField(IntPtr luaState,
                                int stackPos,
                                string meta)
    {
        Of(luaState).SetField(stackPos, meta);
    }

    public static void PushValue(IntPtr luaState, int index)
    {
        // Pushes a copy of the value at index; the original stays where it was.
        Of(luaState).PushCopy(index);
    }

    //置表函数
    public static void SetTable(IntPtr luaState, int index)
    {
        Of(luaState).SetTable(index);
    }

    public static int DoString(IntPtr luaState, string chunk)
    {
        var error = LoadString(luaState, chunk);

        if (error != 0)
        {
            return error;
        }
        // Runs the loaded chunk with no arguments and nresults -1, so all of its results stay on
        // the stack. An errfunc of 0 means no message handler is used. A failed load returns its
        // status before this point and leaves the error message on the stack.
        return Call(luaState, 0, -1, 0);
    }

    //出栈
    public static void Pop(IntPtr luaState, int amount)
    {
        // A negative top counts from the top, so amount 2 gives -3 and the stack keeps everything
        // below the two top values.
        LuaSetTop(luaState, (-(amount) - 1));
    }

    public static int Call(IntPtr luaState,
                            int nargs,
                            int nresults,
                            int errfunc)
    {
        // Protected call: errors come back as a nonzero status with the message pushed, rather
        // than unwinding through the host.
        return (int)Of(luaState).PCall(nargs, nresults, errfunc);
    }

    public static bool IsTable(IntPtr luaState, int index)
    {
        return LuaType(luaState, index) == ((int)LuaTypes.Table);
    }

    public static bool IsNil(IntPtr luaState, int index)
    {
        return LuaType(luaState, index) == ((int)LuaTypes.Nil);
    }

    public static bool IsBoolean(IntPtr luaState, int index)
    {
        return LuaType(luaState, index) == ((int)LuaTypes.Boolean);
    }

    public static bool IsNumber(IntPtr luaState, int index)
    {
        // Compares the exact type tag, so a string such as "12" is not counted as a number here.
        return LuaType(luaState, index) == ((int)LuaTypes.Number);
    }

    public static bool IsString(IntPtr luaState, int index)
    {
        return LuaType(luaState, index) == ((int)LuaTypes.String);
    }

    public static bool IsLightUserData(IntPtr luaState, int index)
    {
        return LuaType(luaState, index) == ((int)LuaTypes.LightUserdata);
    }

    public static void NewTable(IntPtr luaState)
    {
        CreateTable(luaState, 0, 0);
    }

    /// <summary>
    /// Gives a string form that depends on the type: numbers are formatted, strings are decoded,
    /// nil gives null and any other type gives "0".
    /// </summary>
    public static string ToLString(IntPtr luaState, int index)
    {
        var type = LuaType(luaState, index);

        if (type == ((int)LuaTypes.Number))
        {
            // string.Format uses the current culture, so 1.5 may come out as "1,5".
            return string.Format("{0}", ToNumber(luaState, index));
        }

        if (type == ((int)LuaTypes.String))
        {
            uint strlen = 0;
            var buffer = ToLString(luaState, index, out strlen);

            if (buffer == null)
            {
                // A missing buffer is read as the empty string.
                return "";
            }
            var length = (int)strlen;
            var rawBuffer = buffer;

            // When the first four bytes equal these values, each byte becomes the char with the
            // same code (0–255), so the bytes pass through one for one. Any other string is
            // decoded with Encoding.Default.
            if (length > 3 && rawBuffer[0] == 27 && rawBuffer[1] == 76 && rawBuffer[2] == 117 && rawBuffer[3] == 97)
            {
                var sb = new System.Text.StringBuilder(length);
                foreach (var c in rawBuffer)
                {
                    sb.Append((char)c);
                }
                return sb.ToString();
            }
            else
            {
                return System.Text.Encoding.Default.GetString(rawBuffer);
            }
        }

        if (type == ((int)LuaTypes.Nil))
        {
            return null;
        }
        return "0";
    }

    /// <summary>
    /// Returns the registry pseudo-index as an int, for the registryIndex arguments of LuaLRef and
    /// LuaLUnref.
    /// </summary>
    public static int LuaNetRegistryIndex()
    {
        return (int)KeraLua.LuaRegistry.Index;
    }

    //得到全局变量
    public static void GetGlobal(IntPtr luaState, string name)
    {
        Of(luaState).GetGlobal(name);
    }

    //设置全局变量
    public static void SetGlobal(IntPtr luaState, string name)
    {
        Of(luaState).SetGlobal(name);
    }

    public static void LuaPushNil(IntPtr luaState)
    {
        Of(luaState).PushNil();
    }

    public static bool ToBoolean(IntPtr luaState, int index)
    {
        return Of(luaState).ToBoolean(index);
    }

    public static double ToNumber(IntPtr luaState, int index)
    {
        return Of(luaState).ToNumber(index);
    }

    //得到字符串
    public static byte[] ToLString(IntPtr luaState, int index, out uint strLen)
    {
        // KeraLua hands out a copy of the bytes, not the pointer into the state.
        var buffer = Of(luaState).ToBuffer(index, false);
        // The length is the array length, or 0 when ToBuffer gave null.
        strLen = (uint)(buffer?.Length ?? 0);
        return buffer;
    }

    //压入数字
    public static void PushNumber(IntPtr luaState, double number)
    {
        Of(luaState).PushNumber(number);
    }

    public static void PushBoolean(IntPtr luaState, bool value)
    {
        Of(luaState).PushBoolean(value);
    }

    //压入字符串
    public static void PushString(IntPtr luaState, string str)
    {
        Of(luaState).PushString(str);
    }

    public static IntPtr ToPointer(IntPtr luaState, int index)
    {
        return Of(luaState).ToPointer(index);
    }

    //压入整形
    public static void PushInteger(IntPtr luaState, int number)
    {
        Of(luaState).PushInteger(number);
    }

    public static int LuaLLoadFile(IntPtr luaState, string filename)
    {
        return (int)Of(luaState).LoadFile(filename);
    }

    public static int LuaLDoFile(IntPtr luaState, string fileName)
    {
        // Same steps as DoString, with the chunk read from fileName.
        var result = (int)Of(luaState).LoadFile(fileName);
        if (result != 0)
        {
            return result;
        }

        return (int)Of(luaState).PCall(0, -1, 0);
    }

    public static void LuaPushCClosure(IntPtr luaState, IntPtr func, int num)
    {
        // The pointer is converted only the first time it is seen. num upvalues are popped from
        // the stack into the new closure.
        Of(luaState).PushCClosure(closures.GetOrAdd(func, ToLuaFunction), num);
    }

    #endregion
}
