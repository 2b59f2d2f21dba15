/*
 * Builds and caches, per phoenix path, a dictionary of attribute key/value pairs gathered from a
 * member accessor. GetAttrs(string) resolves the path to an accessor through
 * Phoenix.TryGetAccessor and hands it to GetAttrs(MemberAccessor). That overload fills attrsDict
 * on the first request for a path and returns the same stored dictionary on every later request.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
	public static class AttrService
	{
		/// <summary>
		/// Keyed by PhoenixPath. Under concurrent first calls GetOrAdd may run the factory more
		/// than once, but only one resulting dictionary is stored and handed to all callers.
		/// </summary>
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
			customAttrs = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Dictionary<string, object> GetAttrs(MemberAccessor accessor)
		{
			if (accessor == null)
				return null;
			// Keys of [Attr] on the member, then the [IndexAttr] of the collection for this element.
			return attrsDict.GetOrAdd(accessor.PhoenixPath, path =>
			{
				var attrs = new Dictionary<string, object>();
				// A later AttrAttribute overwrites an earlier one with the same key. The IndexAttr
				// pass runs after this one, so an index-specific value wins over a member-level
				// one.
				foreach (var attr in accessor.GetAttrs().OfType<AttrAttribute>())
				{
					foreach (var pair in attr.GetValues(accessor))
						attrs[pair.Key] = pair.Value;
				}
				// Only an indexed element looks at its parent. For a plain member, owner is null
				// and the empty sequence makes the loop below do nothing.
				var owner = accessor.PathItem.IsIndex ? accessor.Parent : null;
				foreach (var attr in owner?.GetAttrs().OfType<IndexAttrAttribute>() ?? Enumerable.Empty<IndexAttrAttribute>())
				{
					// An exact string match: an attribute with Index "2" applies only to the
					// element whose KeyString is "2".
					if (attr.Index == accessor.PathItem.KeyString)
						attrs[attr.Attr.Key] = attr.Attr.GetValue(accessor);
				}
				return attrs;
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Dictionary<string, object> GetAttrs(string phoenixPath)
		{
			MemberAccessor accessor;
			// An unknown path gives null, just as a null accessor does.
			return Phoenix.TryGetAccessor(phoenixPath, out accessor) ? GetAttrs(accessor) : null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ParseCustomAttrs(string filePath)
		{
		}
	}
}
