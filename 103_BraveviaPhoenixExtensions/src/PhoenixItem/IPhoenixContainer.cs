/*
 * Exposes a container's children both as a read-only indexed list and as a read-only string-keyed
 * dictionary.
 */
using System.Collections.Generic;

namespace Bravevia.Phoenix.Extensions.PhoenixItem
{
    public interface IPhoenixContainer : IPhoenixItemElement
    {
        IReadOnlyList<IPhoenixItem> SubItems { get; }
        IReadOnlyDictionary<string, IPhoenixItem> Indexer { get; }
    }
}
