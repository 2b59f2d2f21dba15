/*
 * Jog variant of the manual engines, driving a JogIssuer created from the engine name. Initialize
 * turns any exception into a logged warning and a false result. Run holds switchObject and then
 * pumpLocker while it reloads settings, starts the move and starts the pump. Abort returns success
 * without calling the issuer when it is already idle.
 */
using System;
using Bravevia.Phoenix;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.ParseEngine.Properties;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.NcCore;
using LuaNet;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    /// <summary>
    /// 点动解释引擎类
    /// </summary>
    public class JogEngine : ManualEngineBase
    {
        internal JogIssuer jogIssuer = null;

        /// <summary>
        /// 点动解释引擎类型
        /// </summary>
        /// <param name="cmdAdapter">指令适配器</param>
        /// <param name="name">引擎名称</param>
        [VersionScope(Scope.Obsolete)]
        public JogEngine(ICmdAdapter cmdAdapter, string name)
            : base(cmdAdapter, name)
        {
                this.Issuer = new JogIssuer(name);
                this.jogIssuer = this.Issuer as JogIssuer;
        }

        /// <summary>
        /// 点动解释引擎类型
        /// </summary>
        /// <param name="name">引擎名称</param>
        [VersionScope(Scope.Current)]
        public JogEngine(string name)
            : base(name)
        {
            this.Issuer = new JogIssuer(name);
            this.jogIssuer = this.Issuer as JogIssuer;
        }

        /// <summary>
        /// 初始化点动引擎
        /// </summary>
        /// <param name="lua">脚本解析器</param>
        /// <returns>true=success,false=fail</returns>
        public override bool Initialize(CLua lua)
        {
            try
            {
                if (lua==null)
                    return false;

                // The issuer initializes first, and on failure base.Initialize is skipped;
                // exceptions from either step land in the catch below.
                if (!jogIssuer.Initialize(lua.LuaState))
                    return false;

                return base.Initialize(lua);
            }
            catch (Exception ex)
            {
                // The exception text is appended to the resource message, and the exception itself
                // is not rethrown.
                Log.Warning(Resources.R_JogEInitializeAbnormal + ex.Message, null);
                return false;
            }
            
        }

        /// <summary>
        /// 点动解释引擎Idle状态(即停止状态)
        /// </summary>
        /// <returns>true=idel,false=not idel</returns>
        public bool IsIdle
        {
            get
            {
                // Reads the issuer without taking switchObject; Abort calls it while holding that
                // lock.
                return this.jogIssuer.IsIdle();
            }
        }


        /// <summary>
        /// 急停点动
        /// </summary>
        /// <returns>true=success,false=fail</returns>
        public bool Abort()
        {
            lock (switchObject)
            {
                if (this.IsIdle)
                    return true;
                return this.jogIssuer.Abort();
            }
        }

        /// <summary>
        /// 点动运行
        /// </summary>
        /// <param name="axis">运行轴号</param>
        /// <param name="dir">运动方向</param>
        /// <returns>true=success, false=fail</returns>
        public bool Run(int axis, MotionDirection dir)
        {
            lock (switchObject)
            {
                if (!this.ReadSetting())
                {
                    Log.Warning("读取配置数据时发生错误！", null);
                    return false;
                }
                // Locks nest in the order switchObject then pumpLocker, so the issuer call, the
                // pump start and the IsStarting update happen together under pumpLocker.
                lock (pumpLocker)
                {
                    bool reVal = jogIssuer.Run(axis, dir);

                    // A successful run with MotionDirection.None starts no pump and leaves
                    // IsStarting unchanged.
                    if (reVal && dir != MotionDirection.None)
                    {
                        this.StartPump();
                        // State is read after StartPump. IsStarting becomes true when the engine
                        // is not Running at that point, and a jog issued while it is Running
                        // clears it.
                        if (this.State != ParseEngineState.Running)
                            this.IsStarting = true;
                        else
                            this.IsStarting = false;
                    }
                    return reVal;
                }
            }
            
        }
    }
}
