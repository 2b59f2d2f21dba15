/*
 * Typed options come from layered Settings.xml files. ConfigService hands out RealProxy-backed
 * objects for option interfaces, and each property call becomes a dotted path read from or written
 * to a MergedUnit. A MergedUnit searches the per-directory SettingUnit layers from last to first,
 * so later directories win. A missing value falls back to the property's [Option] DefaultValue and
 * then to the type's default. List and keyed properties become ConfigArray and ConfigSets, and
 * each name of a ConfigSets opens a nested option object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml.Linq;

namespace Bravevia.Phoenix.ConfigService
{
    /// <summary>
    /// Typed options read from the Settings.xml files of the installation directories. A path
    /// such as "ControllerApp.PortProtection.Enable" is the element chain
    /// &lt;ControllerApp&gt;&lt;PortProtection&gt;&lt;Enable&gt; under the root; a directory given
    /// later to Initialize (boot, default, OEM, active) overrides the ones before it.
    /// </summary>
    public static class ConfigService
    {
        public const string FILE_NAME = "Settings.xml";

        /// <summary>
        /// With no layers, every read gives null, so callers get defaults, and any write throws
        /// InvalidOperationException until Initialize is called.
        /// </summary>
        private static SettingProvider provider = new SettingProvider(new string[0]);

        public static void Initialize(string[] dirs)
        {
            // Proxies built earlier keep their merged view of the old layers, so Initialize must
            // run before Build for an option object to see these directories.
            provider = new SettingProvider(dirs ?? new string[0]);
        }

        public static SettingProvider GetProvider()
        {
            return provider;
        }

        /// <summary>
        /// An object of interface T whose properties read and write the options under key.
        /// A property with no value in any file gives its [Option] DefaultValue.
        /// </summary>
        public static T Build<T>(string key)
        {
            return (T)Build(typeof(T), key);
        }

        internal static object Build(Type type, string key)
        {
            if (!type.IsInterface)
                throw new ArgumentException(type.FullName + " must be an interface", nameof(type));
            // Every call creates a new proxy over a fresh merged view of the provider current at
            // that moment.
            return new OptionProxy(type, key, provider.GetUnit(-1)).GetTransparentProxy();
        }

        internal static object Convert(object value, Type type)
        {
            // Null and values already of the type pass through unchanged. Enums parse by name,
            // ignoring case, and a Nullable<X> target converts to X. Invariant culture means "1.5"
            // becomes 1.5 for a double whatever the machine's culture. Text that does not convert
            // throws.
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (type.IsEnum)
                return Enum.Parse(type, value.ToString(), true);
            return System.Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
        }

        private sealed class OptionProxy : RealProxy
        {
            private readonly Type type;
            private readonly string key;
            private readonly ISettingUnit unit;

            public OptionProxy(Type type, string key, ISettingUnit unit) : base(type)
            {
                this.type = type;
                this.key = key;
                this.unit = unit;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                // Property accessors are named get_X or set_X, so dropping the first four
                // characters leaves the property name.
                var property = method.IsSpecialName && method.Name.Length > 4
                    ? FindProperty(method.Name.Substring(4)) : null;
                if (property == null)
                {
                    // Methods declared on object, such as ToString or GetHashCode, run on the
                    // proxy instance itself. Every other non-property method fails with
                    // NotSupportedException.
                    if (method.DeclaringType == typeof(object))
                        return new ReturnMessage(method.Invoke(this, call.Args), null, 0, call.LogicalCallContext, call);
                    return new ReturnMessage(new NotSupportedException(method.Name + " is not an option"), call);
                }
                // For key "ControllerApp.PortProtection" and property Enable, the path is
                // "ControllerApp.PortProtection.Enable".
                var path = key + "." + property.Name;
                if (method.Name.StartsWith("set_"))
                {
                    // The merged unit sends the write to the last layer, which saves its file at
                    // once.
                    unit[path] = call.Args[0];
                    return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
                }
                return new ReturnMessage(Read(property, path), null, 0, call.LogicalCallContext, call);
            }

            private PropertyInfo FindProperty(string name)
            {
                // GetProperty on an interface does not return members of the interfaces it
                // inherits, so those are searched too, and the first match wins.
                return new[] { type }.Concat(type.GetInterfaces()).Select(t => t.GetProperty(name)).FirstOrDefault(p => p != null);
            }

            private object Read(PropertyInfo property, string path)
            {
                var t = property.PropertyType;
                // List and keyed options get a wrapper over the element's children rather than the
                // element's text.
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IConfigArray<>))
                    return Activator.CreateInstance(typeof(ConfigArray<>).MakeGenericType(t.GetGenericArguments()), unit, path);
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IConfigSets<>))
                    return Activator.CreateInstance(typeof(ConfigSets<>).MakeGenericType(t.GetGenericArguments()), unit, path);
                var value = unit[path];
                if (value == null)
                {
                    var option = property.GetCustomAttributes(typeof(OptionAttribute), true).OfType<OptionAttribute>().FirstOrDefault();
                    value = option?.DefaultValue;
                }
                // With no value in any layer and no default, a value type gets its zero value (0,
                // false), and a reference type gets null.
                if (value == null)
                    return t.IsValueType ? Activator.CreateInstance(t) : null;
                return Convert(value, t);
            }
        }
    }

    /// <summary>
    /// The settings of an option property that has no value in the files.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class OptionAttribute : Attribute
    {
        public object DefaultValue { get; set; }
    }

    /// <summary>
    /// A list option: the child elements of its element, in order.
    /// </summary>
    public interface IConfigArray<T> : IEnumerable<T>
    {
        int Count { get; }
        T this[int index] { get; }
    }

    /// <summary>
    /// A keyed option: each child element of its element is an entry named after the element and
    /// read as a T; enumerating gives the names.
    /// </summary>
    public interface IConfigSets<T> : IEnumerable<string>
    {
        int Count { get; }
        T this[string name] { get; }
    }

    internal sealed class ConfigArray<T> : IConfigArray<T>
    {
        private readonly List<T> items;

        public ConfigArray(ISettingUnit unit, string path)
        {
            // Children are read and converted once, when the property is read. They all come from
            // the highest layer that has any children, not from several layers merged.
            items = unit.GetChildren(path).Select(e => (T)ConfigService.Convert(e.Value, typeof(T))).ToList();
        }

        public int Count => items.Count;
        public T this[int index] => items[index];
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class ConfigSets<T> : IConfigSets<T>
    {
        private readonly string path;
        private readonly List<string> names;

        public ConfigSets(ISettingUnit unit, string path)
        {
            this.path = path;
            // Repeated child element names appear only once.
            names = unit.GetChildren(path).Select(e => e.Name.LocalName).Distinct().ToList();
        }

        public int Count => names.Count;
        /// <summary>
        /// Each lookup builds a new proxy through Build. That proxy reads the current provider, not
        /// the unit passed to this constructor. When a name repeats, the first element with that
        /// name is the one read.
        /// </summary>
        public T this[string name] => (T)ConfigService.Build(typeof(T), path + "." + name);
        public IEnumerator<string> GetEnumerator() => names.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Values by path in one settings layer, or in all of them (unit -1).
    /// </summary>
    public interface ISettingUnit
    {
        /// <summary>
        /// The text of the element at path (null when absent); a write stores the value's text
        /// and saves the file.
        /// </summary>
        object this[string path] { get; set; }

        IEnumerable<XElement> GetChildren(string path);
    }

    /// <summary>
    /// The settings layers: one Settings.xml per directory, in the order given.
    /// </summary>
    public sealed class SettingProvider
    {
        private readonly List<SettingUnit> layers;

        internal SettingProvider(IEnumerable<string> dirs)
        {
            // Null or empty directories are skipped, so layer ids count only the kept directories.
            layers = dirs.Where(d => !string.IsNullOrEmpty(d)).Select(d => new SettingUnit(Path.Combine(d, ConfigService.FILE_NAME))).ToList();
        }

        /// <summary>
        /// Layer id (0 = first directory), or -1 for all layers: reads take the last layer that
        /// has the path, writes go to the last layer.
        /// </summary>
        public ISettingUnit GetUnit(int id)
        {
            // An id at or past the number of layers throws from the list indexer.
            return id < 0 ? (ISettingUnit)new MergedUnit(layers) : layers[id];
        }

        private sealed class MergedUnit : ISettingUnit
        {
            private readonly List<SettingUnit> layers;

            public MergedUnit(List<SettingUnit> layers)
            {
                this.layers = layers;
            }

            public object this[string path]
            {
                get
                {
                    // Layers are checked from last to first. An element present with empty text
                    // returns "", not null, so it still hides the lower layers' values.
                    for (var i = layers.Count - 1; i >= 0; i--)
                    {
                        var value = layers[i][path];
                        if (value != null)
                            return value;
                    }
                    return null;
                }
                set
                {
                    if (layers.Count == 0)
                        throw new InvalidOperationException("no settings directory is set");
                    layers[layers.Count - 1][path] = value;
                }
            }

            public IEnumerable<XElement> GetChildren(string path)
            {
                for (var i = layers.Count - 1; i >= 0; i--)
                {
                    var children = layers[i].GetChildren(path).ToList();
                    // The first layer found with children supplies the whole list; lower layers
                    // add nothing.
                    if (children.Count > 0)
                        return children;
                }
                return Enumerable.Empty<XElement>();
            }
        }
    }

    internal sealed class SettingUnit : ISettingUnit
    {
        private readonly string file;
        private readonly object sync = new object();
        private XDocument doc;

        public SettingUnit(string file)
        {
            this.file = file;
        }

        /// <summary>
        /// The file is loaded on first use. A missing file gives an in-memory document rooted at
        /// Settings, which is written to disk only on the first write. If the load throws, doc
        /// stays null and the next access tries again. Only members holding sync reach this.
        /// </summary>
        private XDocument Doc => doc ?? (doc = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("Settings")));

        private XElement Find(string path, bool create)
        {
            var e = Doc.Root;
            // "A.B.C" walks Root/A/B/C, and at each step Element takes the first child with that
            // name.
            foreach (var name in path.Split('.'))
            {
                var next = e.Element(name);
                if (next == null)
                {
                    if (!create)
                        return null;
                    // When creating, every missing element along the chain is added, so a write to
                    // a new path builds the whole branch.
                    e.Add(next = new XElement(name));
                }
                e = next;
            }
            return e;
        }

        public object this[string path]
        {
            get
            {
                lock (sync)
                {
                    var e = Find(path, false);
                    // An element with children is a section, not a value, so it reads as null.
                    return e == null || e.HasElements ? null : e.Value;
                }
            }
            set
            {
                lock (sync)
                {
                    // Setting Value replaces any child elements with the text. The whole file is
                    // saved on every write.
                    Find(path, true).Value = System.Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
                    Doc.Save(file);
                }
            }
        }

        public IEnumerable<XElement> GetChildren(string path)
        {
            lock (sync)
            {
                // The list is copied under the lock, but its items are the document's live
                // elements.
                return Find(path, false)?.Elements().ToList() ?? new List<XElement>();
            }
        }
    }
}
