// Stand-in for SharpDevelop's ResourceService: localised strings from .resx files (a neutral file "Name.resx"
// and per language "Name.<lang>.resx"), registered by the host and by the add-ins' <StringResources file=""/>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace ICSharpCode.Core
{
	public interface IResourceService
	{
		string Language { get; set; }
		event EventHandler LanguageChanged;
		string GetString(string key);
		object GetImageResource(string name);
	}

	public static class ResourceService
	{
		const string UILanguageProperty = "CoreProperties.UILanguage";
		static readonly List<string> resxFiles = new List<string>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		static readonly Dictionary<string, string> images = new Dictionary<string, string>();
		static string language;

		public static readonly IResourceService Instance = new ResourceServiceImpl();

		public static event EventHandler LanguageChanged;

		/// <summary>UI language, e.g. "en" or "zh"; kept in PropertyService.</summary>
		public static string Language
		{
			get { return language ?? (language = PropertyService.Get(UILanguageProperty, "en")); }
			set
			{
				if (value == Language)
					return;
				language = value;
				PropertyService.Set(UILanguageProperty, value);
				Reload();
				var handler = LanguageChanged;
				if (handler != null)
					handler(null, EventArgs.Empty);
			}
		}

		/// <summary>Registers the host's resources: StringResources.resx in the directory.</summary>
		public static void InitializeService(string resourceDirectory)
		{
			RegisterStringResources(Path.Combine(resourceDirectory, "StringResources.resx"));
		}

		/// <summary>Registers a neutral .resx; its "Name.&lt;Language&gt;.resx" sibling, if present, overrides it.</summary>
		public static void RegisterStringResources(string resxFile)
		{
			lock (strings) {
				resxFiles.Add(resxFile);
				Read(resxFile);
			}
		}

		/// <summary>Registers an image file under a name (PresentationResourceService loads it).</summary>
		public static void RegisterImage(string name, string file)
		{
			lock (images) images[name] = file;
		}

		static void Reload()
		{
			lock (strings) {
				strings.Clear();
				foreach (string f in resxFiles)
					Read(f);
			}
		}

		static void Read(string resxFile)
		{
			ReadResx(resxFile);
			string lang = Language;
			string localized = Path.Combine(Path.GetDirectoryName(resxFile), Path.GetFileNameWithoutExtension(resxFile) + "." + lang + ".resx");
			if (!File.Exists(localized) && lang.Contains("-"))
				localized = Path.Combine(Path.GetDirectoryName(resxFile), Path.GetFileNameWithoutExtension(resxFile) + "." + lang.Substring(0, lang.IndexOf('-')) + ".resx");
			ReadResx(localized);
		}

		static void ReadResx(string file)
		{
			if (!File.Exists(file))
				return;
			foreach (XElement data in XDocument.Load(file).Root.Elements("data")) {
				var value = data.Element("value");
				strings[(string)data.Attribute("name")] = value == null ? string.Empty : value.Value;
			}
		}

		/// <summary>The string of the key in the current language; a key that no resource file holds is returned as it is.</summary>
		public static string GetString(string key)
		{
			lock (strings) {
				string s;
				return strings.TryGetValue(key, out s) ? s : key;
			}
		}

		public static bool TryGetString(string key, out string value)
		{
			lock (strings) return strings.TryGetValue(key, out value);
		}

		/// <summary>The file registered for an image name, or null.</summary>
		public static object GetImageResource(string name)
		{
			lock (images) {
				string file;
				return images.TryGetValue(name, out file) ? file : null;
			}
		}

		sealed class ResourceServiceImpl : IResourceService
		{
			public string Language { get { return ResourceService.Language; } set { ResourceService.Language = value; } }
			public event EventHandler LanguageChanged
			{
				add { ResourceService.LanguageChanged += value; }
				remove { ResourceService.LanguageChanged -= value; }
			}
			public string GetString(string key) { return ResourceService.GetString(key); }
			public object GetImageResource(string name) { return ResourceService.GetImageResource(name); }
		}
	}
}
