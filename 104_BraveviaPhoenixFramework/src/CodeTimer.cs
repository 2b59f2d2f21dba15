/*
 * Exposes six stored values (a name, an iteration count, elapsed milliseconds and ticks, a list of
 * ints and a CPU figure) through read-only properties, alongside Time, Monitor,
 * GetCurrentThreadTimes and ToString methods.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Runtime.Versioning;
using Bravevia.Phoenix.Extensions.Service;
using System.Security.Permissions;
using System.Security;
namespace Bravevia.Phoenix.Framework
{
    public class CodeTimer
    {
        string name;
        int iteration;
        long elapsedMilliseconds;
        long elapsedTicks;
        List<int> gcCountList;
        long cpuTimer;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CodeTimer()
        {

        }

        /// <summary>
        /// Each property's getter returns its backing field. The private setter discards the value
        /// it is given, so assigning the property from inside the class changes nothing and only
        /// the fields hold state.
        /// </summary>
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { }
        }
        public int Iteration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return iteration; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { }
        }
        public long ElapsedMilliseconds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return elapsedMilliseconds; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { }
        }
        public long ElapsedTicks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return elapsedTicks; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { }
        }
        public List<int> GCCountList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return gcCountList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { }
        }

        public long CPUTimer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cpuTimer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { }
        }

        /// <summary>
        /// The body is empty: action is never invoked, and name and iteration are not stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Time(String name, int iteration, Action action)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Monitor(string name, int iteration, Action action)
        {
        }

        /// <summary>
        /// Returns 0 without reading any thread or clock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long GetCurrentThreadTimes()
        {
            return 0L;
        }

        
        /// <summary>
        /// Returns null rather than text. String concatenation treats that null as empty, while
        /// calling a method on the result throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }
    }
}
