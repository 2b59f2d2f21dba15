// Stand-in for SharpDevelop's StringParser: replaces ${res:key} (ResourceService), ${env:NAME}, ${property:key}
// (PropertyService) and ${tag} (caller's tags or registered providers) in a text.
using System;
using System.Collections.Generic;
using System.Text;

namespace ICSharpCode.Core
{
	public struct StringTagPair
	{
		public StringTagPair(string tag, string value)
		{
			Tag = tag;
			Value = value;
		}

		public string Tag { get; private set; }
		public string Value { get; private set; }
	}

	public static class StringParser
	{
		static readonly Dictionary<string, Func<string>> providers = new Dictionary<string, Func<string>>(StringComparer.OrdinalIgnoreCase);

		public static void RegisterStringTagProvider(string tag, Func<string> provider)
		{
			lock (providers) providers[tag] = provider;
		}

		public static string Parse(string input, params StringTagPair[] args)
		{
			if (string.IsNullOrEmpty(input) || input.IndexOf("${", StringComparison.Ordinal) < 0)
				return input;
			var output = new StringBuilder();
			int pos = 0;
			while (true) {
				int start = input.IndexOf("${", pos, StringComparison.Ordinal);
				int end = start < 0 ? -1 : input.IndexOf('}', start + 2);
				if (end < 0) {
					output.Append(input, pos, input.Length - pos);
					return output.ToString();
				}
				output.Append(input, pos, start - pos);
				string tag = input.Substring(start + 2, end - start - 2);
				string value = GetValue(tag, args);
				output.Append(value ?? "${" + tag + "}");
				pos = end + 1;
			}
		}

		static string GetValue(string tag, StringTagPair[] args)
		{
			if (args != null)
				foreach (var pair in args)
					if (string.Equals(pair.Tag, tag, StringComparison.OrdinalIgnoreCase))
						return pair.Value;
			int colon = tag.IndexOf(':');
			if (colon > 0) {
				string prefix = tag.Substring(0, colon), key = tag.Substring(colon + 1);
				switch (prefix.ToLowerInvariant()) {
					case "res":
						string s;
						return ResourceService.TryGetString(key, out s) ? Parse(s, args) : null;
					case "env":
						return Environment.GetEnvironmentVariable(key);
					case "property":
						return PropertyService.Get<string>(key, null);
				}
			}
			Func<string> provider;
			lock (providers)
				if (providers.TryGetValue(tag, out provider))
					return provider();
			return null;
		}
	}
}
