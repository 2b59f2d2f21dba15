using System;
using Bravevia.Phoenix.Extensions.PhoenixItem;

namespace Bravevia.Phoenix.Extensions.Service
{
    /// <summary>
    /// Typed access to the values of the running core, addressed by G path.
    /// </summary>
    public interface IPhoenix
    {
        T Get<T>(string path);
        void Set<T>(string path, T value);
        bool TryGet<T>(string path, out T value);
        bool TrySet<T>(string path, T value);
        /// <summary>
        /// Observable of the value at path, sampled every interval milliseconds.
        /// </summary>
        IObservable<object> Monitor(string path, int interval);
        IPhoenixMetaData GetMetaData(string path);
    }
}
