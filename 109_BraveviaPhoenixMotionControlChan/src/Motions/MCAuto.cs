using System;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    /// <summary>
    /// 代码任务实现类，运行于自动模式下
    /// </summary>
    public class MCAuto : SerializableObjectBase, ITaskIssuer, ITask, System.ComponentModel.IComponent, IDisposable, ICodeDispatch
    {
        /// <summary>
        /// 自动任务派发器
        /// </summary>
        internal EngineTask AutoTask { get; private set; }

        #region 事件

        /// <summary>
        /// <see cref="Task.State"/> 通知.
        /// </summary>
        public event EventHandler<TaskStateChangedArgs> StateChanged;
        /// <summary>
        /// 对象回收通知.
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        /// 执行到代码行通知.
        /// </summary>
        public event EventHandler<CodeReadArgs> NcCmdDispatch;

        #endregion

        /// <summary>
        /// 所属通道对象
        /// </summary>
        public Channel OwnerChannel => (Channel)Site?.Container;

        /// <summary>
        /// 任务状态.
        /// </summary>
        public TaskState State { get; protected set; }

        /// <summary>
        /// 是不是正常停止了，只有所有代码执行完成之后，才能为正常停止
        /// </summary>
        public bool IsStoppedNormal { get; internal set; }

        /// <summary>
        /// 内存代码.
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 文件路径,路径有效时,文件代码优先(忽略Code属性).
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// 任务状态.
        /// </summary>
        public TaskState TaskState => State;
        /// <summary>
        /// 发送器状态.
        /// </summary>
        public Bravevia.Phoenix.MotionControl.Protocol.IssuerState IssuerState => AutoTask?.IssuerState ?? default(Bravevia.Phoenix.MotionControl.Protocol.IssuerState);
        /// <summary>
        /// <para>返回快速进给倍率. (100.0%~0.0%, 单位%, 只读).</para>
        /// <para>对于手动模式,请使用<see cref="MCManual.Frp" />设置.</para>
        /// </summary>
        public double G00Frp { get; set; }

        /// <summary>
        /// 启动: True.
        /// </summary>
        public bool Start { set { if (value) AutoTask.Start = true; } }
        /// <summary>
        /// 启动, Code属性有效.
        /// </summary>
        public bool StartCode { set { if (!value) return; if (Code != null) TaskInfo.Code = Code; AutoTask.StartCode = true; } }
        /// <summary>
        /// 暂停.
        /// </summary>
        public bool Stop { set { if (value) AutoTask.Stop = true; } }
        /// <summary>
        /// <para>终止.</para>
        /// </summary>
        public bool Abort { set { if (value) AutoTask.Abort = true; } }
        /// <summary>
        /// <para>装载文件路径.</para>
        /// </summary>
        public string LoadFile { set { FilePath = value; AutoTask.LoadFile = value; } }
        /// <summary>
        /// 卸载. 装载文件的结果.
        /// </summary>
        public bool Unload { set { if (value) AutoTask.Unload = true; } }

        #region IComponent implementation

        /// <summary>
        /// 获取或设置与此 System.ComponentModel.Component 关联的 System.ComponentModel.ISite.
        /// </summary>
        public System.ComponentModel.ISite Site { get; set; }

        /// <summary>
        /// 释放对象.
        /// </summary>
        public void Dispose()
        {
            // The managed handler is unhooked before Disposed is raised, so listeners never see
            // dispatch callbacks after disposal.
            Dispose(true);
            Disposed?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Override methods
        [Bravevia.Phoenix.NcCore.VersionScope(Bravevia.Phoenix.NcCore.Scope.All)]
        public virtual void BindIssuer(int channelId, int numOfAxis)
        {
            // The private BindIssuer reads AutoTask, so it has to be assigned before that call.
            AutoTask = new EngineTask(channelId, numOfAxis);
            State = TaskState.Idle;
            // This attaches the dispatch and state handlers. It does so only when OwnerChannel is
            // non-null, that is once the task is added to its channel (Site).
            BindIssuer();
        }

        public bool Initialization()
        {
            return true;
        }

        /// <summary>
        /// 指令派发会调.
        /// </summary>
        private void AutoTask_NccmdDispatch(IntPtr ptr)
        {
            // The native record is read at fixed byte offsets: a 32-bit size at offset 8 and a
            // 32-bit block number at offset 16. Changing the native layout means changing these
            // offsets.
            int size = Marshal.ReadInt32(IntPtr.Add(ptr, 8));
            int blockNum = Marshal.ReadInt32(IntPtr.Add(ptr, 16));
            NcCmdDispatch?.Invoke(this, new CodeReadArgs(size, blockNum));
        }

        /// <inheritdoc />
        public TaskInfo TaskInfo => this.AutoTask?.Info;
        #endregion

        #region 非公开方法
        /// <summary>
        /// 解析ID，并绑定发送器.
        /// </summary>
        private void BindIssuer()
        {
            if (AutoTask != null && OwnerChannel != null)
            {
                AutoTask.IssuerType = Bravevia.Phoenix.MotionControl.Protocol.IssuerType.MC;

                // Subscribing again without Dispose would register the handler twice, and each
                // executed line would then raise NcCmdDispatch twice.
                AutoTask.NccmdDispatch += AutoTask_NccmdDispatch;
                AutoTask.StateChanged += AutoTask_StateChanged;
            }
        }

        /// <summary>
        /// 根据<see cref="IssuerState"/>推测推测任务状态.
        /// </summary>
        private TaskState InferTaskState()
        {
            // Any issuer state not matched below is reported as Busy.
            var value = TaskState.Busy;

            switch (IssuerState)
            {
                case Protocol.IssuerState.Stop:
                    // A stop counts as Idle only after a normal completion; any other stop stays
                    // Busy, so it cannot be told apart from work still in progress.
                    value = IsStoppedNormal ? TaskState.Idle : TaskState.Busy;
                    break;
                case Protocol.IssuerState.Running:
                    value = TaskState.Running;
                    break;
                case Protocol.IssuerState.Abort:
                    value = TaskState.Aborted;
                    break;
                case Protocol.IssuerState.Hold:
                    value = TaskState.Paused;
                    break;
                default:
                    break;
            }

            return value;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Dispose ignores the disposing flag and only detaches from AutoTask, so calling it
            // twice is harmless.
            if (AutoTask != null)
                AutoTask.NccmdDispatch -= AutoTask_NccmdDispatch;
        }

        /// <summary>
        /// 关联任务状态变化通知.
        /// </summary>
        private void AutoTask_StateChanged(object sender, TaskStateChangedArgs e)
        {
            IsStoppedNormal = IssuerState == Protocol.IssuerState.StopNormal;
            State = e.NewValue;
            RaiseTaskStateChanged(e.OldValue, e.NewValue);
        }

        /// <summary>
        /// 引发<see cref="StateChanged" />事件.
        /// </summary>
        private void RaiseTaskStateChanged(TaskState oldValue, TaskState newValue)
        {
            StateChanged?.Invoke(this, new TaskStateChangedArgs(oldValue, newValue));
        }

        /// <summary>
        /// 指明<see cref="AutoTask" />可以开始/启动条件.
        /// </summary>
        /// <remarks>
        /// 该条件用于在总体暂停时暂停程序, 如因总体暂停造成的程序暂停,则只能通过程序终止结束,不可单步执行.
        /// </remarks>
        private bool CanStart() { return true; }

        #endregion
    }
}
