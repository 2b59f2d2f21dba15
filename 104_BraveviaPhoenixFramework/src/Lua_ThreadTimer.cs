using LuaNet;
using System.Collections.Generic;
using System.Threading;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 线程计时器
    /// </summary>
    public class Lua_ThreadTimer : LuaLibarayBase
    {
        public Lua_ThreadTimer(NLua lua)
            : base(lua)
        {
        }

        #region 方法
        /// <summary>
        /// 启动线程计时器
        /// </summary>
        /// <param name="timerName">计时器名称</param>
        /// <param name="callbackFunction">计时器回调函数</param>
        /// <param name="dueTime">首次执行的延时时间(毫秒)</param>
        /// <param name="period">周期(毫秒)</param>
        [LuaFunction]
        public void RaiseThreadTimer(string timerName, string callbackFunction, int dueTime, int period)
        {
            object o;
            // A name that is already registered is ignored, so a second call cannot change the
            // callback or the timing. Entries are never removed.
            if (false == userdata.TryGetValue(timerName, out o))
            {
                // Only dueTime is stored; it is the wait before the first call, and period is the
                // wait between later calls, plus the callback's own run time.
                o = dueTime;

                userdata.Add(timerName, o);

                ParameterizedThreadStart t = (e) =>
                {
                    int wait = (int)o;
                    while (true)
                    {
                        Thread.Sleep(wait);
                        wait = period;

                        // The callback runs on this background thread, not on the thread that owns
                        // the Lua state.
                        lua.Call(callbackFunction);
                    }
                };

                Thread timerThread = new Thread(t);

                // Background threads do not keep the process alive; the loop has no exit and ends
                // only when the process does.
                timerThread.IsBackground = true;

                timerThread.Start();
            }
        }

        /// <summary>
        /// 线程函数
        /// </summary>
        /// <param name="o"></param>
        private void ThreadProc(object o)
        {

        }
        #endregion

        #region 静态成员
        /// <summary>
        /// 本地数据
        /// </summary>
        private static Dictionary<string, object> userdata;
        #endregion

        #region 静态量构造器
        /// <summary>
        /// 静态量构造器
        /// </summary>
        static Lua_ThreadTimer()
        {
            userdata = new Dictionary<string, object>();
        }
        #endregion
    }
}
