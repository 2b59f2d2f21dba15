using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel
{
    /// <summary>
    /// 刀库
    /// </summary>
    public class Magazine : ModuleBase
    {
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        /// <param name="lua">NLua实例</param>
        /// <param name="path">数据根目录剩余段,使用Owner，为加载程序集对应目录</param>
        /// <returns>初始化结果</returns>
        public bool Initialization(LuaNet.NLua lua, string path)
        {
            // Initialization ignores both the Lua instance and the path and always reports
            // success, so a caller never sees a load failure from here.
            return true;
        }

        /// <summary>
        /// 刀具数量
        /// </summary>
        public int Count => 0;

        /// <summary>
        /// 按索引获取刀具
        /// </summary>
        public Tool this[int index] => null;
    }
}
