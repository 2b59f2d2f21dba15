/*
 * Offers a process-wide static point for exception handling. It keeps a thread-safe table of
 * IExceptionHandler objects keyed by string, a single message box set through
 * SetExceptionMessageBox, and an ExceptionOccurred event. HandleException receives an
 * ExceptionInfo.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
	public static class GlobalExceptionHandler
	{
		/// <summary>
		/// Created in the static constructor, so it exists before any static member is first used.
		/// </summary>
		private static ConcurrentDictionary<string, IExceptionHandler> handlers;

		private static IExceptionMessageBox massageBox;

		private static EventHandler exceptionOccurred;

		/// <summary>
		/// Explicit add and remove accessors decide what happens to subscribers; the compiler's
		/// default field-like event storage is not used.
		/// </summary>
		public static event EventHandler ExceptionOccurred
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GlobalExceptionHandler()
		{
			handlers = new ConcurrentDictionary<string, IExceptionHandler>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Attach(IExceptionHandler handler)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Detach(IExceptionHandler handler)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetExceptionMessageBox(IExceptionMessageBox messageBox)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void HandleException(ExceptionInfo e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Handler_ExceptionHandleEvent(object sender, ExceptionInfo e)
		{
		}
	}
}
