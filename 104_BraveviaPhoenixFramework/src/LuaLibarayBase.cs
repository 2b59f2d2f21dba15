using System;
using LuaNet;

namespace Bravevia.Phoenix.Framework
{
    public abstract class LuaLibarayBase
    {
        /// <summary>
        /// Holds the interpreter weakly, so a library object does not keep the Lua state alive.
        /// </summary>
        public WeakReference WeakLua;

        public LuaLibarayBase(NLua lua)
        {
            WeakLua = new WeakReference(lua);
        }

        /// <summary>
        /// The interpreter this library was registered in, or null once it is gone.
        /// </summary>
        protected NLua lua => WeakLua.Target as NLua;
    }
}
