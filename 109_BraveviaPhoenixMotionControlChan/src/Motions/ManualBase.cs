/*
 * Base for manual motion modules that are sited as components inside a channel. Channel is read
 * from the site's container, so it is null until the module is sited. Engine state changes arrive
 * through OnStateChanged and are mapped to a TaskState. When that differs from the stored state,
 * it is stored and announced through StateChanged under a lock. Subclasses supply Abort, Stop and
 * Frp, and may override ChangeMap and the two EngineMap hooks, which here accept everything.
 */
using System;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.NcCore;
using LuaNet;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 通过手动执行的操作的基类（手动步进和手动连续）
    /// </summary>
    public abstract class ManualBase : ModuleBase, ITaskIssuer, IComponent
    {
        /// <summary>
        /// Guards the compare-and-set of State, so two engine events racing on different threads
        /// cannot both report the same transition.
        /// </summary>
        private readonly object stateLock = new object();

        /// <summary>
        /// 重写以添加Lua方法
        /// </summary>
        /// <param name="CLuaProxy"></param>
        [VersionScopeAttribute(Scope.V1_X_X_X_Last)]
        protected virtual bool EngineMap(CLua CLuaProxy)
        {
            return true;
        }

        /// <summary>
        /// 重写以添Py方法
        /// </summary>
        [VersionScopeAttribute(Scope.V2_0_0_0_Lastest)]
        protected virtual bool EngineMap(int[] map, int axisCount)
        {
            return true;
        }

        /// <summary>
        /// 数据绑定参数发行者
        /// </summary>
        /// <param name="channelId">通道ID.</param>
        [VersionScopeAttribute(Scope.V2_0_0_0_Lastest)]
        public virtual void BindIssuer(int channelId, int numOfAxis)
        { }

        [VersionScopeAttribute(Scope.V2_0_0_0_Lastest)]
        public MotionType MotionType { get; private set; }

		/// <summary>
		/// 获取通道
		/// </summary>
		public virtual Channel Channel { get { return Site?.Container as Channel; }  }

        /// <summary>
        /// 终止 / 停止运动
        /// </summary>
        public abstract bool Abort { set; }

        /// <summary>
        /// Setter-only like Abort; each subclass decides what an assigned value does.
        /// </summary>
        public abstract bool Stop { set; }

        /// <summary>
        /// 进给倍率
        /// </summary>
        public abstract double Frp { get; set; }

        /// <summary>
        /// 获取运动控制状态
        /// </summary>
        public TaskState State { get; set; }

        /// <summary>
        /// 设置NC代码路径
        /// </summary>
        public string Map { set { ChangeMap(value); } }

        /// <summary>
        /// 更改NC代码映射路径
        /// </summary>
        /// <param name="mapString">NC代码路径.</param>
        protected virtual bool ChangeMap(string mapString)
        {
            return true;
        }

        #region ChannelException
        /// <summary>
        /// 状态改变事件
        /// </summary>
        public event EventHandler<TaskStateChangedArgs> StateChanged;

        /// <summary>
        /// 引擎状态改变处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnStateChanged(object sender, EngineStateChangedEventArg e)
        {
            // Subclasses attach this to their engine's StateChanged event when they create the
            // engine.
            UpdateMotionState(InferMotionStateByPEState(e.NewState));
        }

        /// <summary>
        /// 更新运动状态
        /// </summary>
        /// <param name="newState"></param>
        protected void UpdateMotionState(TaskState newState)
        {
            TaskState oldState;
            // The check, the store and the event all happen under the lock, so handlers see
            // transitions one at a time and in order. A repeated state raises nothing.
            lock (stateLock)
            {
                if (newState != State)
                {
                    oldState = State;
                    State = newState;
                    RaiseTaskStateChanged(oldState, newState);
                }
            }
        }

        /// <summary>
        /// 引发状态改变事件
        /// </summary>
        protected void RaiseTaskStateChanged(TaskState oldstate, TaskState newstate)
        {
            // Copying the delegate first keeps the null check and the call on the same handler
            // list, even if a handler unsubscribes in between.
            EventHandler<TaskStateChangedArgs> eve = StateChanged;
            if (eve != null)
                eve(this, new TaskStateChangedArgs(oldstate, newstate));
        }

        /// <summary>
        /// 推断运动状态
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>TaskState.</returns>
        protected TaskState InferMotionStateByPEState(ParseEngineState state)
        {
            // Running maps to Running and Stopped to Idle. Every other engine state, including
            // values without a case, is reported as Aborted.
            switch (state)
            {
                case ParseEngineState.Running:
                    return TaskState.Running;
                case ParseEngineState.Stopped:
                    return TaskState.Idle;
                case ParseEngineState.Disable:
                case ParseEngineState.Error:
                case ParseEngineState.Uninitilized:
                default:
                    return TaskState.Aborted;
            }
        }
        #endregion

        #region IComponent
        /// <summary>
        /// 获取设置组件站点
        /// </summary>
        public ISite Site { get; set; }

        /// <summary>
        /// 组件释放事件
        /// </summary>
        public event EventHandler Disposed;
        #endregion
        /////////////////////////
        #region 释放资源
        /// <summary>
		/// 对象释放前清理对文件资源、数据库连接等资源占用，以免造成系统稳定
		/// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        { }
        #endregion

		#region NCCode
		protected void RaiseCodeRead(IntPtr ptr)
		{
		}

		/// <summary>
		/// NcCmdDispatch event.
		/// </summary>
		public event EventHandler<CodeReadArgs> NcCmdDispatch
		{
			add {}
			remove {}
		}
		#endregion NCCode
    }
}
