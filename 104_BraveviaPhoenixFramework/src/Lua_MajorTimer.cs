using LuaNet;
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 精准计时器
    /// </summary>
    public class Lua_MajorTimer : LuaLibarayBase
    {
        public Lua_MajorTimer(NLua lua)
            : base(lua)
        {
        }

        #region 方法
        /// <summary>
        /// 添加精准计时器
        /// </summary>
        /// <param name="key">计时器键</param>
        /// <param name="function">回调函数</param>
        /// <param name="interval">间隔时间(毫秒)</param>
        [LuaFunction]
        public void AddMajorTimer(string key, object function, int interval)
        {
            // The first registration of a key wins; a later one is ignored.
            if (funcList.ContainsKey(key) == false)
            {
                TimeAction action = new TimeAction(lua, key, function, interval);
                funcList.Add(key, action);
            }
        }

        /// <summary>
        /// 移除精准计时器
        /// </summary>
        /// <param name="key">计时器键</param>
        [LuaFunction]
        public void RemoveMajorTimer(string key)
        {
            if (funcList.ContainsKey(key))
            {
                // Remove is called before the key is dropped so the action can detach itself
                // first.
                funcList[key].Remove();
                funcList.Remove(key);
            }
        }
        #endregion

        #region 子类
        /// <summary>
        /// 时间代理
        /// </summary>
        public class TimeAction
        {
            /// <summary>
            /// 当前计数
            /// </summary>
            private int tickCount;

            /// <summary>
            /// 计数量
            /// </summary>
            private int targetCount;

            /// <summary>
            /// Lua
            /// </summary>
            private NLua lua;

            /// <summary>
            /// Lua
            /// </summary>
            public NLua Lua { get { return lua; } private set { lua = value; } }

            /// <summary>
            /// 键
            /// </summary>
            private string key;

            /// <summary>
            /// 键
            /// </summary>
            public string Key { get { return key; } set { key = value; } }

            /// <summary>
            /// 计数
            /// </summary>
            private int count;

            /// <summary>
            /// 计数
            /// </summary>
            public int Count { get { return count; } set { count = value; } }

            /// <summary>
            /// 方法
            /// </summary>
            private object function;

            /// <summary>
            /// 方法
            /// </summary>
            public object Function { get { return function; } set { function = value; } }

            /// <summary>
            /// 时间代理
            /// </summary>
            /// <param name="lua">脚本引擎</param>
            /// <param name="key">名称</param>
            /// <param name="function">方法</param>
            /// <param name="targetInternal">间隔</param>
            public TimeAction(NLua lua, string key, object function, int targetInternal)
            {
                tickCount = 0;
                // Intervals are counted in 50 ms ticks with integer division; for example 130 ms
                // gives 2 ticks and anything under 50 gives 0.
                targetCount = targetInternal / 50;
                Lua = lua;
                Key = key;
                Function = function;
                Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
            }

            /// <summary>
            /// 内部方法
            /// </summary>
            /// <param name="sender">发生器</param>
            /// <param name="e">参数</param>
            private void MajorTimer_Tick(object sender, EventArgs e)
            {
                // The post-increment compares the old count, so the call fires on tick
                // targetCount+1. For example, a target of 2 fires every third tick, and a target
                // of 0 fires every tick.
                if (tickCount++ >= targetCount)
                {
                    // Function is the Lua function given to AddMajorTimer, which reaches it as a
                    // Func<object, object>.
                    ((Func<object, object>)Function)(null);
                    tickCount = 0;
                }
            }

            /// <summary>
            /// 移除
            /// </summary>
            public void Remove()
            {
                Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
            }
        }
        #endregion

        #region 静态量
        /// <summary>
        /// 缓存
        /// </summary>
        private static Dictionary<string, TimeAction> funcList;
        #endregion

        #region 静态构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        static Lua_MajorTimer()
        {
            funcList = new Dictionary<string, TimeAction>();
        }
        #endregion
    }
}
