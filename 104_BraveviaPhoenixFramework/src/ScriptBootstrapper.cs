using LuaNet;
using Bravevia.Phoenix.Messages;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 脚本引导类
    /// </summary>
    public static class ScriptBootstrapper
    {
        /// <summary>
        /// Boot, OnBootCompleted and CallFunction have empty bodies, so these fields are never set
        /// or read.
        /// </summary>
        static bool isBooted = false;
        static ASyncBoot asyncBoot;
        /// <summary>
        /// 脚本引导
        /// </summary>
        /// <param name="lua"></param>
        public static void Boot(LuaNet.NLua lua)
        {
        }

        static object trace;
        static LuaNet.NLua mainLua;

        /// <summary>
        /// 全局脚本加载完成
        /// </summary>
        public static void OnBootCompleted()
        {
        }

        /// <summary>
        /// Call a Lua Function
        /// </summary>
        /// <param name="tocName"></param>
        /// <param name="name"></param>
        /// <param name="args"></param>
        public static void CallFunction(string tocName, string name, object[] args = null)
        {
        }
    }
}
