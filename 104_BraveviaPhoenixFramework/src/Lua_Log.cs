using System;
using LuaNet;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Messages;
using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 日志
    /// </summary>
    public class Lua_Log : LuaLibarayBase
    {
        public Lua_Log(NLua lua)
            : base(lua)
        {
        }

        #region 方法
        /// <summary>
        /// 日志
        /// </summary>
        /// <param name="flag">信号</param>
        /// <param name="message">信息</param>
        /// <param name="source">来源</param>
        [LuaFunction]
        public void Log(string flag, string message, string source = null)
        {
            LogHelper.Default.Log(flag, message, source);
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <param name="message">信息</param>
        /// <param name="source">来源</param>
        [LuaFunction]
        public void LogInner(string message, string source = null)
        {
            LogHelper.Default.LogInner(message, source);
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <param name="message">信息</param>
        /// <param name="source">来源</param>
        [LuaFunction]
        public void LogInformation(string message, string source = null)
        {
            LogHelper.Default.LogInformation(message, source);

        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <param name="message">信息</param>
        /// <param name="source">来源</param>
        [LuaFunction]
        public void LogWarning(string message, string source = null)
        {
            LogHelper.Default.LogWarning(message, source);
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <param name="message">信息</param>
        /// <param name="source">来源</param>
        [LuaFunction]
        public void LogError(string message, string source = null)
        {
            LogHelper.Default.LogError(message, source);
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <param name="message">信息</param>
        /// <returns>位置</returns>
        [LuaFunction]
        public int IndexOfAny(string message, params char[] c)
        {
            // Each character becomes a one-character string before the search.
            string[] signals = new string[c.Length];
            for (int i = 0; i < c.Length; i++)
            {
                signals[i] = Convert.ToString(c[i]);
            }
            return LogHelper.Default.IndexOfAny(message, signals);
        }

        /// <summary>
        /// 磁盘阈值大小(MB)
        /// </summary>
        /// <returns>磁盘阈值大小(MB)</returns>
        [LuaFunction]
        public uint GetLogDiskThreshold()
        {
            return LogHelper.Default.GetLogDiskThreshold();
        }

        /// <summary>
        /// 设置磁盘阈值
        /// </summary>
        /// <param name="diskThreshold">磁盘阈值大小(MB)</param>
        [LuaFunction]
        public void SetLogDiskThreshold(uint diskThreshold)
        {
            LogHelper.Default.SetLogDiskThreshold(diskThreshold);

        }

        /// <summary>
        /// 物理删除日志
        /// </summary>
        /// <param name="goBackDay">往回天数(默认3)</param>
        /// <returns>状态</returns>
        [LuaFunction]
        public bool LogErase(uint goBackDay = 3)
        {
            // A script call with no argument uses the default of 3 days.
            return LogHelper.Default.LogErase(goBackDay);
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <param name="count">数量</param>
        /// <returns>响应信息</returns>
        [LuaFunction]
        public string[] LogQuery(int count)
        {
            return LogHelper.Default.LogQuery(count);
        }
        #endregion
    }
}
