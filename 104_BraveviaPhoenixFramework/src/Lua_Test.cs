/*
 * Defines a Lua library class that passes its NLua instance straight to the LuaLibarayBase
 * constructor and exposes one method tagged with the LuaFunction attribute.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Messages;
using Bravevia.Phoenix.Messaging;
using System;
using LuaNet;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    public class Lua_Test : LuaLibarayBase
    {
        public Lua_Test(NLua lua)
            : base(lua)
        {
        }

        [LuaFunction]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetInvalidTrackInfo()
        {
            return null;
        }
    }

}
