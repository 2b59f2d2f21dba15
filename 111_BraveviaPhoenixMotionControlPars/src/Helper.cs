/*
 * Bridges Lua scripts to the Phoenix key-value store and compares Lua tables. GetPhoenix,
 * SetPhoenix and GetType are Cdecl callbacks that read a key from Lua stack slot 1 and then read,
 * write or classify the stored object through Framework.Phoenix. Each one logs any exception with
 * the key attached. The static constructor wraps each callback in a LuaCSFunction delegate held in
 * a static property, so callers can hand it to Lua. CheckTable walks two Lua tables key by key,
 * counting equal leaves and collecting mismatch messages under a dotted path.
 */
using LuaNet;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    public class Helper
    {
        #region delegate
        /// <summary>
        /// Cdecl fixes the calling convention the delegate uses when it is marshaled to a native
        /// function pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int LuaCSFunction(IntPtr luaState);

        /// <summary>
        /// Builds the three delegates once, when the class is first used. Holding them in static
        /// properties keeps them referenced while the class is loaded, so a native pointer made
        /// from one never outlives its delegate.
        /// </summary>
        static Helper()
        {
            GetPhoenixDel = new Helper.LuaCSFunction(GetPhoenix);
            SetPhoenixDel = new Helper.LuaCSFunction(SetPhoenix);
            GetTypeDel = new Helper.LuaCSFunction(GetType);
        }
        #endregion
        public static LuaCSFunction GetPhoenixDel { get; set; }

        public static LuaCSFunction SetPhoenixDel { get; set; }
       
        public static LuaCSFunction GetTypeDel { get; set; }
      

        /// <summary>
        /// Reads the key at stack slot 1 and returns one result. Values that are not string, bool
        /// or Int32 are converted to double. A null or non-numeric value throws, is logged with
        /// the key and reads as nil.
        /// </summary>
        private static int GetPhoenix(IntPtr luastate)
        {
            string key = String.Empty;
            try
            {
                key = CLuaDLL.ToLString(luastate, 1);
                object value = Framework.Phoenix.GetObject(key);
                Type tp = value.GetType();
                if (tp == typeof(String))
                {
                    CLuaDLL.PushString(luastate, (String)value);
                }
                else if (tp == typeof(bool))
                {
                    CLuaDLL.PushBoolean(luastate, (bool)value);
                }
                else if (tp == typeof(Int32))
                {
                    // Only Int32 goes through PushInteger. A uint or long, for example 5u, falls
                    // to the last branch and reaches Lua as the number 5.0.
                    CLuaDLL.PushInteger(luastate, (Int32)value);
                }
                else
                {
                    CLuaDLL.PushNumber(luastate, Convert.ToDouble(value));
                }
                return 1;
            }
            catch (Exception ex)
            {
                // The key is appended directly after the message with no separator.
                Log.Warning(ex.Message + key);
                CLuaDLL.LuaPushNil(luastate);
                return 1;
            }
        }

        private static int SetPhoenix(IntPtr luastate)
        {
            string key = string.Empty;
            try
            {
                key = CLuaDLL.ToLString(luastate, 1);
                // The branch follows the type stored for the key, not the type of the Lua value.
                // For a bool key, slot 2 is read with ToBoolean whatever Lua passed.
                Type tp = Framework.Phoenix.GetObjectType(key);
                object value = null;
                if (tp == typeof(string) || tp.IsEnum)
                {
                    value = CLuaDLL.ToLString(luastate, 2);
                }
                else if (tp == typeof(int) ||
                         tp == typeof(uint) ||
                         tp == typeof(short) ||
                         tp == typeof(ushort) ||
                         tp == typeof(double) ||
                         tp == typeof(Int64))
                {
                    // Every listed numeric key type, Int64 included, reads slot 2 through
                    // ToNumber. That value goes to SetObject as read, with no cast to the key's
                    // own type.
                    value = CLuaDLL.ToNumber(luastate, 2);
                }
                else if (tp == typeof(bool))
                {
                    value = CLuaDLL.ToBoolean(luastate, 2);
                }
                else
                {
                    // Any other key type takes slot 2 as a string, the same as string and enum
                    // keys.
                    value = CLuaDLL.ToLString(luastate, 2);
                }
                Framework.Phoenix.SetObject(key, value);      
                return 1;                          
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message + key);
                return 1;
            }
        }

        /// <summary>
        /// Reports a small integer class for the stored object: -1 for null; 1 for string, enum,
        /// int, uint, short or ushort; 3 for double or Int64; 4 for bool; 0 for anything else. The
        /// test uses the runtime type of the value, while SetPhoenix uses the type returned by
        /// GetObjectType.
        /// </summary>
        private static int GetType(IntPtr luastate)
        {
            string key = string.Empty;
            try
            {
                key = CLuaDLL.ToLString(luastate, 1);
                object value = Framework.Phoenix.GetObject(key);
                if (value == null)
                {
                    CLuaDLL.PushInteger(luastate, -1);
                    return 1;
                }
                Type valueType = value.GetType();
                if (valueType == typeof(string) || valueType.IsEnum)
                {
                    CLuaDLL.PushInteger(luastate, 1);
                }
                else if (valueType == typeof(int)   ||
                         valueType == typeof(uint)  ||
                         valueType == typeof(short) ||
                         valueType == typeof(ushort))
                {
                    CLuaDLL.PushInteger(luastate, 1);
                }
                else if (valueType == typeof(double) || valueType == typeof(Int64))
                {
                    CLuaDLL.PushInteger(luastate, 3);
                }
                else if (valueType == typeof(bool))
                {
                    CLuaDLL.PushInteger(luastate, 4);
                }
                else
                {
                    CLuaDLL.PushInteger(luastate, 0);//非法类型
                }
                return 1;
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message + key);
                return 1;
            }
        }

        #region util

        /// <summary>
        /// Compares source against target recursively. Only keys present in source are visited. A
        /// key missing from target is skipped without an error, and keys found only in target are
        /// never examined. path is a shared stack: each key is pushed at the start of its iteration
        /// and popped at the end of it. sucess counts equal leaf values, and errorList gets one
        /// message per unequal leaf.
        /// </summary>
        public static void CheckTable(Object source, Object target, NLua nl, ref List<String> path, List<String> errorList,ref int sucess)
        {
            Dictionary<Object, Object> sourceTable = nl.GetTableItems(source);
            Dictionary<Object, Object> tagetTable = nl.GetTableItems(target);
            if (sourceTable == null && tagetTable == null) return;
            // When exactly one side yields no items, a single error naming the dotted path is
            // recorded and the tables are not compared.
            if ((sourceTable == null && tagetTable != null) || (tagetTable == null && sourceTable != null))
            {
                String name = "";
                // Each key is printed after a dot, so path ["axis","x"] gives ".axis.x".
                foreach (var pathItem in path)
                {
                    name += "." + pathItem;
                }
                errorList.Add("比较数据有空值：" + name);
                path.RemoveAt(path.Count - 1);
                return;
            }
            foreach (KeyValuePair<Object, Object> sourceItem in sourceTable)
            {
                object key = sourceItem.Key;
                path.Add(key.ToString());
                string name = "";
                foreach (var pathItem in path)
                {
                    name += "." + pathItem;
                }
                if (!tagetTable.ContainsKey(key))
                {
                    path.RemoveAt(path.Count - 1);
                }
                else
                {
                    object sourceValue = sourceItem.Value;
                    object targetValue = tagetTable[key];
                    // A pair of nulls counts as neither a success nor an error.
                    if (sourceValue == null && targetValue == null) { path.RemoveAt(path.Count - 1); continue; }
                    // Recursion happens only when both values are tables. A table compared with a
                    // scalar goes to the equality test, fails it, and is reported as a mismatch.
                    if (NLua.IsLuaTable(sourceValue) && NLua.IsLuaTable(targetValue))
                    {
                        CheckTable(sourceValue, targetValue, nl, ref path, errorList, ref sucess);
                        path.RemoveAt(path.Count - 1);
                    }
                    else if (sourceValue.Equals(targetValue))
                    {
                        sucess++;
                        path.RemoveAt(path.Count - 1);
                    }
                    else
                    {
                        errorList.Add(string.Format(
                            "值验证失败：路径{0} 设置：{1} 实际：{2}",
                            name,
                            sourceValue == null ? "null" : sourceValue.ToString(),
                            targetValue == null ? "null" : targetValue.ToString())
                            );
                        path.RemoveAt(path.Count - 1);
                    }
                }
            }
        }
        #endregion
    }
}
