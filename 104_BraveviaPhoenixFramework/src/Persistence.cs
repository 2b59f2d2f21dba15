using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// An object whose [Param] properties are kept in a parameter file: setting Load reads them
    /// back, setting Save writes them.
    /// </summary>
    public interface ISerializableObject
    {
        bool Load { set; }
        bool Save { set; }
    }

    /// <summary>
    /// An element of a [SerializableCollection] that is stored with its owner.
    /// </summary>
    public interface ISerializableItem
    {
    }

    /// <summary>
    /// Base of the parameter objects that load and save themselves through PresistenceService.
    /// </summary>
    public abstract class SerializableObjectBase : ISerializableObject
    {
        protected SerializableObjectBase()
        {
        }

        /// <summary>
        /// name: the object's Name, after which its parameter file is named.
        /// </summary>
        protected SerializableObjectBase(string name)
        {
            Name = name;
        }

        public string Name { get; protected set; }

        /// <summary>
        /// Description of the object (its settings page shows it).
        /// </summary>
        public string Desc { get; set; }

        public virtual bool Load
        {
            set
            {
                if (value)
                    SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
            }
        }

        public virtual bool Save
        {
            set
            {
                if (value)
                    PresistenceService.Save(this, SerializationContext.GetContext(this).Serialize());
            }
        }
    }

    /// <summary>
    /// Marks a property that holds live (dynamic) data: it is not written to the parameter file.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
    public class DynAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a property whose value is computed on each read and must not be cached.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
    public class NoCacheAttribute : Attribute
    {
    }

    /// <summary>
    /// The stored parameters of one object: values by property name (as invariant text) and the
    /// items of its [SerializableCollection] lists.
    /// </summary>
    public class SerializationData
    {
        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

        public Dictionary<string, List<SerializationData>> Collections { get; } = new Dictionary<string, List<SerializationData>>();

        internal XElement ToXml(string name)
        {
            return new XElement(name,
                Values.Select(v => new XElement("Param", new XAttribute("name", v.Key), v.Value)),
                Collections.Select(c => new XElement("Collection", new XAttribute("name", c.Key), c.Value.Select(i => i.ToXml("Item")))));
        }

        internal static SerializationData FromXml(XElement element)
        {
            var data = new SerializationData();
            foreach (var p in element.Elements("Param"))
                data.Values[(string)p.Attribute("name")] = p.Value;
            foreach (var c in element.Elements("Collection"))
                data.Collections[(string)c.Attribute("name")] = c.Elements("Item").Select(FromXml).ToList();
            return data;
        }
    }

    /// <summary>
    /// Reads and writes the [Param] properties of one object. Properties marked [Dyn] are live
    /// data and left out; [SerializableCollection] lists are stored item by item.
    /// </summary>
    public class SerializationContext
    {
        private static readonly ConditionalWeakTable<object, SerializationContext> contexts = new ConditionalWeakTable<object, SerializationContext>();
        private readonly object target;

        private SerializationContext(object target)
        {
            this.target = target;
        }

        public static SerializationContext GetContext(object obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            return contexts.GetValue(obj, o => new SerializationContext(o));
        }

        /// <summary>
        /// Forgets the context of obj (when obj is disposed).
        /// </summary>
        public static void RemoveContext(object obj)
        {
            if (obj != null)
                contexts.Remove(obj);
        }

        private IEnumerable<PropertyInfo> Params => target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.GetIndexParameters().Length == 0 && !p.IsDefined(typeof(DynAttribute), true)
                && p.IsDefined(typeof(ParamAttribute), true) && p.CanRead && p.CanWrite);

        private IEnumerable<PropertyInfo> Collections => target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.IsDefined(typeof(SerializableCollectionAttribute), true) && typeof(IList).IsAssignableFrom(p.PropertyType));

        public SerializationData Serialize()
        {
            var data = new SerializationData();
            foreach (var p in Params)
                data.Values[p.Name] = ToText(p.GetValue(target, null));
            foreach (var p in Collections)
            {
                var list = p.GetValue(target, null) as IList;
                if (list != null)
                    data.Collections[p.Name] = list.Cast<object>().Select(i => i == null ? new SerializationData() : GetContext(i).Serialize()).ToList();
            }
            return data;
        }

        /// <summary>
        /// Sets each stored value on its property; names no longer present are skipped, and a
        /// value that does not convert is recorded through SerializationService.AddErrorInfo.
        /// </summary>
        public void Deserialize(SerializationData data)
        {
            if (data == null)
                return;
            foreach (var p in Params)
            {
                string text;
                if (!data.Values.TryGetValue(p.Name, out text))
                    continue;
                try
                {
                    p.SetValue(target, FromText(text, p.PropertyType), null);
                }
                catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
                {
                    if (target is ISerializableObject so)
                        SerializationService.AddErrorInfo(so, p.Name + "=" + text, PresistenceService.GetFilePath(so));
                }
            }
            foreach (var p in Collections)
            {
                List<SerializationData> items;
                var list = p.GetValue(target, null) as IList;
                if (list == null || !data.Collections.TryGetValue(p.Name, out items))
                    continue;
                var itemType = p.PropertyType.IsGenericType ? p.PropertyType.GetGenericArguments()[0] : typeof(object);
                for (var i = 0; i < items.Count; i++)
                {
                    if (i >= list.Count)
                    {
                        if (itemType.GetConstructor(Type.EmptyTypes) == null)
                            break;
                        list.Add(Activator.CreateInstance(itemType));
                    }
                    if (list[i] != null)
                        GetContext(list[i]).Deserialize(items[i]);
                }
            }
        }

        private static string ToText(object value)
        {
            if (value == null)
                return string.Empty;
            if (value is Array array)
                return string.Join(";", array.Cast<object>().Select(ToText));
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(string text, Type type)
        {
            if (type == typeof(string))
                return text;
            if (type.IsArray)
            {
                var parts = text.Length == 0 ? new string[0] : text.Split(';');
                var array = Array.CreateInstance(type.GetElementType(), parts.Length);
                for (var i = 0; i < parts.Length; i++)
                    array.SetValue(FromText(parts[i], type.GetElementType()), i);
                return array;
            }
            var inner = Nullable.GetUnderlyingType(type);
            if (inner != null)
                return text.Length == 0 ? null : FromText(text, inner);
            if (type.IsEnum)
                return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The parameter files: one XML file per object in DataDir, named after the object's type and
    /// its Name, e.g. "Axis_X.xml".
    /// </summary>
    public static class PresistenceService
    {
        private static string dataDir;

        /// <summary>
        /// Where the files are kept; the active configuration directory unless set.
        /// </summary>
        public static string DataDir
        {
            get { return dataDir ?? Runtime.Instance?.Setting?.ActiveConfigDir ?? AppDomain.CurrentDomain.BaseDirectory; }
            set { dataDir = value; }
        }

        public static string GetFilePath(ISerializableObject obj)
        {
            var name = obj.GetType().GetProperty("Name", typeof(string))?.GetValue(obj, null) as string;
            var file = string.IsNullOrEmpty(name) ? obj.GetType().Name : obj.GetType().Name + "_" + name;
            return Path.Combine(DataDir, string.Concat(file.Split(Path.GetInvalidFileNameChars())) + ".xml");
        }

        /// <summary>
        /// The stored parameters of obj; empty when it was never saved.
        /// </summary>
        public static SerializationData Load(ISerializableObject obj)
        {
            var path = GetFilePath(obj);
            if (!File.Exists(path))
                return new SerializationData();
            using (var stream = AtomicFileService.AtomicReadEx(path, false))
            {
                return SerializationData.FromXml(XDocument.Load(stream).Root);
            }
        }

        public static void Save(ISerializableObject obj, SerializationData data)
        {
            var path = GetFilePath(obj);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = new MemoryStream())
            {
                new XDocument(data.ToXml("Parameters")).Save(stream);
                AtomicFileService.AtomicWriteEx(path, stream);
            }
        }
    }
}

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Base of the elements of [SerializableCollection] lists (coordinates, compensations).
    /// </summary>
    public abstract class SerializableItemBase : ISerializableItem
    {
    }
}
