/*
 * Exposes a Lua-callable GC function that forces a full garbage collection.
 */
using System;
using LuaNet;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Phoenix Lua库
    /// </summary>
    public class Lua_Diagnostics : LuaLibarayBase
    {
        public Lua_Diagnostics(NLua lua)
            : base(lua)
        {
        }

        #region 方法
        /// <summary>
        /// 资源释放
        /// </summary>
        [LuaFunction]
        public void GC()
        {
            // The second Collect reclaims objects whose finalizers ran during
            // WaitForPendingFinalizers.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }
        #endregion
    }
}
