/*
 * Keeps a string-keyed table of SystemTaskInfo entries behind a singleton Instance, with a static
 * locker created in the static constructor. Callers can enumerate the entries, read counts,
 * register or unregister by assigning a string to write-only properties, and read or set a bool by
 * key through the indexer. OnStateChanged is a public delegate field that carries
 * SystemTaskStateChangedArg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.Framework
{
	public class SystemTaskManager : IEnumerable<SystemTaskInfo>, IEnumerable
	{
		/// <summary>
		/// Static, so one lock object is shared by every instance.
		/// </summary>
		private static object locker;

		private static SystemTaskManager instance;

		private readonly Dictionary<string, SystemTaskInfo> dictTask;

		/// <summary>
		/// Because this is a public field rather than an event, any caller can invoke it or
		/// overwrite it, not only add handlers.
		/// </summary>
		public EventHandler<SystemTaskStateChangedArg> OnStateChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SystemTaskManager()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static SystemTaskManager()
		{
			locker = new object();
		}

		public static SystemTaskManager Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public bool IsWorking
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		public int AllTaskCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		public int AcitveTaskCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Write-only properties: assigning a value is the only access, as neither has a getter.
		/// </summary>
		public string RegisterTask
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string UnregisterTask
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator<SystemTaskInfo> GetEnumerator()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator()
		{
			return null;
		}

		public bool this[string index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateNotify(bool oldValue)
		{
		}
	}
}
