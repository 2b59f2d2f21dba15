/*
 * Reports an empty tool magazine: Initialization ignores its arguments and returns true, Count is
 * 0, and the indexer yields null for any index.
 */
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Log;

namespace Bravevia.Phoenix.MotionControl.Channel {
    /// <summary>
    /// 弹匣管理。
    /// </summary>
    public class Magazine : ModuleBase {
        /// <summary>
        /// 初始化弹匣。
        /// </summary>
        public bool Initialization(NLua lua, string path) {
            return true;
        }

        /// <summary>
        /// 弹匣中刀具的总数量。
        /// </summary>
        public int Count {
            get { return 0; }
        }

        /// <summary>
        /// 获取指定位置的刀具对象。
        /// </summary>
        public Tool this[int index] {
            get { return null; }
        }
    }
}
