using System.Reflection;
using LuaNet;
using Bravevia.Phoenix.Framework;

namespace Diagnosis
{
    /// <summary>
    /// Wraps a separate NLua instance loaded with the runtime's Lua library, apart from
    /// LuaRuntime.MainLua.
    /// </summary>
    public class NLua_D
    {
        private LuaNet.NLua lua = null;

        public NLua_D()
        {
            lua = new LuaNet.NLua();
            LuaRuntime.SetLuaLibrary(lua);
        }

        public object[] DoString(string chunk)
        {
            return lua.DoString(chunk);
        }

        /// <summary>
        /// Finds the table.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public object FindTable(object table, string key)
        {
            return lua.FindTable(table, key);
        }

        /// <summary>
        /// Registers the function.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="target">The target.</param>
        /// <param name="function">The function.</param>
        /// <returns></returns>
        public object RegisterFunction(string path, object target, MethodBase function)
        {
            return lua.RegisterFunction(path, target, function);
        }
    }
}
