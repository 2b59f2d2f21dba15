/*
 * Stand in on the client for collections that live in the service. Every interface member is
 * forwarded through NQDelegate._Invoke, so each property read, index or enumeration step is its
 * own remote call. Enumerating calls GetEnumerator, which returns another proxy, then MoveNext and
 * get_Current on that enumerator for each item, and Dispose is forwarded when a foreach ends. The
 * non-generic GetEnumerator members only route to the generic ones.
 */
using System.Collections;
using System.Collections.Generic;

namespace Bravevia.Phoenix.ClientLib
{
    // Proxies of remote collections handed out by the service (see NQInterceptorBuilder). Members go
    // to the remote instance under their method names (a property getter is get_Name).

    class EnumerableDelegate<T> : NQDelegate<IEnumerable<T>>, IEnumerable<T>
    {
        public EnumerableDelegate(ClientLibImpl client, string instanceId) : base(client, instanceId)
        {
        }

        public IEnumerator<T> GetEnumerator() => _Invoke<IEnumerator<T>>("GetEnumerator");

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    class EnumeratorDelegate<T> : NQDelegate<IEnumerator<T>>, IEnumerator<T>
    {
        public EnumeratorDelegate(ClientLibImpl client, string instanceId) : base(client, instanceId)
        {
        }

        /// <summary>
        /// Not cached: reading Current twice for the same item sends two requests.
        /// </summary>
        public T Current => _Invoke<T>("get_Current");

        object IEnumerator.Current => Current;

        public bool MoveNext() => _Invoke<bool>("MoveNext");

        public void Reset() => _Invoke("Reset");

        /// <summary>
        /// A foreach over these proxies calls this at the end, so the remote enumerator is told
        /// when iteration stops.
        /// </summary>
        public void Dispose() => _Invoke("Dispose");
    }

    class ReadOnlyCollectionDelegate<T> : NQDelegate<IReadOnlyCollection<T>>, IReadOnlyCollection<T>
    {
        public ReadOnlyCollectionDelegate(ClientLibImpl client, string instanceId) : base(client, instanceId)
        {
        }

        public int Count => _Invoke<int>("get_Count");

        public IEnumerator<T> GetEnumerator() => _Invoke<IEnumerator<T>>("GetEnumerator");

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    class ReadOnlyListDelegate<T> : NQDelegate<IReadOnlyList<T>>, IReadOnlyList<T>
    {
        public ReadOnlyListDelegate(ClientLibImpl client, string instanceId) : base(client, instanceId)
        {
        }

        /// <summary>
        /// The index is sent unchanged as the single argument of get_Item; no range check happens
        /// here.
        /// </summary>
        public T this[int index] => _Invoke<T>("get_Item", index);

        public int Count => _Invoke<int>("get_Count");

        public IEnumerator<T> GetEnumerator() => _Invoke<IEnumerator<T>>("GetEnumerator");

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// The enumerator's items come back as KeyValuePair replies (RepType.KeyValuePair).
    /// </summary>
    class ReadOnlyDictionaryDelegate<TKey, TValue> : NQDelegate<IReadOnlyDictionary<TKey, TValue>>, IReadOnlyDictionary<TKey, TValue>
    {
        public ReadOnlyDictionaryDelegate(ClientLibImpl client, string instanceId) : base(client, instanceId)
        {
        }

        public TValue this[TKey key] => _Invoke<TValue>("get_Item", key);

        public IEnumerable<TKey> Keys => _Invoke<IEnumerable<TKey>>("get_Keys");

        public IEnumerable<TValue> Values => _Invoke<IEnumerable<TValue>>("get_Values");

        public int Count => _Invoke<int>("get_Count");

        public bool ContainsKey(TKey key) => _Invoke<bool>("ContainsKey", key);

        /// <summary>
        /// Built from two remote calls, ContainsKey and then get_Item, and the second is made only
        /// when the key is found. A missing key costs one call and yields default(TValue), e.g. 0
        /// for int values.
        /// </summary>
        public bool TryGetValue(TKey key, out TValue value)
        {
            var found = ContainsKey(key);
            value = found ? this[key] : default(TValue);
            return found;
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() =>
            _Invoke<IEnumerator<KeyValuePair<TKey, TValue>>>("GetEnumerator");

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
