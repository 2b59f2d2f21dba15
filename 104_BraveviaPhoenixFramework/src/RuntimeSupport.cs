using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Messages the runtime sends on the shared messenger.
    /// </summary>
    public enum CoreMessage
    {
        HOST_LOAD_COMPLETE,
        ONTICK_EVENT
    }

    public enum LocationType
    {
        Settings
    }

    /// <summary>
    /// The standard directories of the runtime, under the active configuration directory.
    /// </summary>
    public static class LocationService
    {
        public static string Get(LocationType type)
        {
            var root = Runtime.Instance?.Setting?.ActiveConfigDir;
            return string.IsNullOrEmpty(root) ? null : Path.Combine(root, type.ToString());
        }
    }

    public interface IGlobalSetting
    {
        /// <summary>
        /// The .config file in use; setting it loads its appSettings entries.
        /// </summary>
        string Path { get; set; }
        string this[string key] { get; }
    }

    /// <summary>
    /// The appSettings (&lt;add key value/&gt;) of the global .config file.
    /// </summary>
    public class GlobalSetting : IGlobalSetting
    {
        private string path;
        private Dictionary<string, string> values = new Dictionary<string, string>();

        public string Path
        {
            get { return path; }
            set
            {
                values = XDocument.Load(value).Descendants("add")
                    .Where(e => e.Attribute("key") != null)
                    .GroupBy(e => (string)e.Attribute("key"))
                    .ToDictionary(g => g.Key, g => (string)g.Last().Attribute("value"));
                path = value;
            }
        }

        public string this[string key]
        {
            get
            {
                string v;
                return values.TryGetValue(key, out v) ? v : null;
            }
        }
    }

    /// <summary>
    /// Which strategies make the stub NC program of the plugin toc.
    /// </summary>
    public class Preservation
    {
        public List<string> NCProgFileStrategy { get; set; } = new List<string>();
    }

    /// <summary>
    /// The file sets the tocs declared, by type.
    /// </summary>
    public class FileSet : Dictionary<string, List<string>>
    {
    }
}

namespace Bravevia.Phoenix
{
    /// <summary>
    /// The binaries that the tocs bring ("bin" file sets).
    /// </summary>
    public sealed class ObjectEnv
    {
        public static ObjectEnv Instance { get; } = new ObjectEnv();

        private readonly List<Assembly> assemblies = new List<Assembly>();

        private ObjectEnv()
        {
        }

        public IReadOnlyList<Assembly> Assemblies => assemblies;

        /// <summary>
        /// Loads every assembly (*.dll) of the directory path, or path itself when it is a file.
        /// </summary>
        public void LoadBin(string path)
        {
            var files = Directory.Exists(path) ? Directory.GetFiles(path, "*.dll") : new[] { path };
            foreach (var file in files)
                assemblies.Add(Assembly.LoadFrom(file));
        }
    }
}
