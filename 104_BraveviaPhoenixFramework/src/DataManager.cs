using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The data kept for the runtime's objects: live ([Dyn]) values across restarts, cached G
    /// paths, and backups of the parameters.
    /// </summary>
    public static class DataManager
    {
        /// <summary>
        /// Drops what is cached for path, so the next access resolves it against the objects in G
        /// now (after the object there was replaced).
        /// </summary>
        public static void Update(string path)
        {
            var gpath = JalnevanService.ToGPath(path);
            MemberAccessor removed;
            foreach (var key in G.objectCache.Keys.Where(k => k == gpath || k.StartsWith(gpath + ",")).ToList())
                G.objectCache.TryRemove(key, out removed);
        }

        /// <summary>
        /// Writes a backup of the active configuration to backupPath.
        /// </summary>
        public static void Backup(string backupPath)
        {
            new DataBackup().Backup(backupPath);
        }

        /// <summary>
        /// The [Dyn] properties of registered objects (axis positions, counters ...), kept in
        /// DynData.xml beside the parameter files and given back at registration.
        /// </summary>
        public static class DynManager
        {
            public const string FILE_NAME = "DynData.xml";
            private static readonly ConcurrentDictionary<string, object> instances = new ConcurrentDictionary<string, object>();
            private static string saved;
            private static readonly object saveLock = new object();

            private static string FilePath => Path.Combine(PresistenceService.DataDir, FILE_NAME);

            /// <summary>
            /// Registers obj under key; its [Dyn] values are written by Save and set again by Load.
            /// Registration itself touches no property (objects register before their ports exist).
            /// </summary>
            public static void RegisteDynInstance(string key, object obj)
            {
                instances[key] = obj;
            }

            /// <summary>
            /// Sets the [Dyn] properties of the registered objects to their stored values; a value
            /// that no longer fits its property is logged and skipped.
            /// </summary>
            public static void Load()
            {
                if (!File.Exists(FilePath))
                    return;
                foreach (var element in XDocument.Load(FilePath).Root.Elements("Instance"))
                {
                    object instance;
                    if (!instances.TryGetValue((string)element.Attribute("key"), out instance))
                        continue;
                    foreach (var value in element.Elements("Value"))
                    {
                        var pi = DynProperties(instance).FirstOrDefault(p => p.Name == (string)value.Attribute("name"));
                        if (pi == null)
                            continue;
                        try
                        {
                            pi.SetValue(instance, Convert.ChangeType(value.Value, Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType, CultureInfo.InvariantCulture), null);
                        }
                        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                        {
                            LogService.Log.Warning($"dyn value {element.Attribute("key").Value}.{pi.Name} = [{value.Value}] ignored: {e.Message}", "DynManager");
                        }
                    }
                }
            }

            /// <summary>
            /// Writes the [Dyn] values of every registered object; unless force, only when they
            /// changed since the last write. Saves run one at a time (they share the temporary file).
            /// </summary>
            public static void Save(bool force)
            {
                lock (saveLock)
                    SaveLocked(force);
            }

            private static void SaveLocked(bool force)
            {
                var doc = new XDocument(new XElement("DynData", instances.OrderBy(i => i.Key).Select(i => new XElement("Instance",
                    new XAttribute("key", i.Key),
                    DynProperties(i.Value).Select(p => new XElement("Value", new XAttribute("name", p.Name),
                        Convert.ToString(p.GetValue(i.Value, null), CultureInfo.InvariantCulture)))))));
                var xml = doc.ToString();
                if (!force && xml == saved)
                    return;
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                using (var stream = new MemoryStream())
                {
                    doc.Save(stream);
                    AtomicFileService.AtomicWriteEx(FilePath, stream);
                }
                saved = xml;
            }

            public static void CheckAndSave()
            {
                Save(false);
            }

            private static PropertyInfo[] DynProperties(object obj)
            {
                return obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.IsDefined(typeof(DynAttribute), true) && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    .ToArray();
            }
        }
    }
}
