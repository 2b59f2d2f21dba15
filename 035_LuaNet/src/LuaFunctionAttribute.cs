/*
 * Marks a method for LUA_CLR to register as a Lua function.
 */
using System;

namespace LuaNet;

public class LuaFunctionAttribute : Attribute
{
    public LuaFunctionAttribute()
    {
    }
}
