/*
 * Maps the target engine's ITypeEngine life-cycle steps onto its own InvokeInitialize, LoadStub
 * and InvokeUninitialize bodies, while Create and Terminate do nothing. Initialize and
 * Uninitialize set their event only after their body returns.
 */
using System.Collections.Generic;
using System.Threading;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The ITypeEngine steps of the built-in target engine, mapped onto its own task bodies.
    /// </summary>
    internal partial class TargetTypeEngine
    {
        public string Type => "target";

        public IEnumerable<string> Filters => new[] { Type };

        public void Create(Dictionary<string, string> env, ITocsSite tocsSite)
        {
        }

        public void Initialize(AutoResetEvent initEvent)
        {
            InvokeInitialize();
            // RunAndWait in TypeEngineExtensions blocks until this Set, so the task waits for the
            // whole initialization.
            initEvent.Set();
        }

        public void Launch()
        {
            LoadStub();
        }

        public void Terminate()
        {
        }

        public void Uninitialize(AutoResetEvent uninitEvent)
        {
            InvokeUninitialize();
            uninitEvent.Set();
        }
    }
}
