namespace Bravevia.Phoenix.UI.Controls
{
    internal static class LuaObjectExtensions
    {
        /// <summary>Whether the value read from Lua is a table (BitportListViewModel).</summary>
        public static bool IsLuaTable(this object value)
        {
            return LuaNet.NLua.IsLuaTable(value);
        }
    }
}
