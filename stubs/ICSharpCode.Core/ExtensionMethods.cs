// Stand-in for SharpDevelop's ICSharpCode.Core.ExtensionMethods (the helpers the callers use).
using System;
using System.Collections.Generic;
using System.Text;

namespace ICSharpCode.Core
{
	public static class ExtensionMethods
	{
		public static void AddRange<T>(this ICollection<T> list, IEnumerable<T> elements)
		{
			foreach (T e in elements)
				list.Add(e);
		}

		public static void ForEach<T>(this IEnumerable<T> input, Action<T> action)
		{
			foreach (T e in input)
				action(e);
		}

		public static string Replace(this string original, string pattern, string replacement, StringComparison comparisonType)
		{
			if (string.IsNullOrEmpty(pattern))
				return original;
			var result = new StringBuilder();
			int pos = 0;
			while (true) {
				int i = original.IndexOf(pattern, pos, comparisonType);
				if (i < 0)
					break;
				result.Append(original, pos, i - pos).Append(replacement);
				pos = i + pattern.Length;
			}
			return result.Append(original, pos, original.Length - pos).ToString();
		}
	}
}
