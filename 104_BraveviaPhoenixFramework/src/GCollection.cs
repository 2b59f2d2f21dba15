using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Walks the object model and writes it to the XML file named by PhoenixXml.
    /// </summary>
    public static class GCollection
    {
        /// <summary>
        /// Category recorded for each XML element, so readers can tell nodes, objects, and each
        /// kind of member apart.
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

        /// <summary>
        /// File name only; the folder it is written to is decided elsewhere.
        /// </summary>
        public static readonly string PhoenixXml = "Phoenix.xml";

        public static string CurrentAccessor { get; private set; }

        /// <summary>
        /// Types already visited, kept across the walk so that repeated types are handled once.
        /// </summary>
        static List<Type> g_cache = new List<Type>();

        /// <summary>
        /// Accumulates errors during the walk so one bad member does not stop the whole collection.
        /// </summary>
        static StringBuilder g_errors = new StringBuilder();

        static string currentStandardPath = string.Empty;

        /// <summary>
        /// Synchronized, so two concurrent collections cannot interleave on the shared static state
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public static void Collect()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoObject(object obj, XElement ele, string path)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoArray(Array ay, XElement ele, string path)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoIEnumerable(object obj, XElement ele, string path)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoCache(object obj, XElement ele, string path)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoMember(object obj, XElement ele, string path)
        {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoIndexer(object obj, Type type, XElement ele, string path)
        {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoDynamicObject(System.Dynamic.DynamicObject dobj, XElement ele, string path)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void DoExpandoObject(System.Dynamic.ExpandoObject obj, XElement ele, string path)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void SetAttrs(XElement ele, string path, DataTag tag, Type type, MemberInfo mi, dynamic dynamicObj)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool IsBrokenDown(string path)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void CollectPreTypes(MemberAccessor accessor, ref List<Type> list)
        {
        }
    }
}
