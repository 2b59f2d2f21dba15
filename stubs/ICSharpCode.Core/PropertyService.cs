// Stand-in for SharpDevelop's PropertyService: application directories and persisted settings
// (kept as "key=value" lines in <ConfigDirectory>/SharpDevelopProperties.txt).
using System;
using System.IO;

namespace ICSharpCode.Core
{
	/// <summary>
	/// InitializeService sets the folders and loads any saved lines, splitting each at its first
	/// '=' and skipping lines without a key; every Set rewrites the whole file at once, ignoring
	/// I/O and access errors, and Instance forwards the interface to these static members.
	/// </summary>
	public interface IPropertyService
	{
		string ConfigDirectory { get; }
		string DataDirectory { get; }
		T Get<T>(string key, T defaultValue);
		void Set<T>(string key, T value);
	}

	public static class PropertyService
	{
		static readonly Properties properties = new Properties();
		static string configDirectory;
		static string dataDirectory;

		/// <summary>Sets the directories (the host's start-up does this); the defaults are the program's folder.</summary>
		public static void InitializeService(string configDirectory, string dataDirectory)
		{
			PropertyService.configDirectory = configDirectory;
			PropertyService.dataDirectory = dataDirectory;
			if (File.Exists(PropertiesFile))
				foreach (var line in File.ReadAllLines(PropertiesFile)) {
					int i = line.IndexOf('=');
					if (i > 0)
						properties.Set(line.Substring(0, i), line.Substring(i + 1));
				}
		}

		/// <summary>Folder of the user's settings.</summary>
		public static string ConfigDirectory
		{
			get { return configDirectory ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config"); }
		}

		/// <summary>Folder of the program's data files (the host's "data" folder beside the program).</summary>
		public static string DataDirectory
		{
			get { return dataDirectory ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"); }
		}

		static string PropertiesFile
		{
			get { return Path.Combine(ConfigDirectory, "SharpDevelopProperties.txt"); }
		}

		public static T Get<T>(string key, T defaultValue)
		{
			return properties.Get(key, defaultValue);
		}

		public static void Set<T>(string key, T value)
		{
			properties.Set(key, value);
			Save();
		}

		static void Save()
		{
			try {
				Directory.CreateDirectory(ConfigDirectory);
				using (var w = new StreamWriter(PropertiesFile))
					foreach (var key in properties.Keys)
						w.WriteLine(key + "=" + properties[key]);
			} catch (IOException) {
			} catch (UnauthorizedAccessException) {
			}
		}

		internal sealed class Instance : IPropertyService
		{
			public string ConfigDirectory { get { return PropertyService.ConfigDirectory; } }
			public string DataDirectory { get { return PropertyService.DataDirectory; } }
			public T Get<T>(string key, T defaultValue) { return PropertyService.Get(key, defaultValue); }
			public void Set<T>(string key, T value) { PropertyService.Set(key, value); }
		}
	}
}
