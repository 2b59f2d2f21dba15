/*
 * Wraps one Lua state held in a CLuaProxy and exposes it to C#. Scripts run through DoString and
 * DoFile, C# delegates become Lua globals through SetFunc, and native pointers come back from
 * GetIntPtr and GetDelegate. Named Lua functions are called through CallLuaFunction, whose results
 * are converted back to bool, number, string, pointer or string-keyed dictionaries. The public
 * constructor creates the state and, when asked, registers three helper functions before running
 * an embedded setup script. Most stack operations run under lockObj, but Pop, RawLen, the path
 * indexer and the Enter, Read, Write and Leave wrappers do not.
 */
using LuaNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Bravevia.Phoenix.NcCore;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    /// <summary>
    /// EngineLua类型,封装CLua
    /// </summary>
    public class EngineLua : IEngineLua, IDisposable
    {
        /// <summary>
        /// Shared lock that keeps one thread's push, call and pop sequence from interleaving with
        /// another's on the same Lua stack; it is assigned in EngineLua(bool), which the file-path
        /// constructor chains to.
        /// </summary>
        private readonly object lockObj;

        /// <summary>
        /// lua状态机
        /// </summary>
        internal CLuaProxy lua = null;
        /// <summary>
        /// 是否已释放
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Lua指针
        /// </summary>
        public IntPtr LuaState
        {
            get { return lua.LuaState; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="lua">底层Lua对象</param>
        /// <param name="filePath">文件路径</param>
        /// <param name="setPhoenix">是否初始化Phoenix依赖库</param>
        internal EngineLua(CLuaProxy lua, string filePath, bool setPhoenix = false)
            : this(lua, setPhoenix)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="lua">Lua指针</param>
        /// <param name="setPhoenix">是否初始化Phoenix依赖库</param>
        internal EngineLua(CLuaProxy lua, bool setPhoenix = false)
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="setPhoenix">是否初始化Phoenix依赖库</param>
        public EngineLua(bool setPhoenix = false)
        {
            // The proxy must exist before anything below is registered or run, since every helper
            // reads lua.LuaState.
            this.lua = new CLuaProxy();
            // Assigned before the SetFunc calls because SetFunc and DoString lock on it, and
            // locking on a null reference throws ArgumentNullException.
            this.lockObj = new object();

            if (setPhoenix)
            {
                // The three delegates become Lua globals before the embedded script runs, so the
                // script can refer to GetPhoenix, SetPhoenix and GetType while it loads.
                this.SetFunc(Helper.GetPhoenixDel, "GetPhoenix");
                this.SetFunc(Helper.SetPhoenixDel, "SetPhoenix");
                this.SetFunc(Helper.GetTypeDel, "GetType");

                Assembly asm = Assembly.GetAssembly(typeof(EngineLua));
                // If this name does not match an embedded resource, GetManifestResourceStream
                // returns null and the StreamReader constructor throws ArgumentNullException.
                String name = "Bravevia.Phoenix.MotionControl.ParseEngine.PhoenixString.lua";
                using (Stream stream = asm.GetManifestResourceStream(name))
                {
                    StreamReader sr = new StreamReader(stream);
                    // The whole script runs as one chunk; a Lua error surfaces as an Exception
                    // from DoString, so construction fails.
                    this.DoString(sr.ReadToEnd());
                }
            }
        }

        /// <summary>
        /// NcLua构造函数
        /// </summary>
        /// <param name="filePath">加载的脚本文件路径</param>
        /// <param name="setPhoenix">是否初始化Phoenix依赖库</param>
        public EngineLua(string filePath, bool setPhoenix = false)
            : this(setPhoenix)
        {
            // Runs after the chained constructor, so the file already sees the helper globals when
            // setPhoenix is true; a load or runtime error throws from DoFile.
            DoFile(filePath);
        }

        #region IEngineLua 接口实现

        // 执行字符串
        /// <summary>
        /// 执行字符串
        /// </summary>
        /// <param name="str">字符串内容</param>
        public void DoString(string str)
        {
            lock (this.lockObj)
            {
                // A nonzero status means loading or running failed, and the error message sits at
                // the stack top, where ToLString reads it for the exception text.
                if (CLuaDLL.DoString(this.lua.LuaState, str) != 0)
                {
                    string s = CLuaDLL.ToLString(this.lua.LuaState, -1);
                    throw new Exception(s);
                }
            }
        }

        /// <summary>
        /// 执行lua脚本文件
        /// </summary>
        /// <param name="str">lua脚本路径</param>
        public void DoFile(string str)
        {
            lock (this.lockObj)
            {
                // Same error convention as DoString. The path is handed to Lua as given, so a
                // relative path resolves against the process working directory.
                if (CLuaDLL.LuaLDoFile(this.lua.LuaState, str) != 0)
                {
                    string s = CLuaDLL.ToLString(this.lua.LuaState, -1);
                    throw new Exception(s);
                }
            }
        }

        // 获取变量指针
        /// <summary>
        /// 获取变量指针
        /// </summary>
        /// <param name="name">变量名</param>
        public void GetGlobal(string name)
        {
            lock (lockObj)
            {
                // Pushes the global's value (nil if absent) and leaves it on the stack; the caller
                // owns that slot and removes it with Pop once it has been read.
                CLuaDLL.GetGlobal(this.lua.LuaState, name);
            }
        }

        /// <summary>
        /// 返回多个lua变量
        /// </summary>
        /// <param name="count">变量个数</param>
        public void Pop(int count = 1)
        {
            // Discards the top count slots, for example after GetGlobal; unlike most members here
            // it does not take lockObj.
            CLuaDLL.Pop(this.lua.LuaState, count);
        }

        /// <summary>
        /// 设置符号
        /// </summary>
        /// <param name="dele">Func类</param>
        /// <param name="name">符号名</param>
        public void SetFunc(Delegate dele, string name)
        {
            // Marshal.GetFunctionPointerForDelegate does not keep the delegate alive, so the
            // caller must hold a reference to dele for as long as Lua may call the registered
            // function.
            IntPtr intptr = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(dele);
            lock (lockObj)
            {
                // Pushed with zero upvalues, then SetGlobal pops it into the global named name, so
                // the stack ends as it began; an existing global of that name is replaced.
                CLuaDLL.LuaPushCClosure(this.lua.LuaState, intptr, 0);
                CLuaDLL.SetGlobal(this.lua.LuaState, name);
            }
        }

        /// <summary>
        /// 得到C#中定义的DeleGate
        /// </summary>
        /// <param name="code">Dll模块中的方法的符号名</param>
        /// <param name="type">方法对应的类型</param>
        /// <returns></returns>
        public Delegate GetDelegate(string code, Type type)
        {
            // After code runs, it must leave a light userdata on the stack top; any other result
            // makes the check below throw.
            DoString(code);
            lock (lockObj)
            {
                //本地变量找不到，先看看用户数据中lua.lua.LuaState中是不是被挂起来了
                if (!CLuaDLL.IsLightUserData(lua.LuaState, -1))
                {
                    //本地变量中找不到，则抛出异常
                    throw new Exception(string.Format("Can not find {0}", code));
                }

                // GetIntPtr runs code again and takes its own pointer. Calling it while lockObj is
                // held works because Monitor locks are reentrant on the same thread.
                IntPtr intptr = GetIntPtr(code);
                // type must be a delegate type whose signature matches the native function; the
                // marshaler cannot check this, so a mismatch shows only when the delegate is
                // invoked.
                return System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(intptr, type);
            }
        }

        /// <summary>
        /// 得到符号对应的指针
        /// </summary>
        /// <param name="code">Dll模块中的方法的符号名</param>
        /// <returns></returns>
        public IntPtr GetIntPtr(string code)
        {
            DoString(code);
            lock (lockObj)
            {
                //本地变量找不到，先看看用户数据中lua.lua.LuaState中是不是被挂起来了
                if (!CLuaDLL.IsLightUserData(lua.LuaState, -1))
                {
                    //本地变量中找不到，则抛出异常
                    throw new Exception(string.Format("Can not find {0}", code));
                }

                // The pointer is copied out before Pop, because the slot is gone once it is
                // popped.
                IntPtr reVal = CLuaDLL.ToPointer(lua.LuaState, -1);
                CLuaDLL.Pop(lua.LuaState, 1);

                return reVal;
            }
        }

        /// <summary>
        /// Lua表中元素个数
        /// </summary>
        /// <param name="index">栈中索引位置</param>
        /// <returns>元素个数</returns>
        public int RawLen(int index)
        {
            // Raw length ignores any __len metamethod; for a sequence like {10, 20, 30} at the
            // given index it returns 3. It does not take lockObj.
            return CLuaDLL.LuaRawLen(lua.LuaState, index);
        }

        #endregion IEngineLua 接口实现

        #region 调用lua中的function

        private object[] CallLua(string function, object[] inparams, int outparams)
        {
            lock (this.lockObj)
            {
                // A zero state handle means there is no Lua state to call into, so null is
                // returned instead of throwing.
                if (this.lua.LuaState == IntPtr.Zero)
                    return null;

                //记录栈顶指针
                int top = CLuaDLL.LuaGetTop(this.lua.LuaState);

                //压栈
                CLuaDLL.GetGlobal(this.lua.LuaState, function);
                // Arguments are pushed after the function so Lua receives them in order; a null
                // element throws NullReferenceException at GetType.
                int n = inparams == null ? 0 : inparams.Length;
                for (int i = 0; i < n; i++)
                {
                    // Types are matched exactly: bool, string and IntPtr map to Lua boolean,
                    // string and light userdata. Every other value goes through ToString and
                    // double.Parse, so int 5 becomes "5" and then 5.0, while text that is not a
                    // number throws FormatException.
                    Type t = inparams[i].GetType();
                    if (t == typeof(System.Boolean))
                        CLuaDLL.PushBoolean(this.lua.LuaState, (bool)inparams[i]);
                    else if (t == typeof(string))
                        CLuaDLL.PushString(this.lua.LuaState, inparams[i].ToString());
                    else if (t == typeof(IntPtr))
                        CLuaDLL.LuaPushLightUserData(this.lua.LuaState, (IntPtr)inparams[i]);
                    else
                        CLuaDLL.PushNumber(this.lua.LuaState, double.Parse(inparams[i].ToString()));
                }

                //执行
                if (CLuaDLL.Call(this.lua.LuaState, n, outparams, 0) != 0)
                {
                    // On failure the error message is at the stack top and becomes the exception
                    // text.
                    string s = CLuaDLL.ToLString(this.lua.LuaState, -1);
                    throw new Exception(s);
                }
                //出栈
                return PopValues(top);
            }
        }

        /// <summary>
        /// 调用lua函数
        /// </summary>
        /// <param name="function">函数名</param>
        /// <param name="inparams">入参</param>
        /// <param name="outparams">出参个数</param>
        /// <returns>返回值列表</returns>
        public object[] CallLuaFunction(string function, object[] inparams, int outparams)
        {
            // CallLua runs inside ExternalModule.Invoke through this lambda, and whatever Invoke
            // returns for it is the result. That result can be null when there is no state or no
            // values came back.
            return ExternalModule.Invoke<object[]>(() => { return CallLua(function, inparams, outparams); });
        }

        /// <summary>
        /// Converts everything pushed since oldTop into C# values, then shrinks the stack back to
        /// oldTop. Example: oldTop 3 with two results gives newTop 5, so slots 4 and 5 are
        /// converted in that order and the array keeps Lua's return order.
        /// </summary>
        private Object[] PopValues(int oldTop)
        {
            int newTop = CLuaDLL.LuaGetTop(this.lua.LuaState);
            // No new slots yields null, not an empty array, so a call with outparams 0 returns
            // null.
            if (oldTop == newTop)
                return null;

            List<object> retvals = new List<object>();
            for (int i = oldTop + 1; i <= newTop; i++)
            {
                // Conversion must finish before LuaSetTop below discards these slots. Absolute
                // indices are passed here, which GetTableItems relies on.
                retvals.Add(GetAsType(i));
            }

            CLuaDLL.LuaSetTop(this.lua.LuaState, oldTop);
            return retvals.ToArray();
        }

        private Object GetAsType(int index)
        {
            // Tables become dictionaries, numbers come through ToNumber and light userdata through
            // ToPointer; nil, functions, full userdata and threads all map to null.
            CLuaDLL.LuaTypes luatype = (CLuaDLL.LuaTypes)CLuaDLL.LuaType(this.lua.LuaState, index);

            switch (luatype)
            {
                case CLuaDLL.LuaTypes.LUA_TBOOLEAN:
                    return CLuaDLL.ToBoolean(this.lua.LuaState, index);
                case CLuaDLL.LuaTypes.LUA_TLIGHTUSERDATA:
                    return CLuaDLL.ToPointer(this.lua.LuaState, index);
                case CLuaDLL.LuaTypes.LUA_TNUMBER:
                    return CLuaDLL.ToNumber(this.lua.LuaState, index);
                case CLuaDLL.LuaTypes.LUA_TSTRING:
                    return CLuaDLL.ToLString(this.lua.LuaState, index);
                case CLuaDLL.LuaTypes.LUA_TTABLE:
                    return this.GetTableItems(index);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Walks the table with the lua_next protocol. A nil is pushed as the starting key, each
        /// LuaNext pops the key and pushes the next key and value, and a zero return ends the walk
        /// with nothing left pushed. index must be absolute, because the pushes here would shift a
        /// negative index off the table.
        /// </summary>
        private Object GetTableItems(int index)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            CLuaDLL.LuaPushNil(this.lua.LuaState);
            while (CLuaDLL.LuaNext(this.lua.LuaState, index) != 0)
            {
                // Keys are read through ToLString, so both numeric and string keys become string
                // dictionary keys; Dictionary.Add below throws if two keys come out as the same
                // text.
                string key = CLuaDLL.ToLString(this.lua.LuaState, -2);
                object val = null;
                CLuaDLL.LuaTypes luatype = (CLuaDLL.LuaTypes)CLuaDLL.LuaType(this.lua.LuaState, -1);
                switch (luatype)
                {
                    case CLuaDLL.LuaTypes.LUA_TBOOLEAN:
                        val = CLuaDLL.ToBoolean(this.lua.LuaState, -1);
                        break;
                    case CLuaDLL.LuaTypes.LUA_TNUMBER:
                        val = CLuaDLL.ToNumber(this.lua.LuaState, -1);
                        break;
                    case CLuaDLL.LuaTypes.LUA_TSTRING:
                        val = CLuaDLL.ToLString(this.lua.LuaState, -1);
                        break;
                    case CLuaDLL.LuaTypes.LUA_TTABLE:
                        // The nested table is at the stack top, and its absolute position is
                        // passed so the recursion's own pushes do not move it. The recursive walk
                        // leaves the stack as it found it, so the Pop below still removes this
                        // value.
                        int newindex = CLuaDLL.LuaGetTop(this.lua.LuaState);
                        val = this.GetTableItems(newindex);
                        break;
                    case CLuaDLL.LuaTypes.LUA_TLIGHTUSERDATA:
                        val = CLuaDLL.LuaToUserData(this.lua.LuaState, -1);
                        break;
                    case CLuaDLL.LuaTypes.LUA_TNIL:
                        break;
                    default:
                        break;
                }
                dic.Add(key, val);
                // Only the value is popped; the key must stay on the stack for the next LuaNext
                // call.
                CLuaDLL.Pop(this.lua.LuaState, 1);
            }
            return dic;
        }
        #endregion 调用lua中的function

        /// <summary>
        /// 针对完整路径的参数读写(路径之间的分隔符由flag决定)
        /// </summary>
        /// <param name="fullPath">变量的完整路径</param>
        /// <param name="flag">路径中间的分隔符</param>
        /// <returns>变量的值</returns>
        public object this[string fullPath, char flag]
        {
            // Reads and writes through the proxy with a path split by flag, for example "a.b" with
            // '.'; it does not take lockObj.
            get { return this.lua[fullPath, flag]; }
            set { this.lua[fullPath, flag] = value; }
        }

        #region IFunctionAdapter 接口实现

        /// <summary>
        /// 在指定的路径中的table中查找对应的除了数组外的项进行相应的读操作
        /// </summary>
        /// <param name="str">路径，该路径指向一个“查找区域”</param>
        /// <returns>查找成功与否</returns>
        public bool Enter(string str)
        {
            // Enter selects the table that the Read and Write overloads then work on, and Leave
            // steps back out. These wrappers pass straight to the proxy without lockObj.
            return this.lua.Enter(str);
        }

        /// <summary>
        /// 在当前路径下的table中查找对应的除了数组外的项进行相应的读操作
        /// </summary>
        /// <param name="index">为在当前路径下要查找的项的数组下标</param>
        /// <returns>查找成功与否</returns>
        public bool Enter(int index)
        {
            return this.lua.Enter(index);
        }

        /// <summary>
        /// 离开进入过的table
        /// </summary>
        public void Leave()
        {
            // Pairs with Enter; how far it steps back is decided by the proxy.
            this.lua.Leave();
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="b">外部传入的参数，可为任何类型</param>
        /// <param name="index">在当前区域中的下标（从1开始）</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref bool b, int index)
        {
            // Index overloads take 1-based positions and name overloads take field names. The
            // return value reports whether the item was found, and the ref argument carries the
            // value out.
            return this.lua.Read(ref b, index);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="b">外部传入的参数，可为任何类型</param>
        /// <param name="name">在当前区域中的名字</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref bool b, string name)
        {
            return this.lua.Read(ref b, name);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="name">在当前区域中的下标（从1开始）</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref double v, int name)
        {
            return this.lua.Read(ref v, name);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="name">在当前区域中的名字</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref double v, string name)
        {
            return this.lua.Read(ref v, name);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="name">在当前区域中的下标（从1开始）</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref int v, int name)
        {
            return this.lua.Read(ref v, name);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="name">在当前区域中的名字</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref int v, string name)
        {
            return this.lua.Read(ref v, name);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="length">变长度(大于等于v的length)，否则效果和Read(ref string v, int index, double min, double max)一样</param>
        /// <param name="index">在当前区域中的下标（从1开始）</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref string v, int length, int index)
        {
            return this.lua.Read(ref v, length, index);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="length">变长度(大于等于v的length)，否则效果和Read(ref string v, int index, double min, double max)一样</param>
        /// <param name="name">在当前区域中的名字</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref string v, int length, string name)
        {
            return this.lua.Read(ref v, length, name);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="index">在当前区域中的下标（从1开始）</param>
        /// <param name="min">范围下限，小于它则用预先设定过的缺省值</param>
        /// <param name="max">范围上限，大于它则用预先设定过的缺省值</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref double v, int index, double min, double max)
        {
            return this.lua.Read(ref v, index, min, max);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="name">在当前区域中的名字</param>
        /// <param name="min">范围下限，小于它则用预先设定过的缺省值</param>
        /// <param name="max">范围上限，大于它则用预先设定过的缺省值</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref double v, string name, double min, double max)
        {
            return this.lua.Read(ref v, name, min, max);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="index">在当前区域中的下标（从1开始）</param>
        /// <param name="min">范围下限，小于它则用预先设定过的缺省值</param>
        /// <param name="max">范围上限，大于它则用预先设定过的缺省值</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref int v, int index, double min, double max)
        {
            return this.lua.Read(ref v, index, min, max);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="name">在当前区域中的名字</param>
        /// <param name="min">范围下限，小于它则用预先设定过的缺省值</param>
        /// <param name="max">范围上限，大于它则用预先设定过的缺省值</param>
        /// <returns>查找成功与否</returns>
        public bool Read(ref int v, string name, double min, double max)
        {
            return this.lua.Read(ref v, name, min, max);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项，用外部传入的参数改写该table中指定项的值。
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="index">在当前区域中的下标（从1开始）</param>
        /// <returns>写操作成功与否</returns>
        public bool Write(bool v, int index)
        {
            // Writes go into the currently entered table and report success; like the reads, they
            // take no lock.
            return this.lua.Write(v, index);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项，用外部传入的参数改写该table中指定项的值。
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="name">在当前区域中的名字</param>
        /// <returns>写操作成功与否</returns>
        public bool Write(bool v, string name)
        {
            return this.lua.Write(v, name);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项，用外部传入的参数改写该table中指定项的值。
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="index">在当前区域中的下标（从1开始）</param>
        /// <returns>写操作成功与否</returns>
        public bool Write(double v, int index)
        {
            return this.lua.Write(v, index);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项，用外部传入的参数改写该table中指定项的值。
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="name">在当前区域中的名字</param>
        /// <returns>写操作成功与否</returns>
        public bool Write(double v, string name)
        {
            return this.lua.Write(v, name);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项，用外部传入的参数改写该table中指定项的值。
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="index">在当前区域中的下标（从1开始）</param>
        /// <returns>写操作成功与否</returns>
        public bool Write(string v, int index)
        {
            return this.lua.Write(v, index);
        }

        /// <summary>
        /// 在由Enter()和多个Leave()确定的table中查找对应的名字或序号的项，用外部传入的参数改写该table中指定项的值。
        /// </summary>
        /// <param name="v">外部传入的参数，可为任何类型</param>
        /// <param name="name">在当前区域中的名字</param>
        /// <returns>写操作成功与否</returns>
        public bool Write(string v, string name)
        {
            return this.lua.Write(v, name);
        }

        /// <summary>
        /// 查找指定table的全部内容
        /// </summary>
        /// <param name="name">table名字</param>
        /// <returns>table的全部内容字符串</returns>
        public string GetTableString(string name)
        {
            lock (this.lockObj)
            {
                // Unlike the Enter, Read and Write wrappers, this call holds lockObj while the
                // proxy builds the text.
                return this.lua.GetTableString(name);
            }
        }

        #endregion IFunctionAdapter 接口实现

        #region IDisposable 成员

        /// <summary>
        /// 析构函数
        /// </summary>
        ~EngineLua()
        {
            // From the finalizer the proxy is not touched, since it may already have been
            // finalized; only the flag is set.
            this.Dispose(false);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否主动释放</param>
        private void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls into no-ops, so the proxy is disposed at most
            // once.
            if (this.disposed) return;
            //执行显示的释放资源，包括托管资源和非托管资源
            if (disposing)
            {
                this.lua.Dispose();
            }
            this.disposed = true;
        }
        #endregion IDisposable 成员
    }
}
