/*
 * Handwheel variant of the manual engines: it owns a HandwheelIssuer created from the engine name
 * and passes start, stop and abort requests to it while holding switchObject. Initialize hands the
 * Lua state to the issuer before the base class sets itself up, and MapHwAxis builds the axis
 * mapping in a throwaway Lua state. The pump is started on Enter, and this class leaves StopPump
 * empty.
 */
using LuaNet;
using System;
using Bravevia.Phoenix;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.ParseEngine.Properties;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.NcCore;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    /// <summary>
    /// 手轮解释引擎类
    /// </summary>
    public class HandwheelEngine : ManualEngineBase
    {
        /// <summary>
        /// Typed reference to the same object as Issuer, so issuer-specific calls need no cast;
        /// both constructors set it.
        /// </summary>
        internal HandwheelIssuer handwheelIssuer = null;

        /// <summary>
        /// 手轮解释引擎类型
        /// </summary>
        /// <param name="cmdAdapter">指令适配器</param>
        /// <param name="name">引擎名称</param>
        [VersionScope(Scope.Obsolete)]
        public HandwheelEngine(ICmdAdapter cmdAdapter, string name)
            : base(cmdAdapter, name)
        {
            this.Issuer = new HandwheelIssuer(name);
            this.handwheelIssuer = this.Issuer as HandwheelIssuer;
        }

        /// <summary>
        /// 手轮解释引擎类型
        /// </summary>
        /// <param name="name">引擎名称</param>
        [VersionScope(Scope.Current)]
        public HandwheelEngine(string name)
            : base(name)
        {
            this.Issuer = new HandwheelIssuer(name);
            this.handwheelIssuer = this.Issuer as HandwheelIssuer;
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

            // The issuer must initialize first; if it fails, base.Initialize is never reached.
            if (!handwheelIssuer.Initialize(lua.LuaState))
                return false;

            return base.Initialize(lua);
        }

        /// <summary>
        /// 设置手轮轴映射表
        /// </summary>
        /// <param name="mapString"></param>
        /// <returns></returns>
        internal bool MapHwAxis(string mapString)
        {
            bool reVal = false;
            // Wraps the caller's text in one assignment. "{{" and "}}" are format escapes, so
            // "{1,2}" becomes "__setting = { Map= {1,2} };".
            mapString = string.Format("__setting = {{ Map= {0} }};", mapString);

            // A separate short-lived Lua state is used, so __setting never lands in the engine's
            // main state; that state is disposed when the using block ends.
            using (CLuaProxy lua = new CLuaProxy())
            {
                CLuaDLL.DoString(lua.LuaState, mapString);
                CLuaDLL.GetGlobal(lua.LuaState, "__setting");
                // The __setting table is on the stack top when the issuer reads it, and the Pop
                // afterwards removes it before the state is disposed.
                reVal = ExternalModule.Invoke(() => { return handwheelIssuer.MapHwAxis(lua.LuaState); });
                CLuaDLL.Pop(lua.LuaState, 1);
            }

            return reVal;
        }

        /// <summary>
        /// 手轮解释引擎Idle状态(即停止状态)
        /// </summary>
        /// <returns>true=idle,false=not idle</returns>
        public bool IsIdle
        {
            get
            {
                // Read without switchObject; Abort calls it while holding that lock.
                return this.handwheelIssuer.IsIdle();
            }
        }

        /// <summary>
        /// 运行
        /// </summary>
        /// <returns>true=success,false=fail</returns>
        public virtual bool Enter()
        {
            // StartPump is called first, outside switchObject and before the idle check, so it
            // runs even when Enter then returns false.
            this.StartPump();
            lock (switchObject)
            {
                // A handwheel that is already running is refused rather than restarted.
                if (!IsIdle)
                    return false;

                if (!this.ReadSetting())
                {
                    Log.Warning("读取配置数据时发生错误！", null);
                    return false;
                }

                if (!handwheelIssuer.Enter())
                {
                    Log.Error(Resources.R_HandwheelPEStartFailed);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <returns>true=success,false=fail</returns>
        public virtual bool Leave()
        {
            lock (switchObject)
            {
                return this.handwheelIssuer.Leave();
            }
        }

        /// <summary>
        /// 急停
        /// </summary>
        /// <returns>true=success,false=fail</returns>
        public virtual bool Abort()
        {
            lock (switchObject)
            {
                // An idle engine counts as already stopped, so the abort succeeds without calling
                // the issuer.
                if (this.IsIdle)
                    return true;

                return handwheelIssuer.Abort();
            }
        }

        /// <summary>
        /// 停泵
        /// </summary>
        protected override void StopPump()
        {
        }
    }
}
