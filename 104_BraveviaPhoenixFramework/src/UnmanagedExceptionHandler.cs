/*
 * Implements IExceptionHandler with a Tag, a Handling event, and a private static filter that
 * returns 0 without reading its argument.
 */
using System;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 非托管异常的处理
    /// </summary>
    public class UnmanagedExceptionHandler : IExceptionHandler
    {
        public string Tag { get; private set; }

        public event EventHandler<ExceptionInfo> Handling;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int UnhandledExceptionFilter(ref long a)
        {
            return 0;
        }
    }
}
