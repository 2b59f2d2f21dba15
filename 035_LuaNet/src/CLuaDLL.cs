using System;
using System.Runtime.InteropServices;

namespace LuaNet;

/// <summary>
/// Static wrappers over KeraLua.Lua. Stack indexes follow the Lua C API: positive indexes count
/// from the bottom and negative ones from the top, so -1 is the top value.
/// </summary>
public static class CLuaDLL
{
    #region 类型

    /// <summary>
    /// Values match the Lua C API type tags returned by LuaType. None means the index points past
    /// the stack; it is not a nil value.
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
    }

    #endregion

    #region API

    public static int LuaGC(IntPtr luaState, int what, int data)
    {
        return KeraLua.Lua.LuaGC(luaState, what, data);
    }

    public static IntPtr LuaTypeName(IntPtr luaState, int type)
    {
        return KeraLua.Lua.LuaTypeName(luaState, type);
    }

    public static void LuaLError(IntPtr luaState, string message)
    {
        KeraLua.Lua.LuaLError(luaState, message);
    }

    public static void LuaLWhere(IntPtr luaState, int level)
    {
        KeraLua.Lua.LuaLWhere(luaState, level);
    }

    public static void LuaSetTop(IntPtr luaState, int newTop)
    {
        KeraLua.Lua.LuaSetTop(luaState, newTop);
    }

    public static void LuaInsert(IntPtr luaState, int newTop)
    {
        KeraLua.Lua.LuaInsert(luaState, newTop);
    }

    public static int LuaRawLen(IntPtr luaState, int newTop)
    {
        return KeraLua.Lua.LuaRawLen(luaState, newTop);
    }

    public static void LuaRemove(IntPtr luaState, int index)
    {
        KeraLua.Lua.LuaRemove(luaState, index);
    }

    public static void LuaRawGet(IntPtr luaState, int index)
    {
        // Raw access skips the __index and __newindex metamethods. LuaRawGet replaces the key on
        // top with its value; LuaRawSet pops both the key and the value.
        KeraLua.Lua.LuaRawGet(luaState, index);
    }

    public static void LuaRawSet(IntPtr luaState, int index)
    {
        KeraLua.Lua.LuaRawSet(luaState, index);
    }

    public static void LuaSetMetatable(IntPtr luaState, int objIndex)
    {
        KeraLua.Lua.LuaSetMetatable(luaState, objIndex);
    }

    // int lua_getmetatable (lua_State *luaState, int objIndex);
    public static int LuaGetMetatable(IntPtr luaState, int objIndex)
    {
        // Returns 0 and pushes nothing when the value has no metatable.
        return KeraLua.Lua.LuaGetMetatable(luaState, objIndex);
    }

    public static void LuaReplace(IntPtr luaState, int index)
    {
        KeraLua.Lua.LuaReplace(luaState, index);
    }

    public static int LuaGetTop(IntPtr luaState)
    {
        return KeraLua.Lua.LuaGetTop(luaState);
    }

    // int lua_type (lua_State *luaState, int index);
    public static int LuaType(IntPtr luaState, int index)
    {
        return KeraLua.Lua.LuaType(luaState, index);
    }

    // int luaL_ref (lua_State *L, int t);
    public static int LuaLRef(IntPtr luaState, int registryIndex)
    {
        // Pops the top value and returns an integer handle to it. The handle stays valid until it
        // is passed to LuaLUnref with the same table index.
        return KeraLua.Lua.LuaLRef(luaState, registryIndex);
    }

    public static void LuaRawGetI(IntPtr luaState, int tableIndex, int index)
    {
        KeraLua.Lua.LuaRawGetI(luaState, tableIndex, index);
    }

    public static void LuaRawSetI(IntPtr luaState, int tableIndex, int index)
    {
        KeraLua.Lua.LuaRawSetI(luaState, tableIndex, index);
    }

    public static IntPtr LuaNewUserData(IntPtr luaState, uint size)
    {
        return KeraLua.Lua.LuaNewUserData(luaState, size);
    }

    // void *lua_touserdata (lua_State *L, int index);
    public static IntPtr LuaToUserData(IntPtr luaState, int index)
    {
        return KeraLua.Lua.LuaToUserData(luaState, index);
    }
    // void luaL_unref (lua_State *L, int t, int ref);
    public static void LuaLUnref(IntPtr luaState, int registryIndex, int reference)
    {
        KeraLua.Lua.LuaLUnref(luaState, registryIndex, reference);
    }

    // int lua_iscfunction (lua_State *luaState, int index);
    public static bool LuaIsCFunction(IntPtr luaState, int index)
    {
        return KeraLua.Lua.LuaIsCFunction(luaState, index);
    }

    // int luaL_newmetatable (lua_State *L, const char *tname);
    public static int LuaLNewMetatable(IntPtr luaState, string meta)
    {
        return KeraLua.Lua.LuaLNewMetatable(luaState, meta);
    }

    // void *luaL_checkudata (lua_State *L, int ud, const char *tname);
    public static IntPtr LuaLCheckUData(IntPtr luaState, int stackPos, string meta)
    {
        return KeraLua.Lua.LuaLCheckUData(luaState, stackPos, meta);
    }

    // int luaL_getmetafield (lua_State *L, int obj, const char *e);
    public static int LuaLGetMetafield(IntPtr luaState, int stackPos, string field)
    {
        return KeraLua.Lua.LuaLGetMetafield(luaState, stackPos, field);
    }

    public static void LuaError(IntPtr luaState)
    {
        KeraLua.Lua.LuaError(luaState);
    }

    // int lua_checkstack (lua_State *L, int extra);
    public static int LuaCheckStack(IntPtr luaState, int extra)
    {
        // Returns 0 when the stack cannot grow by extra slots. Nothing is pushed in either case.
        return KeraLua.Lua.LuaCheckStack(luaState, extra);
    }

    // int lua_next (lua_State *luaState, int index);
    public static int LuaNext(IntPtr luaState, int index)
    {
        // Pops a key and pushes the next key-value pair, or returns 0 and pushes nothing at the
        // end. Start with nil on top, and pop only the value each turn so the key is there for the
        // next call.
        return KeraLua.Lua.LuaNext(luaState, index);
    }

    // void lua_pushlightuserdata (lua_State *luaState, void *udata);
    public static void LuaPushLightUserData(IntPtr luaState, IntPtr udata)
    {
        KeraLua.Lua.LuaPushLightUserData(luaState, udata);
    }

    // int luaL_checkmetatable (lua_State *luaState, int obj);
    public static bool LuaLCheckMetatable(IntPtr luaState, int obj)
    {
        return KeraLua.Lua.LuaLCheckMetatable(luaState, obj);
    }

    // int lua_gethookmask (lua_State *luaState);
    public static int LuaGetHookMask(IntPtr luaState)
    {
        return KeraLua.Lua.LuaGetHookMask(luaState);
    }

    // const char *lua_getupvalue (lua_State *luaState, int funcindex, int n);
    public static IntPtr LuaGetUpValue(IntPtr luaState, int funcindex, int n)
    {
        return KeraLua.Lua.LuaGetUpValue(luaState, funcindex, n);
    }
    // const char *lua_setupvalue (lua_State *luaState, int funcindex, int n);
    public static IntPtr LuaSetUpValue(IntPtr luaState, int funcindex, int n)
    {
        return KeraLua.Lua.LuaSetUpValue(luaState, funcindex, n);
    }

    #endregion

    #region 封装

    //创建lua虚拟机
    public static IntPtr NewState()
    {
        return KeraLua.Lua.LuaLNewState();
    }
    //关闭虚拟机
    public static void Close(IntPtr luaState)
    {
        KeraLua.Lua.LuaClose(luaState);
    }
    public static void OpenLibs(IntPtr luaState)
    {
        KeraLua.Lua.LuaLOpenLibs(luaState);
    }
    //加载字符串
    public static int LoadString(IntPtr luaState, string chunk)
    {
        // A non-zero result means the chunk was not compiled, and the error message sits on top of
        // the stack instead of a function.
        return KeraLua.Lua.LuaLLoadString(luaState, chunk);
    }

    public static int LoadString(IntPtr luaState, byte[] chunk)
    {
        return KeraLua.Lua.LuaLLoadString(luaState, chunk);
    }

    //创建table
    public static void CreateTable(IntPtr luaState,
                                   int narr,
                                   int nrec)
    {
        KeraLua.Lua.LuaCreateTable(luaState, narr, nrec);
    }

    //查表函数
    public static void GetTable(IntPtr luaState, int index)
    {
        KeraLua.Lua.LuaGetTable(luaState, index);
    }

    public static void GetField(IntPtr luaState,
                                int stackPos,
                                string meta)
    {

        KeraLua.Lua.LuaGetField(luaState, stackPos, meta);
    }

    public static void SetField(IntPtr luaState,
                                int stackPos,
                                string meta)
    {
        KeraLua.Lua.LuaSetField(luaState, stackPos, meta);
    }

    public static void PushValue(IntPtr luaState, int index)
    {
        KeraLua.Lua.LuaPushValue(luaState, index);
    }

    //置表函数
    public static void SetTable(IntPtr luaState, int index)
    {
        KeraLua.Lua.LuaSetTable(luaState, index);
    }

    /// <summary>
    /// Compiles the chunk, then runs it in protected mode. With nresults -1, every value the chunk
    /// returns is left on the stack, so the caller must pop them.
    /// </summary>
    public static int DoString(IntPtr luaState, string chunk)
    {
        var error = LoadString(luaState, chunk);

        if (error != 0)
        {
            return error;
        }
        return Call(luaState, 0, -1, 0);
    }

    //出栈
    public static void Pop(IntPtr luaState, int amount)
    {
        // A negative top drops values from the top. Example: amount 2 gives newTop -3, which
        // removes the two topmost values.
        LuaSetTop(luaState, (-(amount) - 1));
    }

    public static int Call(IntPtr luaState,
                            int nargs,
                            int nresults,
                            int errfunc)
    {
        // Protected call. An error comes back as a non-zero code with the message on top of the
        // stack, instead of escaping into the host.
        return KeraLua.Lua.LuaNetPCall(luaState, nargs, nresults, errfunc);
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

    /// <summary>
    /// This is an exact type match, so a string such as "12" is reported as a string, not a number.
    /// </summary>
    public static bool IsNumber(IntPtr luaState, int index)
    {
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
    /// Only number, string and nil are converted; any other type comes back as "0". Nil gives null,
    /// and a string with no buffer gives "".
    /// </summary>
    public static string ToLString(IntPtr luaState, int index)
    {
        var type = LuaType(luaState, index);

        if (type == ((int)LuaTypes.Number))
        {
            // Formats with the current culture, so the decimal separator follows the thread's
            // settings.
            return string.Format("{0}", ToNumber(luaState, index));
        }

        if (type == ((int)LuaTypes.String))
        {
            uint strlen = 0;
            var buffer = ToLString(luaState, index, out strlen);

            if (buffer == IntPtr.Zero)
            {
                return "";
            }
            var length = (int)strlen;
            var rawBuffer = new byte[length];
            Marshal.Copy(buffer, rawBuffer, 0, length);

            // When the data starts with this four-byte signature, each byte is copied into one
            // char, so every byte value survives unchanged. Other strings are decoded with the
            // ANSI code page.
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
                return Marshal.PtrToStringAnsi(buffer, length);
            }
        }

        if (type == ((int)LuaTypes.Nil))
        {
            return null;
        }
        return "0";
    }

    public static int LuaNetRegistryIndex()
    {
        return KeraLua.Lua.LuaNetRegistryIndex();
    }

    //得到全局变量
    public static void GetGlobal(IntPtr luaState, string name)
    {
        KeraLua.Lua.LuaNetGetGlobal(luaState, name);
    }

    //设置全局变量
    public static void SetGlobal(IntPtr luaState, string name)
    {
        // Pops the value on top of the stack and stores it under name.
        KeraLua.Lua.LuaNetSetGlobal(luaState, name);
    }

    public static void LuaPushNil(IntPtr luaState)
    {
        KeraLua.Lua.LuaPushNil(luaState);
    }

    public static bool ToBoolean(IntPtr luaState, int index)
    {
        // Only nil and false read as false; a number 0 reads as true.
        return KeraLua.Lua.LuaToBoolean(luaState, index) != 0;
    }

    public static double ToNumber(IntPtr luaState, int index)
    {
        var number = KeraLua.Lua.LuaNetToNumber(luaState, index);

        return number;
    }

    //得到字符串
    public static IntPtr ToLString(IntPtr luaState, int index, out uint strLen)
    {
        return KeraLua.Lua.LuaToLString(luaState, index, out strLen);
    }

    //压入数字
    public static void PushNumber(IntPtr luaState, double number)
    {
        KeraLua.Lua.LuaPushNumber(luaState, number);
    }

    public static void PushBoolean(IntPtr luaState, bool value)
    {
        KeraLua.Lua.LuaPushBoolean(luaState, value ? 1 : 0);
    }

    //压入字符串
    public static void PushString(IntPtr luaState, string str)
    {
        KeraLua.Lua.LuaPushString(luaState, str);
    }

    public static IntPtr ToPointer(IntPtr luaState, int index)
    {
        return KeraLua.Lua.LuaToPointer(luaState, index);
    }

    //压入整形
    public static void PushInteger(IntPtr luaState, int number)
    {
        KeraLua.Lua.LuaPushInteger(luaState, number);
    }

    public static int LuaLLoadFile(IntPtr luaState, string filename)
    {
        return KeraLua.Lua.LuaNetLoadFile(luaState, filename);
    }

    /// <summary>
    /// Same sequence as DoString, but the chunk comes from a file.
    /// </summary>
    public static int LuaLDoFile(IntPtr luaState, string fileName)
    {
        var result = KeraLua.Lua.LuaNetLoadFile(luaState, fileName);
        if (result != 0)
        {
            return result;
        }

        return KeraLua.Lua.LuaNetPCall(luaState, 0, -1, 0);
    }

    public static void LuaPushCClosure(IntPtr luaState, IntPtr func, int num)
    {
        KeraLua.Lua.LuaPushCClosure(luaState, func, num);
    }

    #endregion
}
