/*
 * Common base for the manual motion modes. It turns a parse engine's state change into this
 * object's TaskState plus a StateChanged event, and forwards code pointers to NcCmdDispatch
 * subscribers. Derived classes subscribe OnStateChanged to their engine's StateChanged event. The
 * path then runs engine event, InferMotionStateByPEState, UpdateMotionState,
 * RaiseTaskStateChanged.
 */
using System;
using System.ComponentModel;

using Bravevia.Phoenix.MotionControl.Marco.UI;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.NcCore;
using Bravevia.Phoenix.MotionControl.Protocol;
using Bravevia.Phoenix.MotionControl.ParseEngine;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public abstract class ManualBase : ModuleBase, ITaskIssuer, ITask, ICodeDispatch, IComponent
    {
        [VersionScope(Scope.InERverV1000)]
        protected virtual bool EngineMap(LuaNet.CLua CLuaProxy)
        {
            return true;
        }

        [VersionScope(Scope.InERverV2000)]
        protected virtual bool EngineMap(int[] map, int axisCount)
        {
            return true;
        }

        [VersionScope(Scope.InERverV2000)]
        public MotionType MotionType
        {
            get;
            private set;
        }

        [VersionScope(Scope.InERverV2000)]
        /// <summary>
        /// 绑定移动命令执行通道
        /// </summary>
        /// <param name="channelId">通道号</param>
        public virtual void BindIssuer(int channelId, int numOfAxis)
        {

        }

        public virtual Channel Channel
        {
            // The base implementation returns null; Channel is virtual, so a derived class can
            // supply one.
            get { return null; }
        }

        public TaskState State { get; set; }

        public event EventHandler<TaskStateChangedArgs> StateChanged;

        public string Map
        {
            set
            {

            }
        }

        protected virtual bool ChangeMap(string mapString)
        {
            return true;
        }


        /// <summary>
        /// 触发读到代码事件
        /// </summary>
        /// <param name="ptr">指针</param>
        protected void RaiseCodeRead(IntPtr ptr)
        {
            //执行指令下发事件，将要执行的指令下发给译码器处理
            if (NcCmdDispatch != null)
            {
                // With no subscriber the pointer is dropped without notice. Subscribers receive it
                // tagged as an NC-sourced command.
                NcCmdDispatch(this, new CodeReadArgs(ptr, CmdSrcType.NC));
            }
        }

        protected void OnStateChanged(object sender, EngineStateChangedEventArg e)
        {
            // The old state must be captured before UpdateMotionState overwrites State, or the
            // event would report the new state twice.
            var preState = State;
            var curState = InferMotionStateByPEState(e.NewState);
            UpdateMotionState(curState);
            // Raised even when the state did not change, since RaiseTaskStateChanged has no
            // equality test. Handlers can therefore receive equal old and new values.
            RaiseTaskStateChanged(preState,State);
        }

        /// <summary>
        /// 异步直接设置运动状态，不校验解析引擎状态
        /// 除非解析引擎状态改变事件引起触发，否则不要调用该方法
        /// </summary>
        /// <param name="newState"></param>
        protected void UpdateMotionState(TaskState newState)
        {
            if (this.State != newState)
            {
                this.State = newState;

            }
        }

        protected void RaiseTaskStateChanged(TaskState oldstate, TaskState newstate)
        {
            if (StateChanged != null)
            {
                StateChanged(this, new TaskStateChangedArgs(oldstate, newstate));
            }
        }

        protected TaskState InferMotionStateByPEState(ParseEngineState state)
        {
            TaskState expState;
            // The engine state's TaskState attribute is unboxed. Its Value must hold a TaskState
            // or its underlying integer type, otherwise the cast throws, and a null Value throws
            // too.
            expState = (TaskState)state.GetAttr("TaskState").Value;
            return expState;
        }

        public ISite Site { get;  set; }

        public event EventHandler Disposed;

        protected override void Dispose(bool disposing)
        {

        }

        /// <summary>
        /// 指令下发事件
        /// </summary>
        public event EventHandler<CodeReadArgs> NcCmdDispatch;
    }
}
