using System;
using System.Globalization;
using System.Threading;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using Bravevia.Phoenix.Extensions.Service;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The core's IPhoenix: ClientLib's Get/Set/Monitor of Phoenix paths (G.a.b, #a.b, ...) are
    /// answered by it through the CoreServer.
    /// </summary>
    [ExposedSingleton(typeof(IPhoenix))]
    internal class PhoenixService : IPhoenix
    {
        public T Get<T>(string path)
        {
            object value = Phoenix.GetObject(path);
            if (value == null)
                throw new ArgumentException("no Phoenix item " + path, nameof(path));
            return ConvertTo<T>(value);
        }

        public void Set<T>(string path, T value)
        {
            Phoenix.SetObject(path, value);
        }

        public bool TryGet<T>(string path, out T value)
        {
            object found;
            value = Phoenix.TryGetObject(path, out found) ? ConvertTo<T>(found) : default(T);
            return found != null;
        }

        public bool TrySet<T>(string path, T value)
        {
            return Phoenix.TrySetObject(path, value);
        }

        /// <summary>
        /// The value at path, read every interval milliseconds and passed on when it changed.
        /// </summary>
        public IObservable<object> Monitor(string path, int interval)
        {
            return new Sampler(path, interval);
        }

        public IPhoenixMetaData GetMetaData(string path)
        {
            throw new NotSupportedException("no metadata of " + path);
        }

        private static T ConvertTo<T>(object value)
        {
            return value is T ? (T)value : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        private class Sampler : IObservable<object>
        {
            private readonly string path;
            private readonly int interval;

            public Sampler(string path, int interval)
            {
                this.path = path;
                this.interval = Math.Max(interval, 10);
            }

            public IDisposable Subscribe(IObserver<object> observer)
            {
                object last = null;
                return new Timer(o =>
                {
                    object value;
                    Phoenix.TryGetObject(path, out value);
                    if (value != null && !value.Equals(last))
                    {
                        last = value;
                        observer.OnNext(value);
                    }
                }, null, 0, interval);
            }
        }
    }
}
