/*
 * Walks every object registered in G by reflection and saves the resulting tree as Phoenix.xml in
 * the boot directory. Collect starts one element per G entry, sorted by key, and DoObject sends
 * each value to a reader by kind: expando and dynamic objects by member name, one-dimensional
 * arrays and lists by index, dictionaries by string key, and types outside System namespaces also
 * by their public instance fields, properties and events. Every element gets a Path attribute
 * written like an access path, e.g. Phoenix.G.Foo.Items[2].Name, plus Tag, Type and, for simple
 * values, Value. The walk state is static and shared, and read failures are collected and logged
 * once at the end instead of stopping the walk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Bravevia.Phoenix.Framework
{
    public static class GCollection
    {
        /// <summary>
        /// Written as the Tag attribute: Node is used for the root, Object for a top-level G entry,
        /// Property for members and for array, list and dictionary items, DynamicProperty and
        /// ExpandoProperty for dynamic members, and Event for events, which get no value and are
        /// never walked.
        /// </summary>
        public enum DataTag
        {
            Node,
            Object,
            Property,
            DynamicProperty,
            ExpandoProperty,
            Event
        }

        public static readonly string PhoenixXml = "Phoenix.xml";

        /// <summary>
        /// Holds the path DoObject last started to walk during Collect and is reset to empty after
        /// the file is saved. If the walk throws, it keeps the path where the walk stopped.
        /// </summary>
        public static string CurrentAccessor { get; private set; }

        static List<Type> g_cache = new List<Type>();

        /// <summary>
        /// Gets one "path: message" line per failed read. It is cleared at the start of each
        /// Collect and logged once at the end.
        /// </summary>
        static StringBuilder g_errors = new StringBuilder();

        static string currentStandardPath = string.Empty;

        /// <summary>
        /// The objects being walked, from G down to the current one.
        /// </summary>
        static List<object> g_chain = new List<object>();

        /// <summary>
        /// Synchronized on a static method locks on the type, so two Collect calls cannot
        /// interleave on the shared static walk state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public static void Collect()
        {
            // Each run starts from an empty chain and error log, so nothing left by a previous run
            // is mixed in.
            g_chain.Clear();
            g_errors.Clear();
            var root = new XElement("G");
            SetAttrs(root, "Phoenix.G", DataTag.Node, null, null, null);
            // Sorting by key gives the file a stable order for the same set of keys.
            foreach (var pair in G.GetObjectEnumerable().OrderBy(p => p.Key))
            {
                var path = "Phoenix.G." + pair.Key;
                // Keys may contain characters that XML names do not allow; EncodeLocalName escapes
                // them (a space becomes _x0020_), while the Path attribute keeps the raw key.
                var ele = new XElement(XmlConvert.EncodeLocalName(pair.Key));
                root.Add(ele);
                // A null value still gets an element with Path and Tag but no Type, and DoObject
                // then returns at once.
                SetAttrs(ele, path, DataTag.Object, pair.Value?.GetType(), null, pair.Value);
                DoObject(pair.Value, ele, path);
            }
            // Beside the program (BootDir), where the diagnosis screen and the addressing build read it.
            root.Save(System.IO.Path.Combine(Runtime.Instance.Setting.BootDir, PhoenixXml));
            CurrentAccessor = string.Empty;
            if (g_errors.Length > 0)
                LogService.Log.Inner(g_errors.ToString(), "GCollection");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoObject(object obj, XElement ele, string path)
        {
            // Values (numbers, text, enums ...) are leaves; an object already on the walked chain
            // is not walked again (cycles), nor is a path broken down too far.
            if (obj == null || IsValue(obj.GetType()) || IsBrokenDown(path) || g_chain.Any(o => ReferenceEquals(o, obj)))
                return;
            CurrentAccessor = path;
            // The object is pushed before its children are read and popped in finally, so g_chain
            // holds exactly the ancestors of the current element even when a child throws. The
            // same object reached through two different branches is therefore written twice; only
            // a true cycle is cut.
            g_chain.Add(obj);
            try
            {
                // An ExpandoObject is matched here, so its name/value pairs are read by key and it
                // never reaches the general branch.
                if (obj is ExpandoObject)
                    DoExpandoObject((ExpandoObject)obj, ele, path);
                else if (obj is DynamicObject)
                    DoDynamicObject((DynamicObject)obj, ele, path);
                else if (obj is Array)
                    DoArray((Array)obj, ele, path);
                else
                {
                    // A collection of a non-System type goes through both branches. For example, a
                    // class derived from List<T> gets its [i] items and then its own and inherited
                    // public members, such as Count.
                    if (obj is IEnumerable)
                        DoIEnumerable(obj, ele, path);
                    // The members of the framework's own collections are not paths of the model.
                    if (obj.GetType().Namespace?.StartsWith("System") != true)
                        DoMember(obj, ele, path);
                }
            }
            finally
            {
                g_chain.RemoveAt(g_chain.Count - 1);
            }
        }

        /// <summary>
        /// Decides what counts as a leaf: such values go into the Value attribute in SetAttrs and
        /// are never walked into. Delegates and MemberInfo objects count as leaves too, so their
        /// Value is only their ToString text.
        /// </summary>
        static bool IsValue(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type.IsPointer || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(TimeSpan) || type == typeof(Guid) || typeof(Delegate).IsAssignableFrom(type) || typeof(MemberInfo).IsAssignableFrom(type);
        }

        /// <summary>
        /// This is the step every child goes through: add the element, describe it, then recurse.
        /// The element therefore exists in the tree even when its value is null, a leaf, or cut off
        /// by the depth or cycle check.
        /// </summary>
        static void DoItem(object value, XElement ele, string path, DataTag tag, string name, Type type, MemberInfo mi)
        {
            var child = new XElement(XmlConvert.EncodeLocalName(name));
            ele.Add(child);
            SetAttrs(child, path, tag, type, mi, value);
            DoObject(value, child, path);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoArray(Array ay, XElement ele, string path)
        {
            // Arrays with more than one dimension get no children, because a path only has a
            // single [i] index; the array's own element still appears.
            if (ay.Rank != 1)
                return;
            for (int i = 0; i < ay.Length; i++)
                DoItem(ay.GetValue(i), ele, path + "[" + i + "]", DataTag.Property, "Item", ay.GetType().GetElementType(), null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoIEnumerable(object obj, XElement ele, string path)
        {
            // Only what a path can address: list items by number, dictionary items by text key.
            try
            {
                // IList is tested before IDictionary, so a type that implements both is read as a
                // list only.
                if (obj is IList)
                {
                    var list = (IList)obj;
                    for (int i = 0; i < list.Count; i++)
                        DoItem(list[i], ele, path + "[" + i + "]", DataTag.Property, "Item", list[i]?.GetType(), null);
                }
                else if (obj is IDictionary)
                {
                    foreach (DictionaryEntry entry in (IDictionary)obj)
                    {
                        // Keys that are not strings are skipped, because the path syntax has no
                        // form for them. A key is put into the path as it is, e.g. key ab gives
                        // ...["ab"].
                        if (entry.Key is string)
                            DoItem(entry.Value, ele, path + "[\"" + entry.Key + "\"]", DataTag.Property, "Item", entry.Value?.GetType(), null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches any failure while enumerating, and also any exception that escapes a
                // child's walk. Items already added stay in the tree, and the remaining items are
                // dropped.
                g_errors.AppendLine(path + ": " + ex.Message);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoCache(object obj, XElement ele, string path)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoMember(object obj, XElement ele, string path)
        {
            // Public and Instance also bring in inherited public members, as well as methods and
            // constructors. Only events, fields, and readable properties without index parameters
            // are used from this list.
            foreach (var mi in obj.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                var pi = mi as PropertyInfo;
                var fi = mi as FieldInfo;
                // An event is listed with its handler type but no value, and its element is never
                // walked into.
                if (mi is EventInfo)
                {
                    var child = new XElement(XmlConvert.EncodeLocalName(mi.Name));
                    ele.Add(child);
                    SetAttrs(child, path + "." + mi.Name, DataTag.Event, ((EventInfo)mi).EventHandlerType, mi, null);
                    continue;
                }
                // Indexers need arguments and write-only properties cannot be read, so both are
                // skipped. Members that are neither property nor field also leave here, because
                // both casts gave null.
                if ((pi == null || !pi.CanRead || pi.GetIndexParameters().Length > 0) && fi == null)
                    continue;
                object value;
                try
                {
                    value = pi != null ? pi.GetValue(obj, null) : fi.GetValue(obj);
                }
                catch (Exception ex)
                {
                    // A throwing getter reaches this point wrapped in a TargetInvocationException,
                    // so the inner exception carries the useful message. The member is then left
                    // out of the file.
                    g_errors.AppendLine(path + "." + mi.Name + ": " + (ex.InnerException ?? ex).Message);
                    continue;
                }
                // The declared member type is written, so a property typed object that holds a
                // string shows System.Object.
                DoItem(value, ele, path + "." + mi.Name, DataTag.Property, mi.Name, pi?.PropertyType ?? fi.FieldType, mi);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoIndexer(object obj, Type type, XElement ele, string path)
        {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoDynamicObject(System.Dynamic.DynamicObject dobj, XElement ele, string path)
        {
            // ToList takes a snapshot of the names before any value is read.
            foreach (var name in dobj.GetDynamicMemberNames().ToList())
            {
                object value;
                // A name whose TryGetMember returns false gets no element at all.
                if (dobj.TryGetMember(new GCollectionGetMemberBinder(name, false), out value))
                    DoItem(value, ele, path + "." + name, DataTag.DynamicProperty, name, value?.GetType(), null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoExpandoObject(System.Dynamic.ExpandoObject obj, XElement ele, string path)
        {
            // The loop runs over a copied list of pairs, so changes made to the object while its
            // children are walked do not break it.
            foreach (var pair in ((IDictionary<string, object>)obj).ToList())
                DoItem(pair.Value, ele, path + "." + pair.Key, DataTag.ExpandoProperty, pair.Key, pair.Value?.GetType(), null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void SetAttrs(XElement ele, string path, DataTag tag, Type type, MemberInfo mi, dynamic dynamicObj)
        {
            // Path and Tag are what readers use (the addressing build describes every Property).
            ele.SetAttributeValue("Path", path);
            ele.SetAttributeValue("Tag", tag);
            if (type != null)
                ele.SetAttributeValue("Type", type.FullName);
            // Only properties without a setter get ReadOnly; fields and dynamic members never get
            // it.
            if ((mi as PropertyInfo)?.CanWrite == false)
                ele.SetAttributeValue("ReadOnly", true);
            // Copying the value to object makes the null check and the IsValue call ordinary calls
            // rather than dynamically bound ones.
            object value = dynamicObj;
            if (value != null && IsValue(value.GetType()))
                ele.SetAttributeValue("Value", Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool IsBrokenDown(string path)
        {
            // Deeper than this the model has no paths worth addressing.
            return path.Count(c => c == '.' || c == '[') > 16;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CollectPreTypes(MemberAccessor accessor, ref List<Type> list)
        {
        }
    }
}
