/*
 * A static entry point marked Obsolete, whose attribute text points callers to CoreServer, so each
 * use draws a compiler warning. Its members mirror the run, send/post and shutdown shape as static
 * calls. EnableNcCoreThread matches the property of the same name on CoreServer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Bravevia.Phoenix.Framework
{
	[Obsolete("已过期，请使用CoreServer实现相关功能")]
	public static class NCCoreServer
	{
		public static bool EnableNcCoreThread
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Post(SendOrPostCallback d, object state)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Send(SendOrPostCallback d, object state)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Run()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Terminate()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Dispose()
		{
		}
	}
}
