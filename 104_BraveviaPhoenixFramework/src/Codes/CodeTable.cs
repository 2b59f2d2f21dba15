/*
 * Declares a single-instance table of codes. A private constructor and a static Lazy<CodeTable>
 * field stand behind it. Three dictionaries relate Phoenix objects, integer ids and Phoenix
 * properties. Coded objects are keyed by their Phoenix object, each id maps to one property, and
 * each Phoenix object maps to a list of ids. Its internal members take a path with a start number,
 * and read or write objects by id.
 */
using System;
using System.Collections.Generic;

using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Codes
{
    class CodeTable
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode runs the factory once, on the first access to Value,
        /// even under concurrent access. Because the constructor is private, only this class can
        /// create the table.
        /// </summary>
        private static readonly Lazy<CodeTable> CodeMapLazy = new Lazy<CodeTable>(() => new CodeTable());

        /// <summary>
        /// Keyed with the dictionary's default comparer, so the key type's Equals and GetHashCode
        /// decide which Phoenix objects count as the same. Each such object holds at most one coded
        /// entry.
        /// </summary>
        private readonly Dictionary<IPhoenixObject, CodedPhoenixObject> _codeObjects = new Dictionary<IPhoenixObject, CodedPhoenixObject>();

        /// <summary>
        /// An id is a unique key here, so it can resolve to only one property at a time. One
        /// Phoenix object can own many ids, through the id lists below.
        /// </summary>
        private readonly Dictionary<int, IPhoenixProperty> _dict = new Dictionary<int, IPhoenixProperty>();

        /// <summary>
        /// Each Phoenix object maps to the ids recorded for it, held in a List&lt;int&gt;. The list
        /// keeps the order in which ids are added and does not stop duplicates itself.
        /// </summary>
        private readonly Dictionary<IPhoenixObject, List<int>> _phoenixIdDictionary = new Dictionary<IPhoenixObject, List<int>>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private CodeTable()
        {
        }

        internal static CodeTable Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetCode(CodedPhoenixObject obj)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string Description(CodedPhoenixObject obj)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CheckCodedPhoenixObjectIDs(CodedPhoenixObject codedPhoenixObject)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CheckCodedPhoenixObject(CodedPhoenixObject toAdd)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool HasConflicts(CodedPhoenixObject left, CodedPhoenixObject right)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetID(string path, int start)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetObject(int id, object obj)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal object GetObject(int id)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool TryGetObject(int id, out object obj)
        {
            obj = null;
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool TrySetObject(int id, object value)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveID(int key)
        {
        }
    }
}
