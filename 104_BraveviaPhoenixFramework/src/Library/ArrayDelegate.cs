/*
 * Presents an array of T, taken by its constructor, as a Phoenix container element. Its sub-items
 * are offered both as an ordered read-only list and as a read-only dictionary keyed by string,
 * next to a settable dock item.
 */
using System.Collections.Generic;

namespace Bravevia.Phoenix.Framework.Library
{
    public class ArrayDelegate<T> : Bravevia.Phoenix.Extensions.PhoenixItem.IPhoenixContainer, Bravevia.Phoenix.Extensions.PhoenixItem.IPhoenixItemElement
    {
        /// <summary>
        /// Readonly field, so it can be assigned only in a field initializer or in the constructor.
        /// </summary>
        private readonly PhoenixContainer container;
        
        /// <summary>
        /// Get-only auto-property, so only the constructor can give it a value. Callers see it
        /// through IReadOnlyList and cannot add or remove items through it.
        /// </summary>
        public IReadOnlyList<Bravevia.Phoenix.Extensions.PhoenixItem.IPhoenixItem> SubItems
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public IReadOnlyDictionary<string, Bravevia.Phoenix.Extensions.PhoenixItem.IPhoenixItem> Indexer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        public Bravevia.Phoenix.Extensions.PhoenixItem.IPhoenixItem DockItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ArrayDelegate(T[] props)
        {
        }
    }
}
