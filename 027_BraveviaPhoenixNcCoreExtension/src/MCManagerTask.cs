/*
 * Groups several MCChannel instances under one task that lives inside a motion-control Channel,
 * which it reaches through its component Site. Channels are added through the indexer. Each one is
 * wired to the owner's e-stop manager, e-stop source and interlock, and is subscribed to when its
 * first component is an ITask. Any such state change re-derives this task's own State from all
 * channels, so StateChanged reports one combined state. Stop and Abort fan out to every channel,
 * and Dispose unhooks and disposes them. Channels should be set only after the Site is bound,
 * because wiring reads OwnerChannel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace Bravevia.Phoenix.NcCore.Extension
{
    /// <summary>
    /// MC管理任务
    /// </summary>
    public class MCManagerTask : IComponent, ITask
    {
        /// <summary>
        /// 任务状态的推导锁
        /// </summary>
        private object stateInferLocker = new object();

        /// <summary>
        /// Only the name is set here. Site, and with it OwnerChannel, stays null until it is
        /// assigned through its setter.
        /// </summary>
        public MCManagerTask(string name)
        {
            this.Name = name;
        }
        /// <summary>
        /// Guards Initialization so the axis check runs once. A second call returns false without
        /// checking again.
        /// </summary>
        private bool initialized = false;
        public bool Initialization()
        {
            if (initialized)
            {
                return false;
            }
            if (this.OwnerChannel == null)
            {
                throw new Exception("OwnerChannel未绑定！");
            }
            // The check passes as soon as one channel's Axis is among the owner's axes, and the
            // break only ends the inner loop. Other channels may hold unmatched axes. With no
            // channels at all, find stays false and the method throws.
            bool find = false;
            foreach (var item in items.Values)
            {
                foreach (var axis in OwnerChannel.Axes)
                {
                    if (axis == item.Axis)
                    {
                        find = true;
                        break;
                    }
                }
            }
            if (find==false)
            {
                throw new Exception("绑定的MC通道轴与所属通道"+OwnerChannel.Name+"轴不匹配！");
            }
            this.initialized = true;
            return true;
        }

        /// <summary>
        /// 任务名称 必须要有的属性
        /// </summary>
        public string Name
        { get; private set; }

        /// <summary>
        /// 去Conator在加入任务管理的时候需要的属性
        /// </summary>
        public ISite Site
        { get; set; }

        /// <summary>
        /// 任务管理器状态
        /// </summary>
        private volatile TaskState state = TaskState.Idle;

        /// <summary>
        /// 物理项的字典
        /// </summary>
        private Dictionary<int, MCChannel> items = new Dictionary<int, MCChannel>();
        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public MCChannel this[int index]
        {
            get
            {
                return GetItem(index);
            }
            set
            {
                // A null assignment is ignored, so an index cannot be cleared through the indexer.
                if (value == null)
                {
                    return;
                }
                SetItem(index, value);
            }
        }

        /// <summary>
        /// 拥有者的通道
        /// </summary>
        /// <return></return>
        [XmlIgnore]
        public virtual MotionControl.Channel.Channel OwnerChannel
        {
            get
            {
                // Without a Site, or when the container is not a Channel, this yields null.
                // Initialization turns that null into an exception.
                if (Site == null)
                {
                    return null;
                }
                return Site.Container as MotionControl.Channel.Channel;
            }
        }

        /// <summary>
        /// 任务管理器状态
        /// </summary>
        public TaskState State
        {
            get
            {
                return this.state;
            }
            protected set
            {
                // Assigning the current value raises nothing. Repeated re-derivation from channel
                // events therefore fires StateChanged only on a real change.
                if (value == this.state)
                {
                    return;
                }
                TaskState oldValue = this.state;
                this.state = value;
                RaiseTaskStateChanged(oldValue, value);
            }
        }

        /// <summary>
        /// 任务状态改变事件
        /// </summary>
        public event EventHandler<TaskStateChangedArgs> StateChanged;

        /// <summary>
        /// 停止所有任务
        /// </summary>
        public bool Stop
        {
            set
            {
                // The entry is logged even when false is assigned, which then does nothing else.
                LogService.Log.Inner("Enter MCManager:Stop...");
                if (value == false)
                {
                    return;
                }
                this.stop(false);
            }
        }

        /// <summary>
        /// 终止所有任务
        /// </summary>
        public bool Abort
        {
            set
            {
                LogService.Log.Inner("Enter MCManager:Abort...");
                if (value == false)
                {
                    return;
                }
                // Abort differs from Stop only in the flag passed to stop. That flag sets Abort
                // rather than Stop on each channel.
                this.stop(true);
            }
        }

        #region IDisposable
        /// <summary>
        /// 释放的事件类型声明
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        /// 检查是否释放
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// 释放对象时后发生，,Dispose方法执行的标志
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because managed cleanup has already run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool disposing)执行Dispose工作
        /// </summary>
        ~MCManagerTask()
        {
            // From the finalizer, disposing is false, so channels are left alone and only the
            // disposed flag is set.
            this.Dispose(false);
        }

        /// <summary>
        /// Dispose(bool disposing)中执行释放核心方法
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            if (disposing)
            {
                // Each channel is unhooked the same way SetItem hooked it. The state handler comes
                // off its first component and its e-stop handler comes off the owner's manager,
                // then the channel is disposed.
                foreach (var item in items.Values)
                {
                    var task = item.Components[0] as ITask;
                    if (task != null)
                    {
                        task.StateChanged -= MCAuto_StateChanged;
                    }
                    this.OwnerChannel.estopManager.EstopChanged -= item.OnEstopChanged;
                    item.Dispose();
                }
                if (Disposed != null)
                {
                    Disposed(this, EventArgs.Empty);
                }
            }
            _disposed = true;
        }
        #endregion

        #region 内部函数

        /// <summary>
        /// 设定某下标的项
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        private void SetItem(int index, MCChannel value)
        {
            // Replacing an existing index unhooks and disposes the old channel, then wires the
            // new one like a fresh entry.
            if (items.ContainsKey(index))
            {
                MCChannel old = items[index];
                // Assigning the channel already stored is a no-op. Without this check, the channel
                // would be disposed and then re-added.
                if (ReferenceEquals(old, value))
                {
                    return;
                }
                ITask oldTask = old.Components[0] as ITask;
                if (oldTask != null)
                {
                    oldTask.StateChanged -= MCAuto_StateChanged;
                }
                OwnerChannel.estopManager.EstopChanged -= old.OnEstopChanged;
                old.Dispose();
                items.Remove(index);
            }
            // Add cannot collide here, because any previous entry for this index was removed
            // above.
            items.Add(index, value);
            ITask task = value.Components[0] as ITask;
            if (task != null)
            {
                task.StateChanged += MCAuto_StateChanged;
            }
            // The new channel shares the owner's e-stop manager, e-stop source and interlock
            // objects instead of holding its own.
            value.estopManager = OwnerChannel.estopManager;
            value.EstopSource = OwnerChannel.EstopSource;
            value.Interlock = OwnerChannel.Interlock;
            if (task != null)
            {
                // Only channels whose first component is an ITask assign their name to
                // RegisterLock on the shared interlock.
                value.Interlock.RegisterLock = value.Name;
            }

            // Subscribing last means e-stop events reach the channel only after its estopManager,
            // source and interlock are set.
            OwnerChannel.estopManager.EstopChanged += value.OnEstopChanged;
        }

        /// <summary>
        /// 获取某下标的项
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private MCChannel GetItem(int index)
        {
            MCChannel temp;
            // A missing index gives null rather than throwing, so the indexer getter can be used
            // to probe for a channel.
            if (!items.TryGetValue(index, out temp))
            {
                return null;
            }
            return temp;
        }

        /// <summary>
        /// 响应任务状态改变
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private void RaiseTaskStateChanged(TaskState oldValue, TaskState newValue)
        {
            if (StateChanged != null)
            {
                StateChanged(this, new TaskStateChangedArgs() { OldValue = oldValue, NewValue = newValue });
            }
        }

        /// <summary>
        /// 对当前状态进行推导
        /// </summary>
        /// <returns></returns>
        private TaskState InferTaskState()
        {
            // The lock keeps concurrent state events from deriving at the same time. The result is
            // written to State only after the lock is released.
            lock (this.stateInferLocker)
            {
                TaskState state = TaskState.Idle;
                bool isRun = false;
                // Lock takes priority. If any one of three channels reports ChannelState.Lock, the
                // result is TaskState.Lock whatever the other two report.
                foreach (var item in items.Values)
                {
                    if (item.State == ChannelState.Lock)
                    {
                        isRun = true;
                        break;
                    }
                }
                if (isRun)
                {
                    //存在lock形式就算lock
                    state = TaskState.Lock;
                }
                else
                {
                    //获取其中一个通道的状态
                    MCChannel auto = items.First().Value;
                    // Otherwise the combined state is the AutoTaskState of the first entry in the
                    // dictionary's enumeration. The other channels are not consulted.
                    if (auto != null)
                    {
                        state = auto.AutoTaskState;

                    }
                }
                return state;
            }
        }

        /// <summary>
        /// 处理发生了自动运行任务的状态推导
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MCAuto_StateChanged(object sender, TaskStateChangedArgs e)
        {
            // Runs for a state change from any channel's first component, so every single change
            // recomputes the whole combined state.
            this.State = InferTaskState();
        }

        /// <summary>
        /// 停止或者终止所有通道
        /// </summary>
        /// <param name="isAbort"></param>
        private void stop( bool isAbort)
        {
            foreach (var item in this.items.Values)
            {
                // isAbort is true in this branch, so each channel receives Abort = true.
                if (isAbort)
                {
                    item.Abort = isAbort;
                }
                else
                {
                    item.Stop = true ;
                }
            }
        }

        #endregion
    }
}
