using System;
using System.IO;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions.Controls;
using Bravevia.Phoenix.UI.Interactions.Properties;

namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// The UI's Lua host. Lua is the UI's own Lua state (the framework's libraries, the Input and UI
    /// functions, then UI.lua beside the program); MainLua is the runtime's main Lua state.
    /// </summary>
    public static class Scripts
    {
        private static LuaNet.NLua lua;

        /// <summary>
        /// The UI Lua state, created and loaded on first use.
        /// </summary>
        public static LuaNet.NLua Lua
        {
            get
            {
                if (lua == null)
                {
                    var state = new LuaNet.NLua();
                    state.RegisterFunction("tostring", typeof(LuaNet.NLua).GetMethod("GetActString", new Type[] { typeof(object) }));
                    state.LoadCLRPackage();
                    state.RuntimeEnv = Runtime.Instance?.Setting;
                    LuaRuntime.SetLuaLibrary(state);
                    Input.SetLuaInput(state);
                    UIOperator.SetLuaUIOperator(state);
                    lua = state;
                    if (File.Exists(UIFrames.ScriptsPath))
                    {
                        lua.DoFile(UIFrames.ScriptsPath);
                    }
                }
                return lua;
            }
        }

        public static LuaNet.NLua MainLua
        {
            get { return Runtime.Instance.MainLua; }
        }

        /// <summary>
        /// The function at path in the UI Lua state; throws when there is none.
        /// </summary>
        public static object GetLuaFunction(string path)
        {
            return GetFunction(Lua, path);
        }

        /// <summary>
        /// The function at path in the main Lua state; throws when there is none.
        /// </summary>
        public static object GetMainFunction(string path)
        {
            return GetFunction(MainLua, path);
        }

        /// <summary>
        /// Calls the UI Lua function at path.
        /// </summary>
        public static object[] Call(string path, params object[] args)
        {
            return Lua.CallFunction(path, args);
        }

        private static object GetFunction(LuaNet.NLua state, string path)
        {
            object function = state.GetFunction(path);
            if (function == null)
            {
                throw new ArgumentException(string.Format(Resources.FunctionNotExist, path));
            }
            return function;
        }
    }
}
