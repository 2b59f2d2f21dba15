/*
 * Implements IExceptionHandler with a Tag, a Handling event, and two private handlers. The
 * handlers' signatures match the AppDomain unhandled-exception event and the Windows Forms
 * thread-exception event, and both bodies are empty.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Threading;

namespace Bravevia.Phoenix.Framework
{
    public class ManagedExceptionHandler : IExceptionHandler
    {
        public string Tag { get; private set; }

        public event EventHandler<ExceptionInfo> Handling;

        /// <summary>
        /// SecurityCritical together with HandleProcessCorruptedStateExceptions lets .NET Framework
        /// deliver corrupted-state exceptions to catch blocks in this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
        }
    }
}
