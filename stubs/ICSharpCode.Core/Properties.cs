// Stand-in for SharpDevelop's ICSharpCode.Core.Properties: a string-keyed property bag (codon attributes,
// condition attributes, PropertyService values). Written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace ICSharpCode.Core
{
	public class Properties
	{
		readonly Dictionary<string, object> dict = new Dictionary<string, object>();

		public string this[string key]
		{
			get { lock (dict) { object o; return dict.TryGetValue(key, out o) && o != null ? Convert.ToString(o, CultureInfo.InvariantCulture) : string.Empty; } }
			set { Set(key, value); }
		}

		public bool Contains(string key)
		{
			lock (dict) return dict.ContainsKey(key);
		}

		public IReadOnlyList<string> Keys
		{
			get { lock (dict) return new List<string>(dict.Keys); }
		}

		public T Get<T>(string key, T defaultValue)
		{
			object o;
			lock (dict)
				if (!dict.TryGetValue(key, out o) || o == null)
					return defaultValue;
			if (o is T)
				return (T)o;
			try {
				var converter = TypeDescriptor.GetConverter(typeof(T));
				return (T)converter.ConvertFromInvariantString(Convert.ToString(o, CultureInfo.InvariantCulture));
			} catch (Exception) {
				return defaultValue;
			}
		}

		/// <summary>
		/// No PropertyChanged event is raised here, unlike SharpDevelop's Properties.
		/// </summary>
		public void Set<T>(string key, T value)
		{
			lock (dict) dict[key] = value;
		}

		public bool Remove(string key)
		{
			lock (dict) return dict.Remove(key);
		}

		public Properties Clone()
		{
			var p = new Properties();
			lock (dict)
				foreach (var pair in dict)
					p.dict[pair.Key] = pair.Value;
			return p;
		}

		/// <summary>Reads the attributes of an XML element (codon, condition) into a property bag.</summary>
		internal static Properties ReadFromAttributes(System.Xml.Linq.XElement element)
		{
			var p = new Properties();
			foreach (var a in element.Attributes())
				p.dict[a.Name.LocalName] = a.Value;
			return p;
		}
	}
}
