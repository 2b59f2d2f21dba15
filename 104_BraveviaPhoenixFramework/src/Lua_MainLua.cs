/*
 * Exposes three functions to Lua scripts: Call runs another script by path through
 * PhoenixFramework, while Get and Set read and write settings properties by path through
 * Settings.Instance.
 */
using LuaNet;
using Bravevia.Phoenix.Messages;

namespace Bravevia.Phoenix.Framework
{
    public class Lua_MainLua : LuaLibarayBase
    {
        public Lua_MainLua(NLua lua)
            : base(lua)
        {
        }

        [LuaFunction]
        public object[] Call(string path, params object[] args)
        {
            return PhoenixFramework.Instance.CallScript(path, args);
        }

        [LuaFunction]
        public object Get(string path)
        {
            return Settings.Instance.GetProperty(path);
        }

        [LuaFunction]
        public void Set(string path, object value)
        {
            Settings.Instance.SetPropertyExt(path, value);
        }
    }
}
