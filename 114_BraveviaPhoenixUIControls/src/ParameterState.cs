/*
 * Holds one shared parameter-list state object, created the first time Instance is read. Its
 * HasError reports whether the internal error count is above zero.
 */
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 表示参数列表管理对象状态。
    /// </summary>
    public class ParameterState
    {
        private static ParameterState instance;
        /// <summary>
        /// 参数列表管理器的单例对象。
        /// </summary>
        public static ParameterState Instance
        {
            get
            {
                if (instance == null)
                {
                    // The first read creates the object and passes it to G.AddObject under the key
                    // "ParameterState".
                    instance = new ParameterState();
                    G.AddObject("ParameterState", instance);
                }
                return instance;
            }
        }
        private ParameterState()
        {

        }
        internal int ErrorCount = 0;
        /// <summary>
        /// 表示参数列表中存在有误的参数元素。
        /// </summary>
        public bool HasError
        {
            get
            {
                return ErrorCount > 0;
            }
        }
    }
}
