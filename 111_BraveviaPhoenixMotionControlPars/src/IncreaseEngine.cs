/*
 * Incremental-move variant of the manual engines: an IncreaseIssuer created from the engine name
 * does the work, and every public operation holds switchObject while it calls the issuer. Run
 * reloads settings, starts the move and only then starts the pump. Stop and Abort return success
 * at once when the issuer is already idle.
 */
using LuaNet;
using System;
using Bravevia.Phoenix;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.NcCore;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    /// <summary>
    /// 增量解释引擎类
    /// </summary>
    public class IncreaseEngine : ManualEngineBase
    {
        internal IncreaseIssuer increaseIssuer = null;

        /// <summary>
        /// 增量解释引擎类型
        /// </summary>
        /// <param name="cmdAdapter">指令适配器</param>
        /// <param name="name">引擎名称</param>
        [VersionScope(Scope.Obsolete)]
        public IncreaseEngine(ICmdAdapter cmdAdapter, string name)
            : base(cmdAdapter, name)
        {
            this.Issuer = new IncreaseIssuer(name);
            this.increaseIssuer = this.Issuer as IncreaseIssuer;
        }

        /// <summary>
        /// 增量解释引擎类型
        /// </summary>
        /// <param name="name">引擎名称</param>
        [VersionScope(Scope.Current)]
        public IncreaseEngine(string name)
            : base(name)
        {
            this.Issuer = new IncreaseIssuer(name);
            this.increaseIssuer = this.Issuer as IncreaseIssuer;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="lua">脚本解析器</param>
        /// <returns>true=success,false=fail</returns>
        public override bool Initialize(CLua lua)
        {
            if (lua == null)
                return false;

            // The issuer initializes first; if it fails, base.Initialize is skipped.
            if (!increaseIssuer.Initialize(lua.LuaState))
                return false;

            return base.Initialize(lua);
        }

        /// <summary>
        /// 增量解释引擎Idle状态(即停止状态)
        /// </summary>
        /// <returns>true=idle,false=not idle</returns>
        public bool IsIdle
        {
            get
            {
                // Stop and Abort call IsIdle while already holding switchObject; Monitor locks are
                // reentrant, so this nested lock does not block.
                lock (switchObject)
                {
                    return increaseIssuer.IsIdle();
                }
            }
        }

        /// <summary>
        /// 运行
        /// </summary>
        /// <param name="axis">运行轴号</param>
        /// <param name="dir">增长方向</param>
        /// <returns>true=success,false=fail</returns>
        public bool Run(int axis, MotionDirection dir)
        {
            lock (switchObject)
            {
                // Settings are reloaded on every Run, and a read failure returns before the issuer
                // is touched.
                if (!this.ReadSetting())
                {
                    Log.Warning("读取配置数据时发生错误！", null);
                    return false;
                }

                bool reVal = increaseIssuer.Run(axis, dir);

                // The pump is started only after the issuer accepted the move; a refused Run
                // leaves the pump as it was.
                if (reVal)
                    this.StartPump();

                return reVal;
            }
        }

        /// <summary>
        /// 停止增长
        /// </summary>
        /// <returns>true=success,false=fail</returns>
        public bool Stop()
        {
            lock (switchObject)
            {
                // Already idle counts as stopped, so Stop succeeds without calling the issuer.
                if (this.IsIdle)
                    return true;
                return increaseIssuer.Stop();
            }
        }

        /// <summary>
        /// 急停
        /// </summary>
        /// <returns>true=success,false=fail</returns>
        public bool Abort()
        {
            lock (switchObject)
            {
                if (this.IsIdle)
                    return true;
                return increaseIssuer.Abort();
            }
        }
    }
}
