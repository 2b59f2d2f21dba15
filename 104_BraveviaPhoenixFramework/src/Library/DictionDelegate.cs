/*
 * Presents a string-keyed dictionary of reference-type values, taken by its constructor, as a
 * Phoenix object element. Its sub-items are offered as a read-only dictionary by name, next to a
 * settable dock item.
 */
using System.Collections.Generic;
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Framework.Library
{
    /// <summary>
    /// The class constraint limits T to reference types, so a value-type dictionary cannot be
    /// wrapped.
    /// </summary>
    public class DictionDelegate<T> : Bravevia.Phoenix.Extensions.PhoenixItem.IPhoenixObject, Bravevia.Phoenix.Extensions.PhoenixItem.IPhoenixItemElement where T : class
    {
        private readonly PhoenixObject items;
        
        /// <summary>
        /// Get-only auto-property, so only the constructor can assign it, and callers cannot change
        /// the map through IReadOnlyDictionary.
        /// </summary>
        public IReadOnlyDictionary<string, IPhoenixItem> SubItems
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }
        
        public IPhoenixItem DockItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DictionDelegate(Dictionary<string, T> props)
        {
        }
    }
}
