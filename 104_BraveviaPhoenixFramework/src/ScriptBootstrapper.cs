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
        static bool isBooted = false;
        static ASyncBoot asyncBoot;
        /// <summary>
        /// 脚本引导
        /// </summary>
        /// <param name="lua"></param>
        public static void Boot(LuaNet.NLua lua)
        {
            // Boot scripts (the tocs' "script" file sets) may run parts on the STA worker:
            // CLR.ASync.Push(name, code), CLR.ASync.Wait(name), CLR.ASync.WaitAll().
            mainLua = lua;
            trace = lua;
            asyncBoot = new ASyncBoot();
            LUA_CLR.RegistFunctionsWithTag(lua, typeof(ASyncBoot), asyncBoot, "ASync");
            // The splash's text and progress: CLR.Splash.ChangeSplashText(text), CLR.Splash.ChangeSplashProgress(percent).
            LUA_CLR.RegistFunctionsWithTag(lua, typeof(SplashScreenLua), "Splash");
        }

        static object trace;
        static LuaNet.NLua mainLua;

        /// <summary>
        /// 全局脚本加载完成
        /// </summary>
        public static void OnBootCompleted()
        {
            if (isBooted || mainLua == null)
            {
                return;
            }
            // Everything the boot scripts pushed has run; then the [Dyn] values of the modules they made are restored.
            asyncBoot.WaitAll();
            isBooted = true;
            DataManager.DynManager.Load();
        }

        /// <summary>
        /// Call a Lua Function
        /// </summary>
        /// <param name="tocName"></param>
        /// <param name="name"></param>
        /// <param name="args"></param>
        public static void CallFunction(string tocName, string name, object[] args = null)
        {
            // The function name of a toc's script: <tocName>.<name> in the main Lua state.
            mainLua.CallFunction(string.IsNullOrEmpty(tocName) ? name : tocName + "." + name, args ?? new object[0]);
        }
    }
}
