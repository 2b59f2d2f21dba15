using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.Serializer;

namespace Bravevia.Phoenix.Framework
{
	/// <summary>
	/// Static, so attribute data is shared by the whole process; each cache maps a string key to
	/// its own inner dictionary.
	/// </summary>
	public static class AttrService
	{
		private static ConcurrentDictionary<string, Dictionary<string, object>> attrsDict;

		private static ConcurrentDictionary<string, Dictionary<string, string>> customAttrs;

		private static ConcurrentDictionary<string, Dictionary<string, string>> CustomAttrs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static AttrService()
		{
			attrsDict = new ConcurrentDictionary<string, Dictionary<string, object>>();
			// Unlike attrsDict, customAttrs starts null here; treat it as possibly null and read
			// it through CustomAttrs.
			customAttrs = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Dictionary<string, object> GetAttrs(MemberAccessor accessor)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Dictionary<string, object> GetAttrs(string phoenixPath)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ParseCustomAttrs(string filePath)
		{
		}
	}
}
