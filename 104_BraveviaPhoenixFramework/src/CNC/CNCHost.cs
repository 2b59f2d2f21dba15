using System.Web;
using System.Threading;
using System.Collections.Concurrent;
using System.Security.Cryptography;

using Microsoft.Extensions.DependencyInjection;

namespace Bravevia.Phoenix.Framework.CNC
{
    /// <summary>
    /// Owns the control runtime: it is created by Initialize, started by Launch, stopped by Halt
    /// and released by Dispose.
    /// </summary>
    public class CNCHost
    {
        private Runtime runtime;

        /// <summary>
        /// Tracks whether the runtime has been created, so Launch and Halt can tell whether the
        /// runtime exists.
        /// </summary>
        private bool isCreated;

        private bool isLaunched;

        /// <summary>
        /// Process-wide mutex used to detect a second host instance.
        /// </summary>
        private Mutex mutex;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CNCHost()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Initialize()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T Resolve<T>()
        {
            return default(T);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Launch()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Halt()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetProcessEnvironment()
        {
        }
    }
}
