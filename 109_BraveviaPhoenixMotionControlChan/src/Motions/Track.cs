/*
 * Wraps a track engine as a component hosted by a Channel. Initialization casts the site's
 * container to Channel, builds the engine from that channel's parse-engine settings and subscribes
 * RaiseCodeRead to it, so Site must be set first and the load, stop and IsBusy members need
 * Initialization to have run. Each load stops the engine, loads a file or in-memory text, then
 * starts it. For every node the engine dispatches, TrackPosition is refreshed, then the obsolete
 * delegate and event are raised, and finally ReadTrackCodeRaised.
 */
namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.Localization;
    using Bravevia.Phoenix.MotionControl.ParseEngine;
    using Bravevia.Phoenix.NcCore;

    public class Track : IComponent
    {
        /// <summary>
        /// Checked only by Dispose(bool), so the engine is disposed at most once.
        /// </summary>
        bool disposed = false;

        object lockObject = new object();
        /// <summary>
        /// Both argument objects are created on the first node and reused for every later node, so
        /// a handler that keeps one sees its Code overwritten by the next node.
        /// </summary>
        CodeReadArgs codeReadArgs;
        ReadTrackNodeRaisedEventArgs readTrackNodeRaisedEventArgs;

        [System.Obsolete("此接口具有兼容性问题，已经废弃，请直接使用 EventHandler<ReadTrackNodeRaisedEventArgs> ReadTrackCodeRaised")]
        public Action<IntPtr> NccmdDispatch;
        /// <summary>
        /// Null until Initialization runs; IsBusy, the load members and StopLoading dereference it
        /// without a check.
        /// </summary>
        internal TrackEngine Engine { get; private set; }

        [Obsolete("此接口具有字节兼容性问题，已经废弃，请直接使用 EventHandler<ReadTrackCodeRaisedEventArgs> ReadTrackCodeRaised")]
        public event EventHandler<CodeReadArgs> NcCmdDispatch;

        public event EventHandler<ReadTrackNodeRaisedEventArgs> ReadTrackCodeRaised;

        /// <summary>
        /// 获取当期运动
        /// </summary>
        [VersionScope(Scope.ServiceV2_0)]
        public Bravevia.Phoenix.NcCore.MotionType MotionType { get; private set; }


        /// <summary>
        /// Track 构造函数
        /// </summary>
        public Track(string name)
        {
            this.Name = name;
        }

        public bool Initialization()
        {
            // As the channel's manual motions: the engine of the channel's parse-engine settings for this
            // motion, hosted by the channel; each node it reads is raised as ReadTrackCodeRaised.
            Channel channel = (Channel)this.Site.Container;
            this.Engine = channel.ParseEngineSettings[Motions.MotionType.Track].CreateEngine() as TrackEngine;
            this.Engine.Host = channel;
            this.Engine.CodeDispatcher += this.RaiseCodeRead;
            this.MotionType = Bravevia.Phoenix.NcCore.MotionType.Track;
            // The result is the engine's own initialization status for the channel's name.
            return this.Engine.Initialization(channel.Name);
        }

        /// <summary>
        /// 获取名称
        /// </summary>
        public string Name
        {
            get;
            internal set;
        }

        [NoCache]
        public double[] TrackPosition
        {
            get; private set;
        }

        /// <summary>
        /// 管理插值模块
        /// </summary>
        public virtual Channel Channel
        {
            // Yields null before Initialization, because of the null-conditional access.
            get { return this.Engine?.Host as Channel; }
        }

        public ISite Site { get; set; }

        public event EventHandler Disposed;

        /// <summary>
        /// 是否正在加工
        /// </summary>
        /// <remarks>
        /// 如果返回真，代表现在正在加工，不可以做其他的操作, 如果返回false，代表现在不是加 工状态，可以做其他的操作
        /// </remarks>
        public bool IsBusy
        {
            get
            {
                return this.Engine.IsBusy;
            }
        }


        /// <summary>
        /// 加载文件轨迹
        /// </summary>
        public string LoadFileTrack
        {
            set
            {
                // The bool result of LoadTrack is discarded; callers of the setter cannot see
                // failure.
                LoadTrack(value);
            }
        }

        /// <summary>
        /// 加载内存轨迹
        /// </summary>
        public string LoadMemoryTrack
        {
            set
            {
                DoLoadMemoryTrack(value);
            }
        }

        [VersionScope(Scope.ServiceV2_0)]
        public string DoLoadTrack
        {
            set
            {
                LoadTrack(value);
            }
        }

        /// <summary>
        /// 停止加载(为互锁方式添加)
        /// </summary>
        [VersionScope(Scope.ServiceV2_0)]
        public bool DoStopLoading
        {
            // Stops on any assigned value, including false, unlike Stop, which acts only on true.
            set { StopLoading(); }
        }
        public bool LoadTrack(string fileName)
        {
            // A track still loading is stopped first; the engine reads the file and returns once its first node is read.
            StopLoading();
            // Example: "Part.NC" gives ".NC", then "NC", then "nc". A null name becomes an empty
            // string, giving an empty extension. Because of &&, Start runs only when LoadFile
            // succeeds.
            return this.Engine.LoadFile(fileName, System.IO.Path.GetExtension(fileName ?? string.Empty).TrimStart('.').ToLowerInvariant()) && this.Engine.Start();
        }
        public bool StopLoading()
        {
            return this.Engine.Stop();
        }
        public void Dispose()
        {
            Dispose(true);
            // Raised on every call, including repeated ones, after the engine has been disposed.
            Disposed?.Invoke(this, EventArgs.Empty);
        }

        public bool Stop
        {
            set
            {
                if (value)
                {
                    StopLoading();
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                this.Engine?.Dispose();
            }
            // Set even when disposing is false, so a later Dispose(true) will not dispose the
            // engine.
            this.disposed = true;
        }

        protected virtual void RaiseCodeRead(IntPtr ptr)
        {
            // The node (a Protocol.TrackNode) is valid until the engine reads the next one.
            lock (this.lockObject)
            {
                this.codeReadArgs = this.codeReadArgs ?? new CodeReadArgs();
                this.readTrackNodeRaisedEventArgs = this.readTrackNodeRaisedEventArgs ?? new ReadTrackNodeRaisedEventArgs();
                this.codeReadArgs.Code = ptr;
                this.readTrackNodeRaisedEventArgs.Code = ptr;
                // Runs before any handler so TrackPosition already matches the node they receive.
                SyncTrackPos();
#pragma warning disable 618
                this.NccmdDispatch?.Invoke(ptr);
                this.NcCmdDispatch?.Invoke(this, this.codeReadArgs);
#pragma warning restore 618
                // Handlers run while the lock is held, so a concurrent dispatch waits until they
                // return.
                this.ReadTrackCodeRaised?.Invoke(this, this.readTrackNodeRaisedEventArgs);
            }
        }


        bool DoLoadMemoryTrack(string code)
        {
            StopLoading();
            // Same stop, load, start order as LoadTrack; Start runs only after LoadMemory
            // succeeds.
            return this.Engine.LoadMemory(code) && this.Engine.Start();
        }

        private void SyncTrackPos()
        {
            // The position of the channel's axes at the node read last.
            Protocol.TrackNode node = this.readTrackNodeRaisedEventArgs.GetNcNode();
            // A fresh array is built for each node, so an array a caller got from TrackPosition
            // earlier is not changed.
            double[] position = new double[node.Position.NumofAxis];
            for (int i = 0; i < position.Length; i++)
            {
                position[i] = node.Position[i];
            }
            this.TrackPosition = position;
        }

    }
}
