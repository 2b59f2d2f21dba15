namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.Localization;
    using Bravevia.Phoenix.MotionControl.ParseEngine;
    using Bravevia.Phoenix.NcCore;

    /// <summary>
    /// Implementing IComponent lets a container site this track, which is why Site and Disposed are
    /// exposed.
    /// </summary>
    public class Track : IComponent
    {
        bool disposed = false;

        object lockObject = new object();
        CodeReadArgs codeReadArgs;
        ReadTrackNodeRaisedEventArgs readTrackNodeRaisedEventArgs;

        /// <summary>
        /// Using this delegate gives a compiler warning that points callers to ReadTrackCodeRaised
        /// instead.
        /// </summary>
        [System.Obsolete("此接口具有兼容性问题，已经废弃，请直接使用 EventHandler<ReadTrackNodeRaisedEventArgs> ReadTrackCodeRaised")]
        public Action<IntPtr> NccmdDispatch;
        internal TrackEngine Engine { get; private set; }

        /// <summary>
        /// Subscribing to this event gives a compiler warning that points callers to
        /// ReadTrackCodeRaised instead.
        /// </summary>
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
            // The name is stored as given, with no check for null or empty.
            this.Name = name;
        }

        public bool Initialization()
        {
            return true;
        }

        /// <summary>
        /// 获取名称
        /// </summary>
        public string Name
        {
            get;
            // Only code in the same assembly can rename a track after construction.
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
            // Resolves the channel through the engine's host, giving null when Engine is null or
            // its Host is not a Channel.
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
                return true;
            }
        }


        /// <summary>
        /// 加载文件轨迹
        /// </summary>
        public string LoadFileTrack
        {
            set
            {
            }
        }

        /// <summary>
        /// 加载内存轨迹
        /// </summary>
        public string LoadMemoryTrack
        {
            set
            {
            }
        }

        [VersionScope(Scope.ServiceV2_0)]
        public string DoLoadTrack
        {
            set
            {
            }
        }

        /// <summary>
        /// 停止加载(为互锁方式添加)
        /// </summary>
        [VersionScope(Scope.ServiceV2_0)]
        public bool DoStopLoading
        {
            // The assigned value is ignored, so any assignment, even false, calls StopLoading and
            // discards its result.
            set { StopLoading(); }
        }
        public bool LoadTrack(string fileName)
        {
            return true;
        }
        public bool StopLoading()
        {
            return true;
        }
        public void Dispose()
        {
        }

        public bool Stop
        {
            set
            {
            }
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected virtual void RaiseCodeRead(IntPtr ptr)
        {
        }


        bool DoLoadMemoryTrack(string code)
        {
            return true;
        }

        private void SyncTrackPos()
        {
        }

    }
}
