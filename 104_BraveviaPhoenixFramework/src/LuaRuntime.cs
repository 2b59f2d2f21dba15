using System;
using System.Linq;
using LuaNet;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The framework's Lua side: the main Lua state and the libraries a Lua state gets.
    /// </summary>
    public static class LuaRuntime
    {
        public static NLua MainLua => Runtime.Instance?.MainLua;

        /// <summary>
        /// Registers the framework's Lua libraries (Lua_Phoenix as CLR.Phoenix, Lua_Log as
        /// CLR.Log, ...), the unit conversions and the localizer's LS in lua.
        /// </summary>
        public static void SetLuaLibrary(NLua lua)
        {
            var libraries = typeof(LuaLibarayBase).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(LuaLibarayBase)) && !t.IsAbstract);
            foreach (var type in libraries)
            {
                var library = Activator.CreateInstance(type, lua);
                LUA_CLR.RegistFunctionsWithTag(lua, type, library, type.Name.Substring(type.Name.IndexOf('_') + 1));
            }
            UnitService.SetLuaLibrary(lua);
            Localization.Localizer.SetLuaLibrary(lua);
        }
    }
}
