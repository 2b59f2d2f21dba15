using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading;

using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions;

namespace App
{
    [Export(typeof(ITypeEngine))]
    public class UIEngine : ITypeEngine, ILifeCycle
    {
        public string Type { get { return "ui"; } }
        private HashSet<string> filters;
        /// <summary>
        /// Lazily created and never filled here, so the engine always reports an empty filter set.
        /// </summary>
        public IEnumerable<string> Filters { get { if (filters == null) { filters = new HashSet<string>(); } return filters; } }

        public void Create(Dictionary<string, string> env, ITocsSite tocsSite) { }
        public void Dispose() { }
        public void Initialize(AutoResetEvent initEvent)
        {
            // Signal at once so a host waiting on this event is not left blocked; no set-up work
            // runs before it.
            initEvent.Set();
        }
        public void Launch()
        {
            // The engines are launched on a worker thread; the frames are built and shown on the UI
            // thread, once the program's message loop runs. Frames must be built before Run is called.
            Runtime.Instance.Application.PostMajor(state =>
            {
                UIFrames.Build();
                UIFrames.Run();
            }, null);
        }
        public void Terminate() { }
        public void Uninitialize(AutoResetEvent uninitEvent)
        {
            uninitEvent.Set();
        }
    }
}
