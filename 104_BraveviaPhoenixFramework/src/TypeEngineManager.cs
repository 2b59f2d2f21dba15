/*
 * Process-wide registry of type engines that drives their lifecycle from one place. Create builds
 * the target engine for the given tocs and registers it. Initialize, Launch and Termiante then
 * start each engine's task in registration order and wait for it before moving to the next.
 * Dispose releases the engines in reverse order. The TargetTypeEngine property exposes the target
 * engine so other code, such as the NC program stub writer, can call into Lua.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Bravevia.Phoenix.Extensions;

namespace Bravevia.Phoenix.Framework
{
    internal class TypeEngineManager
    {
        private readonly List<ITypeEngine> listTypeEngine;
        static object locker;
        static TypeEngineManager engingManager;
        private ITocsSite tocsSite;
        private TargetTypeEngine _targetTypeEngine;


        static TypeEngineManager()
        {
            locker = new object();
            engingManager = null;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private TypeEngineManager()
        {
            listTypeEngine = new List<ITypeEngine>();
        }

        public static TypeEngineManager Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The instance is created on first access and reused after that.
                return engingManager ?? (engingManager = new TypeEngineManager());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Create(ITocsSite tocs)
        {
            this.tocsSite = tocs;
            CreateEngine();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisteEngine(ITypeEngine engine)
        {
            listTypeEngine.Add(engine);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateEngine()
        {
            TargetTypeEngine = new TargetTypeEngine(tocsSite);
        }


        internal TargetTypeEngine TargetTypeEngine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _targetTypeEngine;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                // Assigning the engine also registers it, so each call to Create adds one more
                // entry to listTypeEngine.
                _targetTypeEngine = value;
                RegisteEngine(_targetTypeEngine);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
            listTypeEngine.ForEach(e =>
            {
                // The engine returns an unstarted task, so Start is needed here. WaitAny blocks
                // until the task finishes and does not rethrow a fault, so one failing engine does
                // not stop the remaining engines.
                var tInitValue = e.InitializeAsync();
                tInitValue.Start();
                Task.WaitAny(tInitValue);
            });
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Launch()
        {
            listTypeEngine.ForEach(e =>
            {
                var tInitValue = e.LaunchAsync();
                tInitValue.Start();
                Task.WaitAny(tInitValue);
            });
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Termiante()
        {
            listTypeEngine.ForEach(e =>
            {
                var tInitValue = e.TerminateAsync();
                tInitValue.Start();
                Task.WaitAny(tInitValue);
            });
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Reverse order means the engine registered last is disposed first.
            for (var i = listTypeEngine.Count - 1; i >= 0; --i)
                listTypeEngine[i].Dispose();
        }
    }
}
